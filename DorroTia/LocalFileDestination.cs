/*
 * Points at a folder through its Directory path and builds a FileDestConnector for it.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using MileNex.IO;

namespace DorroTia
{
    /// <summary>
    /// A local or network folder.
    /// </summary>
    [Serializable]
    public class LocalFileDestination : FileDestination
    {
        public LocalFileDestination()
        {
        }

        public LocalFileDestination(string directory)
        {
            Directory = directory;
        }

        public LocalFileDestination(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public string Directory { get; set; }

        public override string DestinationTypeID
        {
            get { return DestConnectorType.LocalOrNetwork.ToString(); }
        }

        protected override DestConnector InternalCreateConnector()
        {
            return new FileDestConnector(this);
        }

        protected override LocationIdentifier InternalGetLocationIdentifier(IFileID file)
        {
            string path = Path.GetFullPath(file == null ? Directory : Path.Combine(Directory, file.Name));
            return new LocationIdentifier(new Uri(path).AbsoluteUri, path);
        }

        public override string GetFriendlyFullPath()
        {
            // Returns Directory exactly as it was set, not the full path.
            return Directory;
        }
    }
}
