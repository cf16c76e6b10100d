namespace GenericLicense
{
    /// <summary>
    /// Reads the key data out of an activation number
    /// </summary>
    public interface IKeyParser
    {
        IKeyData Parse(SerialNumber sn);
    }

    public interface IKeyParser<T> : IKeyParser where T : IKeyData
    {
        new T Parse(SerialNumber sn);
    }
}
