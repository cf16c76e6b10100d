/*
 * Lists menu item flags as bit masks; MF_UNCHECKED, MF_STRING and MF_BYCOMMAND all share zero, so
 * they can't be told apart.
 */
using System.Windows.Interop;
using System.Security.Permissions;

namespace  MileNex.UIHelpers
{
    public enum ItemFlags
    {
        MF_UNCHECKED = 0x00000000,
        MF_STRING = 0x00000000,
        MF_DISABLED = 0x00000002,
        MF_GRAYED = 0x00000001,
        MF_CHECKED = 0x00000008,
        MF_POPUP = 0x00000010,
        MF_BARBREAK = 0x00000020,
        MF_BREAK = 0x00000040,
        MF_BYPOSITION = 0x00000400,
        MF_BYCOMMAND = 0x00000000,
        MF_SEPARATOR = 0x00000800
    }

}
