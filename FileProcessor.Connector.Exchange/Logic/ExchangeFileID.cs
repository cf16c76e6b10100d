using System;
using DorroTia;

namespace FileProcessor.Connector.Exchange.Logic
{
    /// <summary>
    /// A mail (AttachmentId null) or one of its attachments, found through the item id of the mail.
    /// Two ids are equal when they name the same mail or attachment, whatever their names.
    /// </summary>
    [Serializable]
    internal class ExchangeFileID : IFileID
    {
        public ExchangeFileID(string itemId, string attachmentId, string name)
        {
            ItemId = itemId;
            AttachmentId = attachmentId;
            Name = name;
        }

        public string ItemId { get; private set; }

        public string AttachmentId { get; private set; }

        public string Name { get; private set; }

        public IFileID GetFileID()
        {
            return this;
        }

        public int CompareTo(object obj)
        {
            var other = obj as IFileID;
            return other == null ? 1 : string.Compare(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ExchangeFileID;
            return other != null && other.ItemId == ItemId && other.AttachmentId == AttachmentId;
        }

        public override int GetHashCode()
        {
            return (ItemId + "|" + AttachmentId).GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
