using System;

namespace MileNex
{
    /// <summary>
    /// Stored as a byte. Decimal is 0, so it is the default.
    /// </summary>
    public enum TypeOfNumber : byte {Decimal=0,Integer=1 }

    /// <summary>
    /// Same pixel values as MileNex.Imaging.IconSize, with a 16x16 size added.
    /// </summary>
    public enum IconSize
    {
        Size16x16 = 16,
        Size24x24 = 24,
        Size32x32 = 32,
        Size48x48 = 48,
    }
}
