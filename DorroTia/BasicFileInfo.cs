/*
 * Holds the plain data types that connectors pass around: file listings with their sizes and
 * times, name-only file ids, location addresses and connector errors. BasicFileInfo orders itself
 * by its FileID. BasicFileID compares and matches names ignoring case, so listings sort and match
 * the same way whatever the case of a name. LocationIdentifier keeps its address as a string and
 * parses it into a Uri only when GetUri is called. FileConnectionError records which Operation
 * failed, and CouldNotConnectException always sets that Operation to Connecting.
 */
using System;
using System.Runtime.Serialization;

namespace DorroTia
{
    /// <summary>
    /// What a listing tells of a file without opening it.
    /// </summary>
    public interface IBasicFileInfo
    {
        IFileID FileID { get; }
        long FileSize { get; }
        DateTime? CreationTime { get; }
        DateTime? ModificationTime { get; }
    }

    [Serializable]
    public class BasicFileInfo : IBasicFileInfo, IComparable<IBasicFileInfo>
    {
        /// <summary>
        /// Uses the one time for both creation and modification, and wraps the name in a
        /// BasicFileID.
        /// </summary>
        public BasicFileInfo(string name, long size, DateTime? time)
            : this(new BasicFileID(name), size, time, time)
        {
        }

        public BasicFileInfo(IFileID id, long size, DateTime? created, DateTime? modified)
        {
            FileID = id;
            FileSize = size;
            CreationTime = created;
            ModificationTime = modified;
        }

        public IFileID FileID { get; private set; }
        public long FileSize { get; private set; }
        public DateTime? CreationTime { get; private set; }
        public DateTime? ModificationTime { get; private set; }

        public int CompareTo(IBasicFileInfo other)
        {
            // A null other sorts first and this one after it; otherwise the order is that of the
            // two file ids.
            return other == null ? 1 : FileID.CompareTo(other.FileID);
        }

        public override string ToString()
        {
            return FileID.Name;
        }
    }

    /// <summary>
    /// A file known by its name only; equal ids have equal names.
    /// </summary>
    [Serializable]
    public class BasicFileID : IFileID
    {
        public BasicFileID(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IFileID GetFileID()
        {
            return this;
        }

        public int CompareTo(object obj)
        {
            var other = obj as IFileID;
            // Works against any IFileID, not only BasicFileID; for example "Report.PDF" and
            // "report.pdf" compare as 0.
            return other == null ? 1 : string.Compare(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            var other = obj as IFileID;
            // Matches an IFileID of any implementation by its name alone, ignoring case.
            return other != null && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Lower-casing lets names that are equal under the case-insensitive Equals share a
            // hash; a null name hashes as the empty string.
            return (Name ?? string.Empty).ToLowerInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Where a file or a destination is: an address (Uri) and a name to show.
    /// </summary>
    [Serializable]
    public class LocationIdentifier
    {
        public LocationIdentifier(string id, string friendlyName)
        {
            Id = id;
            FriendlyName = friendlyName;
        }

        public string Id { get; private set; }

        public string FriendlyName { get; private set; }

        public Uri GetUri()
        {
            // Parses on each call, so an Id that is not an absolute URI fails here rather than at
            // construction.
            return new Uri(Id);
        }

        public override string ToString()
        {
            return FriendlyName;
        }
    }

    /// <summary>
    /// A connector failed while doing <see cref="Operation"/>.
    /// </summary>
    [Serializable]
    public class FileConnectionError : Exception
    {
        public FileConnectionError(Operation operation, string message, Exception inner)
            : base(message, inner)
        {
            Operation = operation;
        }

        protected FileConnectionError(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public Operation Operation { get; private set; }
    }

    /// <summary>
    /// The connector could not reach its destination.
    /// </summary>
    [Serializable]
    public class CouldNotConnectException : FileConnectionError
    {
        public CouldNotConnectException()
            : this(null)
        {
        }

        public CouldNotConnectException(Exception inner)
            : base(Operation.Connecting, inner == null ? "Could not connect." : inner.Message, inner)
        {
        }

        protected CouldNotConnectException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
