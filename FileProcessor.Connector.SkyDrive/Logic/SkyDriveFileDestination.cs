/*
 * Serializable settings for writing files into one remote folder. The three OAuth secrets are kept
 * only as encrypted byte arrays, and those arrays are what gets persisted. They are exposed as
 * SecureString through XmlIgnore properties that encrypt on set and decrypt on every get. FolderId
 * and FolderName feed the location identifier and the friendly path. When the base class asks for
 * a connector, the object hands itself to SkyDriveDestConnector.
 */
using FileProcessor.Infrastructure.Logic;
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Xml.Serialization;
using MileNex;
using DorroTia;
using DorroTia.SharedContracts;

namespace FileProcessor.Connector.SkyDrive.Logic
{
    [Serializable]
    internal class SkyDriveFileDestination : WebFileDestination, ISkyDriveFileDestination
    {
        #region Fields
        /// <summary>
        /// One encryption helper per instance serves all three token properties in both directions.
        /// </summary>
        private DefaultEncryption _Encryption = new DefaultEncryption();
        #endregion

        #region Constructors
        public SkyDriveFileDestination() : base()
        {
        }
        public SkyDriveFileDestination(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion

        #region Properities
        public override string DestinationTypeID
        {
            get { return "SkyDrive"; }
        }
        /// <summary>
        /// Every read decrypts the stored bytes again. Setting the value replaces
        /// EncryptedAccessToken, so both properties always describe one stored value.
        /// </summary>
        [XmlIgnore]
        public SecureString AccessToken
        {
            get { return _Encryption.Decrypt(EncryptedAccessToken); }
            set { EncryptedAccessToken = _Encryption.Encrypt(value); }
        }

        [XmlIgnore]
        public SecureString RefreshToken
        {
            get { return _Encryption.Decrypt(EncryptedRefreshToken); }
            set { EncryptedRefreshToken = _Encryption.Encrypt(value); }
        }

        [XmlIgnore]
        public SecureString AuthorizationCode
        {
            get { return _Encryption.Decrypt(EncryptedAuthorizationCode); }
            set { EncryptedAuthorizationCode = _Encryption.Encrypt(value); }
        }

        /// <summary>
        /// XML serialization writes these byte arrays rather than the SecureString properties,
        /// because the SecureString properties are marked XmlIgnore.
        /// </summary>
        public byte[] EncryptedAccessToken { get; set; }

        public byte[] EncryptedRefreshToken { get; set; }

        public byte[] EncryptedAuthorizationCode { get; set; }

        public string FolderId { get; set; }

        public string FolderName { get; set; }
        #endregion

        #region FileDestination
        protected override DestConnector InternalCreateConnector()
        {
            return new SkyDriveDestConnector(this);
        }
        #endregion

        #region FileDestination
        /// <summary>
        /// Both parts are DestinationTypeID, a colon, then FolderId or FolderName; for example,
        /// "SkyDrive:" followed by the folder ID. The file argument is used only when building the
        /// identifier throws and the base implementation is called instead.
        /// </summary>
        protected override LocationIdentifier InternalGetLocationIdentifier(IFileID file)
        {
            try
            {
                return new LocationIdentifier(string.Format("{0}:{1}", DestinationTypeID, FolderId),
                    string.Format("{0}:{1}", DestinationTypeID, FolderName));
            }
            catch { }
            return base.InternalGetLocationIdentifier(file);
        }

        /// <summary>
        /// Gives the same text as the second part of the location identifier.
        /// </summary>
        public override string GetFriendlyFullPath()
        {
            return string.Format("{0}:{1}", DestinationTypeID, FolderName);
        }
        #endregion

    }

}
