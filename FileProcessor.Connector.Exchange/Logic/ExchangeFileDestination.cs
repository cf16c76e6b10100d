/*
 * Keeps the settings of one mailbox folder: how to reach the server, which mails to search for and
 * which attachments to take. It builds an ExchangeDestConnector that reads these settings. The
 * same folder is named in two ways: as a location Id that escapes the file name, and as a friendly
 * text that does not.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DorroTia;
using DorroTia.SharedContracts;

namespace FileProcessor.Connector.Exchange.Logic
{
    /// <summary>
    /// A folder of an Exchange mailbox, with the filters its mails must match and what of them is
    /// taken as files. All public read/write properties are stored.
    /// </summary>
    [Serializable]
    internal class ExchangeFileDestination : FileDestination, IExchangeFileDestination
    {
        #region Constructors
        public ExchangeFileDestination() : base()
        {
            // These are the defaults for a new destination; a deserialized destination takes these
            // values from what was stored instead.
            ExchangeVersion = ExchangeVersion.Exchange2013_SP1;
            ExchangeFolder = ExchangeWellKnownFolderName.Inbox;
        }
        public ExchangeFileDestination(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion

        #region Properties
        public override string DestinationTypeID
        {
            get { return DestConnectorType.Exchange.ToString(); }
        }

        public string EmailAddress { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// When this is set, the connector uses it as the service URL and skips Autodiscover by
        /// EmailAddress.
        /// </summary>
        public Uri AutodiscoverUrl { get; set; }

        public ExchangeVersion ExchangeVersion { get; set; }

        public ExchangeWellKnownFolderName ExchangeFolder { get; set; }

        public string ImpersonatedUserSMTPAddress { get; set; }

        public List<ISearchFilterPartCollection> SearchFilterPartCollections { get; set; }

        public bool GetAttachments { get; set; }

        /// <summary>
        /// Has an effect only together with GetAttachments: when both are true, the mails
        /// themselves are left out of the listing.
        /// </summary>
        public bool GetOnlyAttachments { get; set; }

        public bool FilterAttachments { get; set; }

        /// <summary>
        /// Tested against attachment names only when FilterAttachments is set; a null value then
        /// acts as an empty pattern, which matches every name.
        /// </summary>
        public string AttachmentsFilterRegex { get; set; }
        #endregion

        #region FileDestination
        protected override DestConnector InternalCreateConnector()
        {
            return new ExchangeDestConnector(this);
        }

        /// <summary>
        /// Example: "Exchange:me@example.com/Inbox/Invoice%201.eml", shown as "Exchange: me@example.com/Inbox/Invoice 1.eml".
        /// </summary>
        protected override LocationIdentifier InternalGetLocationIdentifier(IFileID file)
        {
            string path = string.Format("{0}/{1}", EmailAddress, ExchangeFolder);
            // The Id has no space after the colon and escapes the name, while the friendly text
            // reuses GetFriendlyFullPath and keeps the name as it is.
            return new LocationIdentifier(string.Format("{0}:{1}", DestinationTypeID, path) + (file == null ? "" : "/" + Uri.EscapeDataString(file.Name)),
                GetFriendlyFullPath() + (file == null ? "" : "/" + file.Name));
        }

        public override string GetFriendlyFullPath()
        {
            return string.Format("{0}: {1}/{2}", DestinationTypeID, EmailAddress, ExchangeFolder);
        }
        #endregion
    }
}
