/*
 * Declares the ADODB stream interface and three option enums locally, with TypeIdentifier so the
 * runtime can treat them as equivalent to the same-GUID types of the ADODB type library without
 * its interop assembly. The enums supply the mode, open and save flags that Open and SaveToFile
 * take.
 */
namespace ADODB {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport means no managed class implements this interface; calls go to an existing COM
    /// object, and each DispId gives the member's dispatch identifier.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00000565-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface _Stream {
        
        /// <summary>
        /// Source is marshalled as a VARIANT and may be omitted; the defaults pass mode 0, options
        /// -1 and empty BSTR credentials, so a bare Open() sends all of those.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Source, [System.Runtime.InteropServices.InAttribute()] ConnectModeEnum Mode = ConnectModeEnum.adModeUnknown, [System.Runtime.InteropServices.InAttribute()] StreamOpenOptionsEnum Options = StreamOpenOptionsEnum.adOpenStreamUnspecified, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserName = "", [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password = "");
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void Flush();
        
        /// <summary>
        /// Without an Options argument the call passes adSaveCreateNotExist (1); pass
        /// adSaveCreateOverWrite (2) to request overwriting an existing file.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void SaveToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] SaveOptionsEnum Options = SaveOptionsEnum.adSaveCreateNotExist);
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void LoadFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
    }

    [System.Runtime.InteropServices.GuidAttribute("00000521-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("b691e011-1797-432e-907a-4d8c69339129", "ADODB.ConnectModeEnum")]
    public enum ConnectModeEnum {

        adModeUnknown = 0,

        adModeRead = 1,

        adModeWrite = 2,

        adModeReadWrite = 3,

        adModeShareDenyRead = 4,

        adModeShareDenyWrite = 8,

        /// <summary>
        /// Exclusive is 12, the bitwise OR of ShareDenyRead 4 and ShareDenyWrite 8, just as
        /// ReadWrite 3 is Read 1 OR Write 2.
        /// </summary>
        adModeShareExclusive = 12,

        adModeShareDenyNone = 16,

        adModeRecursive = 4194304,
    }

    [System.Runtime.InteropServices.GuidAttribute("0000057A-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("b691e011-1797-432e-907a-4d8c69339129", "ADODB.StreamOpenOptionsEnum")]
    public enum StreamOpenOptionsEnum {

        /// <summary>
        /// The only negative member; it is the default Options value of Open.
        /// </summary>
        adOpenStreamUnspecified = -1,

        adOpenStreamAsync = 1,

        adOpenStreamFromRecord = 4,
    }

    [System.Runtime.InteropServices.GuidAttribute("0000057C-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("b691e011-1797-432e-907a-4d8c69339129", "ADODB.SaveOptionsEnum")]
    public enum SaveOptionsEnum {

        adSaveCreateNotExist = 1,

        adSaveCreateOverWrite = 2,
    }
}
