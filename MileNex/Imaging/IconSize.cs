/*
 * Lists icon sizes whose enum values equal their pixel edge length.
 */
using System.Security.Policy;
using System.Drawing.Imaging;

namespace MileNex.Imaging
{
    public enum IconSize
    {
        Size24x24=24,
        Size32x32=32,
        Size48x48=48,
    }
}
