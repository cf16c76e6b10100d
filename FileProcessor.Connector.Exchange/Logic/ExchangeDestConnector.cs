using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using DorroTia;
using DorroTia.SharedContracts;
using FileProcessor.Connector.Exchange.Logic.Filters;
using MileNex.IO;
using EWS = Microsoft.Exchange.WebServices.Data;

namespace FileProcessor.Connector.Exchange.Logic
{
    /// <summary>
    /// The dest connector for a mailbox folder, through Exchange Web Services. The mails that match
    /// the search filters are its files: each mail as "subject.eml" unless only attachments are
    /// taken, and with GetAttachments its file attachments under their own names (those matching
    /// AttachmentsFilterRegex when FilterAttachments). It reads and deletes; it can't write.
    /// </summary>
    class ExchangeDestConnector : DestConnector
    {
        #region Fields
        private const int PageSize = 100;

        private EWS.ExchangeService _Service;

        // The files of each mail that the last listing gave and that are not deleted yet. A mail
        // is deleted with the last of them, so that its other files can still be read until then.
        private Dictionary<string, List<IFileID>> _ListedFiles = new Dictionary<string, List<IFileID>>();
        #endregion

        #region Constructors
        public ExchangeDestConnector(ExchangeFileDestination dst)
            : base(dst)
        {
        }

        public ExchangeDestConnector(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region Properties
        public IExchangeFileDestination ExchangeFileDst
        {
            get { return FileDst as IExchangeFileDestination; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }
        #endregion

        #region Inner methods
        /// <summary>
        /// Sets up the service: the Autodiscover URL when one is given, else Autodiscover by the e-mail address.
        /// </summary>
        protected override void InnerConnect()
        {
            IExchangeFileDestination dst = ExchangeFileDst;
            var service = new EWS.ExchangeService((EWS.ExchangeVersion)Enum.Parse(typeof(EWS.ExchangeVersion), dst.ExchangeVersion.ToString()));
            if (dst.HasCredentials())
                service.Credentials = new EWS.WebCredentials(dst.UserName, dst.Password, dst.Domain);
            if (!string.IsNullOrEmpty(dst.ImpersonatedUserSMTPAddress))
                service.ImpersonatedUserId = new EWS.ImpersonatedUserId(EWS.ConnectingIdType.SmtpAddress, dst.ImpersonatedUserSMTPAddress);
            if (dst.AutodiscoverUrl != null)
                service.Url = dst.AutodiscoverUrl;
            else
                service.AutodiscoverUrl(dst.EmailAddress, url => url.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
            _Service = service;
        }

        protected override List<IBasicFileInfo> InnerGetFiles(bool onlyCompleteFiles)
        {
            IExchangeFileDestination dst = ExchangeFileDst;
            var folder = (EWS.WellKnownFolderName)Enum.Parse(typeof(EWS.WellKnownFolderName), dst.ExchangeFolder.ToString());
            EWS.SearchFilter filter = SearchFilterHelper.CreateSearchFilter(dst.SearchFilterPartCollections);
            bool getMails = !(dst.GetAttachments && dst.GetOnlyAttachments);
            var files = new List<IBasicFileInfo>();
            _ListedFiles.Clear();

            var view = new EWS.ItemView(PageSize);
            EWS.FindItemsResults<EWS.Item> found;
            do
            {
                found = _Service.FindItems(folder, filter, view);
                foreach (EWS.Item item in found.Items)
                {
                    var listed = _ListedFiles[item.Id.UniqueId] = new List<IFileID>();
                    if (getMails)
                    {
                        listed.Add(new ExchangeFileID(item.Id.UniqueId, null, PathEx.MakeFileNameValid(string.IsNullOrEmpty(item.Subject) ? item.Id.UniqueId : item.Subject) + ".eml"));
                        files.Add(new BasicFileInfo(listed.Last(), item.Size, item.DateTimeReceived, item.DateTimeReceived));
                    }
                    if (dst.GetAttachments && item.HasAttachments)
                    {
                        EWS.EmailMessage message = EWS.EmailMessage.Bind(_Service, item.Id, new EWS.PropertySet(EWS.BasePropertySet.IdOnly, EWS.ItemSchema.Attachments));
                        foreach (EWS.FileAttachment attachment in message.Attachments.OfType<EWS.FileAttachment>())
                        {
                            if (dst.FilterAttachments && !Regex.IsMatch(attachment.Name, dst.AttachmentsFilterRegex ?? string.Empty))
                                continue;
                            listed.Add(new ExchangeFileID(item.Id.UniqueId, attachment.Id, PathEx.MakeFileNameValid(attachment.Name)));
                            files.Add(new BasicFileInfo(listed.Last(), attachment.Size, item.DateTimeReceived, item.DateTimeReceived));
                        }
                    }
                }
                view.Offset += found.Items.Count;
            }
            while (found.MoreAvailable);

            return files;
        }

        /// <summary>
        /// The MIME content of the mail, or the content of the attachment.
        /// </summary>
        protected override Stream InnerOpenForReading(IFileID file)
        {
            var id = (ExchangeFileID)file;
            EWS.EmailMessage message = EWS.EmailMessage.Bind(_Service, new EWS.ItemId(id.ItemId),
                new EWS.PropertySet(EWS.BasePropertySet.IdOnly, id.AttachmentId == null ? EWS.ItemSchema.MimeContent : EWS.ItemSchema.Attachments));
            if (id.AttachmentId == null)
                return new MemoryStream(message.MimeContent.Content);

            var stream = new MemoryStream();
            message.Attachments.OfType<EWS.FileAttachment>().First(a => a.Id == id.AttachmentId).Load(stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Moves the mail to Deleted Items with the last of its listed files; the others only leave
        /// the list. A file of a mail that is no longer there throws.
        /// </summary>
        protected override bool InnerDeleteFile(IFileID file)
        {
            var id = (ExchangeFileID)file;
            List<IFileID> rest;
            if (_ListedFiles.TryGetValue(id.ItemId, out rest) && rest.Remove(id) && rest.Count > 0)
                return true;

            EWS.EmailMessage.Bind(_Service, new EWS.ItemId(id.ItemId), new EWS.PropertySet(EWS.BasePropertySet.IdOnly)).Delete(EWS.DeleteMode.MoveToDeletedItems);
            return true;
        }
        #endregion
    }
}
