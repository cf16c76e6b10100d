using System;

namespace JallaVo.UI.CustomControls
{
    /// <summary>
    /// The placeholders a TextParamsEditor offers in its menu.
    /// </summary>
    [Flags]
    public enum TextParamsAvailable
    {
        None = 0,
        Date = 1,
        PageNumber = 2,
        FileName = 4,
        FileDestination = 8
    }
}
