/*
 * Declares a small set of embeddable Word COM types and the WdSaveOptions enum. As with the Excel
 * declarations, ComImport, a GUID and TypeIdentifier let the runtime match each type to Word's own
 * interop type, and each member is called through its dispatch id. Application carries a CoClass
 * of ApplicationClass, so C# code can write new Application() to create that COM class. Return
 * types chain the calls from a Document's Styles, or a Paragraph's Range, on to a range's Text and
 * ListFormat.
 */
using System;
using System.Reflection;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// The scope and name in this attribute tie the enum to Word's own WdSaveOptions for type
    /// equivalence.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdSaveOptions")]
    public enum WdSaveOptions
    {
        /// <summary>
        /// Only the numbers reach Word, so 0, -1 and -2 must keep their values; renaming a member
        /// changes nothing on the Word side.
        /// </summary>
        wdDoNotSaveChanges = 0,
        wdSaveChanges = -1,
        wdPromptToSaveChanges = -2,
    }

    /// <summary>
    /// It sits in its own namespace, so it doesn't clash with the Excel _Application.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("00020970-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Reflection.DefaultMemberAttribute("Name")]
    public interface _Application
    {
        /// <summary>
        /// Get and set share dispatch id 23; COM tells them apart by the kind of call.
        /// </summary>
        bool Visible
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
            // In() marks the new value as passed only into Word.
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }

    /// <summary>
    /// DefaultMember names Text, which matches the DispId 0 on Text below, the COM id for an
    /// object's default value.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("0002095E-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier()]
    [global::System.Reflection.DefaultMember("Text")]
    public interface Range
    {
        string Text
        {
            [global::System.Runtime.InteropServices.DispId(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter sends the new text as a BSTR under the same id 0 as the getter.
            [global::System.Runtime.InteropServices.DispId(0)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ListFormat comes back through dispatch id 68 as a COM interface, which leads to
        /// ApplyBulletDefault.
        /// </summary>
        ListFormat ListFormat
        {
            [global::System.Runtime.InteropServices.DispId(68)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Called through dispatch id 161 with no arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(161)]
        void InsertParagraphAfter();
    }

    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("000209C0-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier()]
    public interface ListFormat
    {
        /// <summary>
        /// DefaultListBehavior is an optional VARIANT passed by reference; since the interface is a
        /// COM import, C# allows the call without ref and without the argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(212)]
        void ApplyBulletDefault([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object DefaultListBehavior);
    }

    /// <summary>
    /// DefaultMember names NameLocal, and NameLocal below carries DispId 0 to match.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("0002092C-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier()]
    [global::System.Reflection.DefaultMember("NameLocal")]
    public interface Style
    {
        /// <summary>
        /// NameLocal is read and written as a BSTR through that one id.
        /// </summary>
        string NameLocal
        {
            [global::System.Runtime.InteropServices.DispId(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(0)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("0002092D-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier()]
    [global::System.Reflection.DefaultMember("Item")]
    public interface Styles : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// Uses the same enumerator id -4 and custom marshaler as Excel's Sheets, so foreach can
        /// walk a document's Styles, each item arriving as an object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();
    }

    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("00020957-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier()]
    [global::System.Reflection.DefaultMember("Range")]
    public interface Paragraph
    {
        /// <summary>
        /// DispId 0 on Range matches the DefaultMember attribute naming Range.
        /// </summary>
        Range Range
        {
            [global::System.Runtime.InteropServices.DispId(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Word application object; new Application() creates Word through ApplicationClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("00020970-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier()]
    [global::System.Runtime.InteropServices.CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    /// <summary>
    /// Word's COM class (Word.Application).
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("000209FF-0000-0000-C000-000000000046")]
    public class ApplicationClass
    {
    }

    /// <summary>
    /// A Word document, declared only with its Styles.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("0002096B-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier()]
    public interface Document
    {
        /// <summary>
        /// Styles is reached through dispatch id 22 and returned as the enumerable collection
        /// declared above.
        /// </summary>
        Styles Styles
        {
            [global::System.Runtime.InteropServices.DispId(22)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
