/*
 * Describes a web address that is split over DestinationURL, Protocol and Port, and joins these
 * parts in GetBaseUri. Domain, Directory, ParamString and the location identifiers all read
 * GetBaseUri again on each call.
 */
using System;
using System.Runtime.Serialization;
using DorroTia.SharedContracts;
using MileNex.IO;

namespace DorroTia
{
    /// <summary>
    /// A web location: read with GET, written with PUT.
    /// </summary>
    [Serializable]
    public class WebFileDestination : FileDestination, IWebFileDestination
    {
        public WebFileDestination()
        {
            // The serialization constructor does not set this default, so a deserialized
            // destination's Protocol comes from the stored values.
            Protocol = "http";
        }

        public WebFileDestination(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public string DestinationURL { get; set; }

        public int Port { get; set; }

        public string Protocol { get; set; }

        public string Domain { get { return GetBaseUri().Host; } }

        public string Directory { get { return GetBaseUri().AbsolutePath; } }

        public string ParamString { get { return GetBaseUri().Query; } }

        public override string DestinationTypeID
        {
            get { return DestConnectorType.Web.ToString(); }
        }

        /// <summary>
        /// DestinationURL with Protocol when it has no scheme, and with Port when one is set.
        /// </summary>
        protected Uri GetBaseUri()
        {
            string url = DestinationURL ?? string.Empty;
            if (!url.Contains("://"))
                url = (string.IsNullOrEmpty(Protocol) ? "http" : Protocol) + "://" + url;
            var b = new UriBuilder(url);
            if (Port > 0)
                b.Port = Port;
            return b.Uri;
        }

        protected override DestConnector InternalCreateConnector()
        {
            return new WebDestConnector(this);
        }

        protected override LocationIdentifier InternalGetLocationIdentifier(IFileID file)
        {
            var b = new UriBuilder(GetBaseUri());
            // Trimming the trailing slash avoids a double slash: the path "/files/" and the file
            // "a.txt" give "/files/a.txt".
            if (file != null)
                b.Path = b.Path.TrimEnd('/') + "/" + file.Name;
            return new LocationIdentifier(b.Uri.AbsoluteUri, b.Uri.ToString());
        }

        public override string GetFriendlyFullPath()
        {
            // Returns the raw setting, without the defaults that GetBaseUri adds.
            return DestinationURL;
        }
    }
}
