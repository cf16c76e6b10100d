namespace GenericLicense
{
    /// <summary>
    /// The programs known by the licence library
    /// </summary>
    public enum ProgramName
    {
        PrintJobLauncher,
        /// <summary>
        /// FileProcessor is registered, keyed and reported to the registration service as PrintJobLauncher
        /// </summary>
        FileProcessor = PrintJobLauncher
    }
}
