/*
 * Holds one named in-memory file for drag and drop: its name, its content bytes and its write
 * time, read through IVirtualFile. The object constructor turns its argument into bytes with
 * SerializationHelpers. Both shorter constructors chain to the three-argument one. A write time of
 * default(DateTime) is stored as given, and VirtualFileDataObject replaces it with the current
 * time when it builds the file descriptor.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;

using MileNex.Serialization;

namespace MileNex.Utils
{
    public class GenericVirtualFile : IVirtualFile
    {
        //parameters & defaults
        private string _FileName;
        private byte[] _FileContent;
        private DateTime _WriteTime;

        public GenericVirtualFile(string fileName, Object serializableObj)
            : this(fileName, SerializationHelpers.SerializeToBytes(serializableObj))
        {
        }

        public GenericVirtualFile(string fileName, byte[] fileContent)
            : this(fileName, fileContent, default(DateTime))
        {
        }

        public GenericVirtualFile(string fileName, byte[] fileContent, DateTime writeTime)
        {
            this._FileName = fileName;
            // The array is kept as given and not copied, so changes the caller later makes to it
            // show up in FileSize and GetFileContent.
            this._FileContent = fileContent;
            this._WriteTime = writeTime;
        }

        public string FileName { get { return _FileName; } }
        public long FileSize { get { return _FileContent.Length; } }
        public DateTime WriteTime { get { return _WriteTime; } }

        /// <summary>
        /// Each call wraps the same byte array in a new stream at position 0. Every reader
        /// therefore gets its own position, and disposing one stream does not affect later calls.
        /// </summary>
        public Stream GetFileContent() { return new MemoryStream(_FileContent) { Position = 0 }; }
    }
}
