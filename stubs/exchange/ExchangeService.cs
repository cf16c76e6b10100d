// A stand-in for the Exchange Web Services Managed API (Microsoft.Exchange.WebServices.Data):
// neither it nor an Exchange server can be had here. It holds only the members the Exchange
// connector calls, working over a plain mailbox on disk:
//   ExchangeService.Url = file:///<mailbox folder>; with ImpersonatedUserId, <mailbox folder>/<SMTP address>;
//   each well-known folder is the sub-folder of that name (Inbox, SentItems, DeletedItems, ...);
//   each message is an .eml file in it, read with MsgReader; its item id is "<folder>/<file name>".
// There is no Autodiscover and no login: the credentials are not checked.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using MsgReader.Mime;
using MsgReader.Mime.Header;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion { Exchange2007_SP1, Exchange2010, Exchange2010_SP1, Exchange2010_SP2, Exchange2013, Exchange2013_SP1 }

    public enum WellKnownFolderName { Inbox, SentItems, DeletedItems, Drafts, JunkEmail, Outbox }

    public enum ConnectingIdType { PrincipalName, SID, SmtpAddress }

    public enum DeleteMode { HardDelete, SoftDelete, MoveToDeletedItems }

    public enum BasePropertySet { IdOnly, FirstClassProperties }

    public enum LogicalOperator { And, Or }

    public delegate bool AutodiscoverRedirectionUrlValidationCallback(string redirectionUrl);

    public abstract class ExchangeCredentials { }

    public class WebCredentials : ExchangeCredentials
    {
        public WebCredentials(string username, string password, string domain) { }
    }

    public class ImpersonatedUserId
    {
        public ImpersonatedUserId(ConnectingIdType idType, string id) { IdType = idType; Id = id; }
        public ConnectingIdType IdType { get; set; }
        public string Id { get; set; }
    }

    public class ExchangeService
    {
        public ExchangeService(ExchangeVersion requestedServerVersion) { RequestedServerVersion = requestedServerVersion; }

        public ExchangeVersion RequestedServerVersion { get; private set; }
        public ExchangeCredentials Credentials { get; set; }
        public Uri Url { get; set; }
        public ImpersonatedUserId ImpersonatedUserId { get; set; }

        public void AutodiscoverUrl(string emailAddress, AutodiscoverRedirectionUrlValidationCallback validateRedirectionUrlCallback)
        {
            throw new NotSupportedException("No Autodiscover service for " + emailAddress + ": give the mailbox folder as a file:/// address.");
        }

        internal string MailboxPath
        {
            get
            {
                if (Url == null || !Url.IsFile)
                    throw new NotSupportedException("The mailbox address must be a file:/// address of a mailbox folder.");
                return ImpersonatedUserId == null ? Url.LocalPath : Path.Combine(Url.LocalPath, ImpersonatedUserId.Id);
            }
        }

        /// <summary>The messages of the folder (by file name) that match searchFilter (all when null), one page of view.</summary>
        public FindItemsResults<Item> FindItems(WellKnownFolderName parentFolderName, SearchFilter searchFilter, ItemView view)
        {
            List<Item> all = Directory.GetFiles(Path.Combine(MailboxPath, parentFolderName.ToString()), "*.eml")
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (Item)new EmailMessage(this, new ItemId(parentFolderName + "/" + Path.GetFileName(f))))
                .Where(i => searchFilter == null || searchFilter.Matches(i.Mime)).ToList();
            List<Item> page = all.Skip(view.Offset).Take(view.PageSize).ToList();
            return new FindItemsResults<Item>(page, view.Offset + page.Count < all.Count);
        }
    }

    public class ItemView
    {
        public ItemView(int pageSize) { PageSize = pageSize; }
        public int PageSize { get; set; }
        public int Offset { get; set; }
    }

    public class FindItemsResults<TItem> : IEnumerable<TItem>
    {
        internal FindItemsResults(IList<TItem> items, bool moreAvailable) { Items = new Collection<TItem>(items); MoreAvailable = moreAvailable; }
        public Collection<TItem> Items { get; private set; }
        public bool MoreAvailable { get; private set; }
        public IEnumerator<TItem> GetEnumerator() { return Items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class PropertySet
    {
        /// <summary>The stand-in always loads the whole message.</summary>
        public PropertySet(BasePropertySet basePropertySet, params PropertyDefinitionBase[] additionalProperties) { }
    }

    public class ItemId
    {
        public ItemId(string uniqueId) { UniqueId = uniqueId; }
        public string UniqueId { get; private set; }
        public override string ToString() { return UniqueId; }
    }

    public class Item
    {
        private readonly ExchangeService _Service;

        internal Item(ExchangeService service, ItemId id)
        {
            _Service = service;
            Id = id;
            Mime = Message.Load(new FileInfo(FilePath));
        }

        internal Message Mime { get; private set; }
        private string FilePath { get { return Path.Combine(_Service.MailboxPath, Id.UniqueId); } }

        public ItemId Id { get; private set; }
        public string Subject { get { return Mime.Headers.Subject; } }
        public int Size { get { return (int)new FileInfo(FilePath).Length; } }
        /// <summary>
        /// Gives the message's Date header, which is its sent time, whereas the Exchange Web
        /// Services property is the time the item was received.
        /// </summary>
        public DateTime DateTimeReceived { get { return Mime.Headers.DateSent.LocalDateTime; } }
        public bool HasAttachments { get { return Attachments.Count > 0; } }
        public MimeContent MimeContent { get { return new MimeContent(File.ReadAllBytes(FilePath)); } }

        public AttachmentCollection Attachments
        {
            // Each attachment's id is its index within its message, so ids repeat across messages,
            // unlike Exchange's server-assigned attachment ids. The collection is rebuilt on each
            // read.
            get { return new AttachmentCollection((Mime.Attachments ?? Enumerable.Empty<MessagePart>()).Select((p, i) => (Attachment)new FileAttachment(i.ToString(), p)).ToList()); }
        }

        /// <summary>MoveToDeletedItems moves the file into DeletedItems under a new id; other modes, or a message already there, delete it.</summary>
        public void Delete(DeleteMode deleteMode)
        {
            string deletedItems = Path.Combine(_Service.MailboxPath, WellKnownFolderName.DeletedItems.ToString());
            if (deleteMode == DeleteMode.MoveToDeletedItems && Path.GetDirectoryName(FilePath) != deletedItems)
            {
                Directory.CreateDirectory(deletedItems);
                File.Move(FilePath, Path.Combine(deletedItems, Guid.NewGuid().ToString("N") + ".eml"));
            }
            else
            {
                File.Delete(FilePath);
            }
        }
    }

    public class EmailMessage : Item
    {
        internal EmailMessage(ExchangeService service, ItemId id) : base(service, id) { }

        /// <summary>Throws FileNotFoundException when the message is gone.</summary>
        public static EmailMessage Bind(ExchangeService service, ItemId id, PropertySet propertySet)
        {
            return new EmailMessage(service, id);
        }
    }

    public class MimeContent
    {
        public MimeContent(byte[] content) { Content = content; }
        public byte[] Content { get; set; }
    }

    public class AttachmentCollection : ReadOnlyCollection<Attachment>
    {
        internal AttachmentCollection(IList<Attachment> list) : base(list) { }
    }

    public abstract class Attachment
    {
        internal Attachment(string id, MessagePart part) { Id = id; Part = part; }
        internal MessagePart Part { get; private set; }
        public string Id { get; private set; }
        public string Name { get { return Part.FileName; } }
        public int Size { get { return Part.Body == null ? 0 : Part.Body.Length; } }
    }

    public sealed class FileAttachment : Attachment
    {
        internal FileAttachment(string id, MessagePart part) : base(id, part) { }

        public void Load(Stream stream)
        {
            stream.Write(Part.Body, 0, Part.Body.Length);
        }
    }

    public abstract class PropertyDefinitionBase { }

    /// <summary>In the stand-in a property is the text of the message it is searched in.</summary>
    public sealed class PropertyDefinition : PropertyDefinitionBase
    {
        internal PropertyDefinition(Func<Message, string> value) { Value = value; }
        internal Func<Message, string> Value { get; private set; }
    }

    public class ItemSchema
    {
        public static readonly PropertyDefinition Subject = new PropertyDefinition(m => m.Headers.Subject);
        public static readonly PropertyDefinition Body = new PropertyDefinition(m => (m.TextBody ?? m.HtmlBody) == null ? null : (m.TextBody ?? m.HtmlBody).GetBodyAsText());
        public static readonly PropertyDefinition DisplayTo = new PropertyDefinition(m => Join(m.Headers.To));
        public static readonly PropertyDefinition DisplayCc = new PropertyDefinition(m => Join(m.Headers.Cc));
        public static readonly PropertyDefinition MimeContent = new PropertyDefinition(null);
        public static readonly PropertyDefinition Attachments = new PropertyDefinition(null);

        internal static string Join(IEnumerable<RfcMailAddress> addresses) { return string.Join("; ", addresses.Select(a => a.Raw)); }
    }

    public class EmailMessageSchema : ItemSchema
    {
        public static readonly PropertyDefinition From = new PropertyDefinition(m => m.Headers.From == null ? null : m.Headers.From.Address);
        public static readonly PropertyDefinition BccRecipients = new PropertyDefinition(m => Join(m.Headers.Bcc));
    }

    /// <summary>Text comparisons ignore case, as Exchange's do.</summary>
    public abstract class SearchFilter
    {
        internal abstract bool Matches(Message m);

        private static string ValueOf(PropertyDefinitionBase property, Message m) { return ((PropertyDefinition)property).Value(m) ?? string.Empty; }

        public sealed class ContainsSubstring : SearchFilter
        {
            private readonly PropertyDefinitionBase _Property; private readonly string _Value;
            public ContainsSubstring(PropertyDefinitionBase propertyDefinition, string value) { _Property = propertyDefinition; _Value = value ?? string.Empty; }
            internal override bool Matches(Message m) { return ValueOf(_Property, m).IndexOf(_Value, StringComparison.OrdinalIgnoreCase) >= 0; }
        }

        public sealed class IsEqualTo : SearchFilter
        {
            private readonly PropertyDefinitionBase _Property; private readonly object _Value;
            public IsEqualTo(PropertyDefinitionBase propertyDefinition, object value) { _Property = propertyDefinition; _Value = value; }
            internal override bool Matches(Message m) { return string.Equals(ValueOf(_Property, m), Convert.ToString(_Value), StringComparison.OrdinalIgnoreCase); }
        }

        public sealed class IsNotEqualTo : SearchFilter
        {
            private readonly IsEqualTo _Equal;
            public IsNotEqualTo(PropertyDefinitionBase propertyDefinition, object value) { _Equal = new IsEqualTo(propertyDefinition, value); }
            internal override bool Matches(Message m) { return !_Equal.Matches(m); }
        }

        public sealed class Exists : SearchFilter
        {
            private readonly PropertyDefinitionBase _Property;
            public Exists(PropertyDefinitionBase propertyDefinition) { _Property = propertyDefinition; }
            internal override bool Matches(Message m) { return ValueOf(_Property, m).Length > 0; }
        }

        public sealed class Not : SearchFilter
        {
            private readonly SearchFilter _Filter;
            public Not(SearchFilter searchFilter) { _Filter = searchFilter; }
            internal override bool Matches(Message m) { return !_Filter.Matches(m); }
        }

        public sealed class SearchFilterCollection : SearchFilter
        {
            private readonly LogicalOperator _Operator; private readonly List<SearchFilter> _Filters;
            public SearchFilterCollection(LogicalOperator logicalOperator, IEnumerable<SearchFilter> searchFilters) { _Operator = logicalOperator; _Filters = searchFilters.ToList(); }
            internal override bool Matches(Message m) { return _Operator == LogicalOperator.And ? _Filters.All(f => f.Matches(m)) : _Filters.Any(f => f.Matches(m)); }
        }
    }
}
