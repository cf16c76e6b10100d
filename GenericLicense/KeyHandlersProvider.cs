using GenericLicense;

namespace GenericLicense
{
    /// <summary>
    /// Constains a static method to retreive a KeyHandler from a ProgramName
    /// </summary>
    public class KeyHandlersProvider
    {
        public static IKeyHandler GetKeyHandler(ProgramName program)
        {
            IKeyHandler ret = null;
            // Only PrintJobLauncher has a handler, and any other program gets null. Its key and IV
            // differ from the GenericKeyHandler defaults.
            if (program == ProgramName.PrintJobLauncher)
                ret = new GenericKeyHandler<BaseKeyData>("PLC_KEY2", "PLC_IV02");
            else ret = null;
            return ret;
        }
    }
}
