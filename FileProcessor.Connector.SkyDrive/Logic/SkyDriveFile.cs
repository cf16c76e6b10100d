/*
 * Holds one remote file as read from a folder listing. Its identity is the object ID alone:
 * comparison, equality and hash code all use FileObjectID. Name is used only for display, and
 * DownloadUrl is the address read when the file is fetched or checked.
 */
using DorroTia;

namespace FileProcessor.Connector.SkyDrive.Logic
{
    internal class SkyDriveFile : IFileID
    {
        #region Constructors 
        public SkyDriveFile(string fileObjectID, string name, string downloadUrl)
        {
            FileObjectID = fileObjectID;
            Name = name;
            DownloadUrl = downloadUrl;
        }
        #endregion

        #region Properities

        public string FileObjectID { get; private set; }
        public string Name { get; private set; }
        public string DownloadUrl { get; private set; }
        #endregion

        #region IFileID
        public IFileID GetFileID()
        {
            return this;
        }
        /// <summary>
        /// A null argument, or one that is not a SkyDriveFile, yields 1, so this file sorts after
        /// it. Otherwise the two IDs are compared with culture-sensitive string ordering.
        /// </summary>
        public int CompareTo(object obj)
        {
            var file = obj as SkyDriveFile;
            if (file == null)
                return 1;
            return FileObjectID.CompareTo(file.FileObjectID);
        }
        public override bool Equals(object obj)
        {
            var file = obj as SkyDriveFile;
            if (file == null)
                return false;
            return string.Equals(FileObjectID, file.FileObjectID);
        }
        /// <summary>
        /// A null ID hashes to 0, which agrees with Equals, because string.Equals treats two null
        /// IDs as equal.
        /// </summary>
        public override int GetHashCode()
        {
            return FileObjectID == null ? 0 : FileObjectID.GetHashCode();
        }
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
