using System;

namespace GenericLicense
{
    /// <summary>
    /// The options (flags) held in the Options of a key
    /// </summary>
    [Flags]
    public enum OptionNames : short
    {
        Temporary = 1,
        Visit = 2
    }
}
