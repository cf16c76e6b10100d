/*
 * Declares a small set of Outlook COM interfaces and enums so other code can create mail, contact,
 * appointment and task items and fill in their fields. Control runs from an Application object,
 * whose CreateItem takes an OlItemType and returns an untyped object that the caller casts to the
 * matching item interface. Each property read or write on that item reaches Outlook through the
 * DispId on its accessor. Display shows the item and, where declared, Save stores it. Each
 * interface carries TypeIdentifier and a GUID, so it is treated as the same type as Outlook's own
 * interface with that GUID.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Local declaration of the Outlook mail item. Each member is bound by its DispId, so a wrong
    /// id calls a different property.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("00063034-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface _MailItem
    {
        /// <summary>
        /// Read-only. Files are added through Attachments.Add, not by replacing the collection.
        /// </summary>
        Attachments Attachments
        {
            // Each read of this getter is a COM call that returns an interface pointer to the
            // collection. A caller adding several files can keep that one reference and call Add
            // on it repeatedly.
            [global::System.Runtime.InteropServices.DispIdAttribute(63509)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The same DispId 37120 is used for Body on the mail, appointment and task items, so the
        /// three declarations must stay in step.
        /// </summary>
        string Body
        {
            // The getter and setter must carry the same DispId. If only one of them changed,
            // reading and writing Body would reach two different Outlook properties without any
            // error.
            [global::System.Runtime.InteropServices.DispIdAttribute(37120)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // InAttribute marks the new text as input only, and BStr makes it a COM string. A null
            // .NET string is sent as a null BSTR.
            [global::System.Runtime.InteropServices.DispIdAttribute(37120)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DispId 55 is the shared Subject id, also used on the appointment and task items.
        /// </summary>
        string Subject
        {
            // Both accessors use 55. Keep them equal when editing, for the same reason as Body: a
            // mismatch splits get and set across two properties.
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Modal is optional. When it is left out, Outlook opens a window that does not block the
        /// caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61606)]
        void Display([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);

        /// <summary>
        /// To is one BSTR property on DispId 3588, read and written as a single string.
        /// </summary>
        string To
        {
            // The getter returns Outlook's current text for the field, marshaled back as a .NET
            // string.
            [global::System.Runtime.InteropServices.DispIdAttribute(3588)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Setting To replaces the whole field rather than appending to it, because the setter
            // takes the full string.
            [global::System.Runtime.InteropServices.DispIdAttribute(3588)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Outlook attachment collection. The default member Item allows indexed access.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("0006303C-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Reflection.DefaultMemberAttribute("Item")]
    public interface Attachments : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// Source is required, for example a file path. Type, Position and DisplayName may be left
        /// out.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Attachment Add([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Source, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Type, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Position, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object DisplayName);
    }

    /// <summary>
    /// Item kinds passed to CreateItem. The numbers must match Outlook's type library, which is why
    /// 8 to 10 are skipped.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
    public enum OlItemType
    {
        /// <summary>
        /// olMailItem is 0, which is also the default value of the enum, so an OlItemType variable
        /// left unset still asks CreateItem for a mail item.
        /// </summary>
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        /// <summary>
        /// olTaskItem is 3; a caller passing it casts CreateItem's result to _TaskItem.
        /// </summary>
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5,
        olPostItem = 6,
        /// <summary>
        /// olDistributionListItem is the last member numbered in sequence. The next member is set
        /// explicitly to 11 so it matches Outlook's numbering.
        /// </summary>
        olDistributionListItem = 7,
        olMobileItemSMS = 11,
        /// <summary>
        /// A member added after olMobileItemMMS without its own value would get 13 automatically.
        /// Any new member should therefore carry Outlook's own number explicitly.
        /// </summary>
        olMobileItemMMS = 12,

    }

    /// <summary>
    /// Outlook application object, narrowed to CreateItem.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("00063001-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface _Application
    {
        /// <summary>
        /// Returns the application as the Application interface. Because Application derives from
        /// _Application, code holding either type reaches the same CreateItem.
        /// </summary>
        Application Application
        {
            // Marshaled as an interface pointer, so the caller receives a typed reference and
            // needs no cast.
            [global::System.Runtime.InteropServices.DispIdAttribute(61440)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns an untyped IDispatch. Callers cast it to the interface that matches the
        /// OlItemType they asked for, for example olContactItem to _ContactItem.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(266)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object CreateItem([global::System.Runtime.InteropServices.InAttribute()] OlItemType ItemType);
    }

    /// <summary>
    /// Outlook contact item. Changes to its properties are not kept until Save is called.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("00063021-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface _ContactItem
    {
        /// <summary>
        /// Same id 61606 as Display on the mail, appointment and task items. Modal has
        /// OptionalAttribute, so C# callers may leave it out when calling through this COM
        /// interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61606)]
        void Display([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);

        /// <summary>
        /// Saves the item to its Outlook folder. DispId 61512 is shared with the appointment and
        /// task items.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61512)]
        void Save();

        /// <summary>
        /// The DispIds of the contact properties below are fixed by Outlook, so never copy one id
        /// onto another property.
        /// </summary>
        string Email1Address
        {
            // Both accessors use 32899. Like every contact field here, it is a BSTR string, so the
            // value is stored as text and never parsed or checked on this side.
            [global::System.Runtime.InteropServices.DispIdAttribute(32899)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(32899)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// FirstName uses 14854 and LastName 14865. The ids are not adjacent, so the number of a
        /// new field cannot be worked out from its neighbours.
        /// </summary>
        string FirstName
        {
            // Returns Outlook's stored first name as a .NET string.
            [global::System.Runtime.InteropServices.DispIdAttribute(14854)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(14854)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The LastName getter and setter share 14865. Changing one alone would read one field and
        /// write another.
        /// </summary>
        string LastName
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(14865)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(14865)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// City uses 14887 and street 14889, two apart. Copy each id exactly instead of counting
        /// from the field next to it.
        /// </summary>
        string MailingAddressCity
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(14887)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(14887)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Street is a single string property. Any line breaks inside it are passed through
        /// unchanged as part of the BSTR.
        /// </summary>
        string MailingAddressStreet
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(14889)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(14889)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Mobile is 14876 and primary is 14874. Swapping the two ids would save each number into
        /// the other field with no error, since both are strings.
        /// </summary>
        string MobileTelephoneNumber
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(14876)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(14876)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both PrimaryTelephoneNumber accessors use 14874, and the setter sends the number as
        /// text.
        /// </summary>
        string PrimaryTelephoneNumber
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(14874)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(14874)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// WebPage uses 32811, in the same range as Email1Address (32899) rather than the 14xxx
        /// range of the name, address and phone fields.
        /// </summary>
        string WebPage
        {
            // Returns the stored web page text unchanged as a .NET string.
            [global::System.Runtime.InteropServices.DispIdAttribute(32811)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(32811)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Outlook calendar item, with the properties used to fill in an appointment.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("00063033-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface _AppointmentItem
    {
        /// <summary>
        /// Same DispId and marshaling as Body on the mail and task items. A change here must be
        /// copied to both of them.
        /// </summary>
        string Body
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(37120)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(37120)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Shares DispId 55 with the mail and task Subject declarations.
        /// </summary>
        string Subject
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Display shows the appointment window. It does not store the item, which needs Save.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61606)]
        void Display([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);

        /// <summary>
        /// Same id 61512 as Save on the contact and task items. Fields set on the appointment are
        /// written to its folder by this call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61512)]
        void Save();

        /// <summary>
        /// When this is true, Outlook treats Start and End as whole days.
        /// </summary>
        bool AllDayEvent
        {
            // A plain bool with no MarshalAs attribute; the interop layer converts it to and from
            // the COM boolean type.
            [global::System.Runtime.InteropServices.DispIdAttribute(33301)]
            get;
            // Setting AllDayEvent changes only how Outlook reads Start and End. The DateTime
            // values themselves are not altered on this side.
            [global::System.Runtime.InteropServices.DispIdAttribute(33301)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// DateTime is marshaled as a COM DATE. End should not come before Start.
        /// </summary>
        DateTime End
        {
            // The appointment length is End minus Start. For example, Start at 9:00 and End at
            // 10:30 on the same day gives 90 minutes.
            [global::System.Runtime.InteropServices.DispIdAttribute(33294)]
            get;
            // The setter sends the DateTime as a COM DATE. Only the date and clock time travel;
            // DateTime.Kind is not part of that format.
            [global::System.Runtime.InteropServices.DispIdAttribute(33294)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Location is free text with no format rules on this side, sent and returned as a BSTR.
        /// </summary>
        string Location
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(33288)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(33288)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Because a COM DATE carries no Kind, a UTC value and a local value with the same clock
        /// time are sent as the same moment.
        /// </summary>
        DateTime Start
        {
            // Reading Start returns the date Outlook holds, converted from a COM DATE back to a
            // DateTime.
            [global::System.Runtime.InteropServices.DispIdAttribute(33293)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(33293)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    /// <summary>
    /// Outlook task item. It has the same Body, Subject, Display and Save ids as the other items.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("00063035-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface _TaskItem
    {
        /// <summary>
        /// Task Body uses the shared id 37120, like the mail and appointment items.
        /// </summary>
        string Body
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(37120)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(37120)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Shares DispId 55 with the other Subject declarations, so keep all three in step.
        /// </summary>
        string Subject
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Shows the task window. As elsewhere, Modal may be left out.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61606)]
        void Display([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);

        /// <summary>
        /// Stores the task. Without this call, values set on the item are not kept.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61512)]
        void Save();

        /// <summary>
        /// DueDate and StartDate use consecutive ids 33029 and 33028. Keep each id on its own
        /// property.
        /// </summary>
        DateTime DueDate
        {
            // DueDate is sent as a COM DATE, so as with the appointment times no time zone travels
            // with it.
            [global::System.Runtime.InteropServices.DispIdAttribute(33029)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(33029)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// StartDate uses 33028, one below DueDate. Putting the other's id here would silently swap
        /// the two dates.
        /// </summary>
        DateTime StartDate
        {
            // Returns the stored start date as a DateTime.
            [global::System.Runtime.InteropServices.DispIdAttribute(33028)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(33028)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    /// <summary>
    /// Outlook application object; all members used come from _Application.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("00063001-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface Application : _Application
    {
    }

    /// <summary>
    /// An Outlook attachment, as Attachments.Add returns it. No member is called.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("00063007-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface Attachment
    {
    }
}
