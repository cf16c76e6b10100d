namespace JallaVo.Logic.EmailValidation
{
    /// <summary>
    /// A mail exchanger of a domain; the lower the preference, the more preferred the host.
    /// </summary>
    public class MxRecord
    {
        public MxRecord(int preference, string host)
        {
            Preference = preference;
            Host = host;
        }

        public int Preference { get; private set; }

        public string Host { get; private set; }

        public override string ToString()
        {
            return Preference + " " + Host;
        }
    }
}
