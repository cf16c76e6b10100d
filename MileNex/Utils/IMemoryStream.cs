using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace MileNex.Utils
{
    /// <summary>
    /// A memory stream that also supports the IStream interface
    /// This is needed to support the drag and drop with Outlook
    /// If a file is dragged to the Outlook messages folder it first
    /// makes a IStream "copy" of it (The MemoryStream) and then to
    /// a real file.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class IMemoryStream : MemoryStream, IStream
    {
        //IStream Interface constants.
        private const int STG_E_INVALIDFUNCTION = unchecked((int)0x80030001);

        public IMemoryStream()
            : base()
        {
        }

        /// <summary>
        /// Uses ASCII encoding, so characters outside ASCII are written as '?'.
        /// </summary>
        public void Write(string s)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            Byte[] bytes = encoding.GetBytes(s);
            Write(bytes, 0, bytes.GetLength(0));
        }

        #region IStream Members	follows...

        public void Clone(out IStream ppstm)
        {
            ppstm = null;
        }

        /// <summary>
        /// The count pointers are optional. They are written only when the caller supplies one.
        /// </summary>
        public void Read(Byte[] pv, int cb, IntPtr pcbRead)
        {
            int n = Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt32(pcbRead, n);
        }

        public void Write(Byte[] pv, int cb, IntPtr pcbWritten)
        {
            Write(pv, 0, cb);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt32(pcbWritten, cb);
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            // The COM seek origins 0, 1 and 2 match SeekOrigin Begin, Current and End, so a direct
            // cast works.
            long n = Seek(dlibMove, (System.IO.SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, n);
        }

        public void SetSize(long libNewSize)
        {
            SetLength(libNewSize);
        }

        public void Commit(int grfCommitFlags)
        {
            Flush();
        }

        private const int BufferLength = 4096;
        /// <summary>
        /// Copies at most cb bytes from the current position and stops early at the end of the
        /// stream. This stream's position moves forward by the amount copied.
        /// </summary>
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            Byte[] buffer = new Byte[BufferLength];
            long totalcopied = 0;

            if (cb != 0)
            {
                do
                {
                    int cbRead;

                    int howMuchToCopy = BufferLength;
                    // The last chunk is trimmed to the remainder, e.g. cb = 10000 copies 4096,
                    // 4096, then 1808.
                    if (totalcopied + BufferLength > cb)
                        howMuchToCopy = (int)(cb - totalcopied); //because we know cb < BufferLength, this will fit in an int

                    //Read from this stream (this) and write to target stream (pstm)
                    if ((cbRead = Read(buffer, 0, howMuchToCopy)) == 0)
                    {
                        break;
                    }
                    pstm.Write(buffer, cbRead, IntPtr.Zero);

                    totalcopied += cbRead;
                }
                while (totalcopied < cb);
            }

            if (pcbRead != IntPtr.Zero) Marshal.WriteInt64(pcbRead, totalcopied);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt64(pcbWritten, totalcopied);
        }

        /// <summary>
        /// Range locking and revert are not supported. Callers get STG_E_INVALIDFUNCTION.
        /// </summary>
        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new ExternalException(null, STG_E_INVALIDFUNCTION);
        }

        public void Revert()
        {
            throw new ExternalException(null, STG_E_INVALIDFUNCTION);
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new ExternalException(null, STG_E_INVALIDFUNCTION);
        }

        /// <summary>
        /// Only the size is filled in; every other STATSTG field stays zero.
        /// </summary>
        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG();
            pstatstg.cbSize = this.Length;
        }
        #endregion
    }
}
