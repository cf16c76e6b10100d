using System;
using System.Net;
using System.Runtime.Serialization;
using MileNex.IO;

namespace DorroTia
{
    /// <summary>
    /// A folder on an FTP server: DestinationURL holds the server, RemotePath the folder.
    /// </summary>
    [Serializable]
    public class FTPFileDestination : WebFileDestination
    {
        /// <summary>
        /// Use the FtpWebRequest connector (FTPDestConnector) rather than the classic one.
        /// </summary>
        public static bool OnlyUseNetFTP { get; set; }

        public FTPFileDestination()
        {
            Protocol = "ftp";
        }

        public FTPFileDestination(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public string RemotePath { get; set; }

        public bool ActiveMode { get; set; }

        public IWebProxy Proxy { get; set; }

        public override string DestinationTypeID
        {
            get { return DestConnectorType.FTP.ToString(); }
        }

        protected override DestConnector InternalCreateConnector()
        {
            if (OnlyUseNetFTP)
                return new FTPDestConnector(this);
            return new ClassicFTPDestConnector(this);
        }

        protected override LocationIdentifier InternalGetLocationIdentifier(IFileID file)
        {
            var b = new UriBuilder(GetBaseUri());
            // The folder keeps its closing "/": FTP servers list ".../in" as "in/a.txt" names.
            string dir = (RemotePath ?? string.Empty).Trim('/');
            b.Path = "/" + (dir.Length > 0 ? dir + "/" : string.Empty) + (file != null ? file.Name : string.Empty);
            return new LocationIdentifier(b.Uri.AbsoluteUri, b.Uri.ToString());
        }

        public override string GetFriendlyFullPath()
        {
            return GetLocationIdentifier().ToString();
        }
    }
}
