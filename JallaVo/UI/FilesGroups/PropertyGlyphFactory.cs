/*
 * Wraps a non-null GroupFileId in a GroupFileIdGlyph bound to the given editor; a null property
 * yields null.
 */
using JallaVo.Logic;

namespace JallaVo.UI.FilesGroups
{
    public class PropertyGlyphFactory
    {
        public static GroupFileIdGlyph CreateGlyph(GroupFileId property, FilesGroupEditor edtr)
        {
            if (property != null)
                return new GroupFileIdGlyph(property, edtr);
            else
                return null;
        }
    }
}
