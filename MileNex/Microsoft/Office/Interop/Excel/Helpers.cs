/*
 * Declares a small set of embeddable Excel COM types and the XlPlatform enum. Each type carries
 * ComImport, a GUID and TypeIdentifier, so the runtime matches it to Excel's own interop type by
 * identity and the full interop assembly isn't needed. Return types chain the calls: the
 * application's Workbooks, then Open, which gives a Workbook, then its Sheets, which can be
 * enumerated, with Worksheet exposing a Name. Every member is reached through the dispatch id
 * written on it, so those ids and the marshaling attributes must stay as they are.
 */
using System;
using System.Reflection;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The scope and name in this attribute let the runtime treat this enum as the same type as
    /// Excel's own XlPlatform when both are loaded.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlPlatform")]
    public enum XlPlatform
    {
        /// <summary>
        /// Values are explicit, so order here doesn't matter: xlWindows is 2 though it is listed
        /// after xlMSDOS at 3.
        /// </summary>
        xlMacintosh = 1,
        xlMSDOS = 3,
        xlWindows = 2,
    }

    /// <summary>
    /// ComImport with this GUID gives Sheets its COM identity, and the parameterless TypeIdentifier
    /// has the runtime match it by that GUID.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("000208D7-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Reflection.DefaultMemberAttribute("_Default")]
    public interface Sheets : global::System.Collections.IEnumerable
    {

        /// <summary>
        /// DispId -4 is the COM id for an enumerator; the custom marshaler turns the enumerator
        /// Excel returns into a .NET IEnumerator, which lets foreach walk the sheets, and new hides
        /// IEnumerable.GetEnumerator so this marshaled version is the one found.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        new global::System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Like Sheets it is enumerable, but Open is the only method declared for use from C#.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("000208DB-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Reflection.DefaultMemberAttribute("_Default")]
    public interface Workbooks : global::System.Collections.IEnumerable
    {

        /// <summary>
        /// Open goes through dispatch id 1923 and returns a Workbook as a COM interface; Filename
        /// is sent as a BSTR and every other argument is an optional VARIANT, so a caller can pass
        /// just the file name. LCIDConversion(15) makes the marshaler add a locale id as unmanaged
        /// parameter 15: the 15 managed parameters fill 0 to 14, so it lands after CorruptLoad.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1923)]
        [global::System.Runtime.InteropServices.LCIDConversionAttribute(15)]
        Workbook Open([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object UpdateLinks, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ReadOnly, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Format, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Password, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object WriteResPassword, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Origin, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Delimiter, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Editable, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Notify, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Converter, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object AddToMru, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Local, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object CorruptLoad);
    }

    /// <summary>
    /// Holds the application members; Application derives from it under the same GUID.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("000208D5-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Reflection.DefaultMemberAttribute("_Default")]
    public interface _Application
    {
        /// <summary>
        /// Workbooks is the step that leads to Open.
        /// </summary>
        Workbooks Workbooks
        {
            // The getter uses dispatch id 572 and hands the collection back as a COM interface.
            [global::System.Runtime.InteropServices.DispIdAttribute(572)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Quit takes no arguments and is called through dispatch id 302.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(302)]
        void Quit();

        /// <summary>
        /// Visible is read and written under one dispatch id, 558; COM tells getter from setter by
        /// the kind of call.
        /// </summary>
        bool Visible
        {
            // LCIDConversion(0) makes the marshaler pass a locale id as the first unmanaged
            // parameter, ahead of the returned value.
            [global::System.Runtime.InteropServices.LCIDConversionAttribute(0)]
            [global::System.Runtime.InteropServices.DispIdAttribute(558)]
            get;
            // On the setter the locale id also comes first, then the new value as an in-only
            // parameter.
            [global::System.Runtime.InteropServices.LCIDConversionAttribute(0)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.DispIdAttribute(558)]
            set;
        }
    }

    /// <summary>
    /// Excel application object; all members used come from _Application.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("000208D5-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface Application : _Application
    {
    }

    /// <summary>
    /// Excel workbook, declared only with its Sheets collection.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("000208DA-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface Workbook
    {
        /// <summary>
        /// Sheets uses dispatch id 485 and returns the enumerable Sheets collection as a COM
        /// interface.
        /// </summary>
        Sheets Sheets
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(485)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Excel worksheet, declared only with its Name.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("000208D8-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface Worksheet
    {
        /// <summary>
        /// Name travels as a BSTR both ways, with get and set sharing dispatch id 110.
        /// </summary>
        string Name
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(110)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(110)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
