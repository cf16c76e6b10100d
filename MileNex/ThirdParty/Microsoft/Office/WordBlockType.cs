/*
 * Lists three kinds of Word block, numbered 0 for Default through 2 for DataString.
 */
using System.Security.AccessControl;
using wordI = Microsoft.Office.Interop.Word;
using MileNex.IO;

namespace MileNex.ThirdParty.Microsoft.Office
{
    public enum WordBlockType
    {
        Default,
        DataObjectCollection,
        DataString,
    }
}
