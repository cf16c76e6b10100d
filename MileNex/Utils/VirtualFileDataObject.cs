/*
 * Offers a list of IVirtualFile items as virtual files to a drop target or the clipboard, through
 * the FileGroupDescriptorW and FileContents formats. The constructor registers these formats with
 * null placeholders. The managed GetData builds the real data only when it is asked for: either a
 * descriptor block that lists every file, or the bytes of one file. The COM IDataObject.GetData
 * first saves the requested lindex in _lindex and then goes through the managed GetData. This
 * fixed order is what lets one shared field choose which file's contents come back. It then fills
 * an IStream or HGLOBAL medium.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;

namespace MileNex.Utils
{
    public class VirtualFileDataObject : DataObject, System.Runtime.InteropServices.ComTypes.IDataObject
    {
        /// <summary>
        /// Chunk size, in bytes, that GetFileContents reads at a time from a file's content stream.
        /// </summary>
        private const int BufferSize = 1024;

        private class NativeMethods
        {
            public const string CFSTR_PREFERREDDROPEFFECT = "Preferred DropEffect";
            public const string CFSTR_PERFORMEDDROPEFFECT = "Performed DropEffect";
            public const string CFSTR_FILEDESCRIPTORW = "FileGroupDescriptorW";
            public const string CFSTR_FILECONTENTS = "FileContents";
            public const string CFSTR_ShellIDListArray = "Shell IDList Array";

            public const int FD_CLSID = 0x0001;
            public const int FD_SIZEPOINT = 0x0002;
            public const int FD_ATTRIBUTES = 0x0004;
            public const int FD_CREATETIME = 0x0008;
            public const int FD_ACCESSTIME = 0x0010;
            public const int FD_WRITESTIME = 0x0020;
            public const int FD_FILESIZE = 0x0040;
            public const int FD_PROGRESSUI = 0x4000;
            public const int FD_LINKUI = 0x8000;

            public const int GMEM_MOVEABLE = 0x0002;
            public const int GMEM_ZEROINIT = 0x0040;
            /// <summary>
            /// GMEM_MOVEABLE | GMEM_ZEROINIT = 0x0002 | 0x0040 = 0x0042.
            /// </summary>
            public const int GHND = (GMEM_MOVEABLE | GMEM_ZEROINIT);

            public const Int32 GMEM_DDESHARE = 0x2000;

            /// <summary>
            /// HRESULT raised when the requested medium type has no bit in ALLOWED_TYMEDS.
            /// </summary>
            public const int DV_E_TYMED = unchecked((int)0x80040069);

            [DllImport("OLE32.DLL")]
            public static extern Int32 CreateStreamOnHGlobal(IntPtr ptr,
                                                             Boolean delete,
                                                             out IStream pOutStm);
            [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
            public static extern IntPtr GlobalAlloc(Int32 uFlags, Int32 dwBytes);

            [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
            public static extern IntPtr GlobalFree(HandleRef handle);

            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern IntPtr VirtualAlloc(IntPtr lpAddress, UIntPtr dwSize, AllocationType flAllocationType, MemoryProtection flProtect);

            [Flags]
            public enum AllocationType : uint
            {
                COMMIT = 0x1000,
                RESERVE = 0x2000,
                RESET = 0x80000,
                LARGE_PAGES = 0x20000000,
                PHYSICAL = 0x400000,
                TOP_DOWN = 0x100000,
                WRITE_WATCH = 0x200000
            }

            [Flags]
            public enum MemoryProtection : uint
            {
                EXECUTE = 0x10,
                EXECUTE_READ = 0x20,
                EXECUTE_READWRITE = 0x40,
                EXECUTE_WRITECOPY = 0x80,
                NOACCESS = 0x01,
                READONLY = 0x02,
                READWRITE = 0x04,
                WRITECOPY = 0x08,
                GUARD_Modifierflag = 0x100,
                NOCACHE_Modifierflag = 0x200,
                WRITECOMBINE_Modifierflag = 0x400
            }

            [Flags]
            public enum FreeType
            {
                Decommit = 0x4000,
                Release = 0x8000,
            }

            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern bool VirtualFree(IntPtr lpAddress, UIntPtr dwSize, FreeType dwFreeType);
        }

        /// <summary>
        /// In-memory layout of one shell file descriptor. Each instance is marshalled to bytes and
        /// appended after the count in GetFileDescriptor.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct FILEDESCRIPTOR
        {
            public uint dwFlags;
            public Guid clsid;
            public Size sizel;
            public Point pointl;
            public uint dwFileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            /// <summary>
            /// ByValTStr gives a fixed 260-character buffer, so longer file names are cut to fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string cFileName;
        }

        /// <summary>
        /// Fixed when the object is built. Both the descriptor and the contents are produced from
        /// this list by position.
        /// </summary>
        private List<IVirtualFile> _VirtualFiles;
        /// <summary>
        /// Written by the COM GetData for FileContents requests and read by the managed GetData. It
        /// stays at its last value until the next such request, and starts at 0.
        /// </summary>
        private int _lindex;

        public VirtualFileDataObject(IEnumerable<IVirtualFile> files)
        {
            // Copies the sequence, so later changes to the caller's collection do not change what
            // is offered.
            _VirtualFiles = new List<IVirtualFile>(files);
            //pretend we have setdata formats, and they will be overridden later
            SetData(NativeMethods.CFSTR_FILEDESCRIPTORW, null);
            SetData(NativeMethods.CFSTR_FILECONTENTS, null);
            SetData(NativeMethods.CFSTR_PERFORMEDDROPEFFECT, null);
        }
        public VirtualFileDataObject(params IVirtualFile[] files)
            : this((IEnumerable<IVirtualFile>)files)
        { }

        /// <summary>
        /// On every request for descriptor or contents, the data is rebuilt into the base store
        /// before it is returned. Each call therefore yields a fresh stream.
        /// </summary>
        public override object GetData(string format, bool autoConvert)
        {
            if ((string.Compare(format, NativeMethods.CFSTR_FILEDESCRIPTORW, StringComparison.OrdinalIgnoreCase) == 0) && (_VirtualFiles != null))
                //get file descriptor data
                base.SetData(NativeMethods.CFSTR_FILEDESCRIPTORW, GetFileDescriptor(_VirtualFiles));
            else if ((string.Compare(format, NativeMethods.CFSTR_FILECONTENTS, StringComparison.OrdinalIgnoreCase) == 0))
                //get file contents data (the lindex of the FORMATETC structure specifies the index of the file).
                base.SetData(NativeMethods.CFSTR_FILECONTENTS, GetFileContents(_VirtualFiles, _lindex));
            else if ((string.Compare(format, NativeMethods.CFSTR_PERFORMEDDROPEFFECT, StringComparison.OrdinalIgnoreCase) == 0))
            {
            }
            // For the performed drop effect nothing is built here, so the call returns whatever
            // the base store holds, which starts as null.
            return base.GetData(format, autoConvert);
        }

        private static readonly TYMED[] ALLOWED_TYMEDS = new[] { TYMED.TYMED_HGLOBAL, TYMED.TYMED_ISTREAM, 
            TYMED.TYMED_ENHMF, TYMED.TYMED_MFPICT, TYMED.TYMED_GDI };
        //FORMATETC will never be a null reference, STGMEDIUM will (always a byref)
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        void System.Runtime.InteropServices.ComTypes.IDataObject.GetData(ref FORMATETC formatetc, out STGMEDIUM medium)
        {
            // Must run before any other step, because the managed GetData reached further down
            // reads _lindex to choose the file.
            if (formatetc.cfFormat == (short)DataFormats.GetFormat(NativeMethods.CFSTR_FILECONTENTS).Id)
                //remember lindex - the requested index
                _lindex = formatetc.lindex;
            medium = new STGMEDIUM();
            // The request passes if any of its TYMED bits matches an allowed type. Otherwise
            // DV_E_TYMED is raised below.
            if (GetTymedUseable(formatetc.tymed))
            {
                if (formatetc.cfFormat == (short)DataFormats.GetFormat(NativeMethods.CFSTR_FILECONTENTS).Id)
                {
                    // ISTREAM is checked before HGLOBAL, so a request that accepts both gets a
                    // stream.
                    if ((formatetc.tymed & TYMED.TYMED_ISTREAM) != 0)
                    {
                        medium.tymed = TYMED.TYMED_ISTREAM;
                        // A zero handle makes OLE allocate new memory, and true ties freeing that
                        // memory to the release of the stream.
                        IStream stream = null; NativeMethods.CreateStreamOnHGlobal(IntPtr.Zero, true, out stream);
                        medium.unionmember = Marshal.GetComInterfaceForObject(stream, typeof(IStream));
                        if (medium.unionmember == IntPtr.Zero) throw new OutOfMemoryException();
                        try
                        {
                            // This goes through the override above, which builds the contents of
                            // file _lindex as an IMemoryStream.
                            var data = (IMemoryStream)GetData(NativeMethods.CFSTR_FILECONTENTS, false);
                            // Copies the whole content. GetFileContents has already rewound it to
                            // position 0, so the copy starts at the first byte.
                            data.CopyTo(stream, data.Length, IntPtr.Zero, IntPtr.Zero);
                            Marshal.ReleaseComObject(stream);
                        }
                        catch
                        {
                            // On failure the interface pointer handed out for the medium is
                            // released before the error is passed on.
                            Marshal.Release(medium.unionmember);
                            throw;
                        }
                    }
                    else if ((formatetc.tymed & TYMED.TYMED_HGLOBAL) != 0)
                    {
                        medium.tymed = TYMED.TYMED_HGLOBAL;
                        //pointer to global memory (handle)
                        medium.unionmember = NativeMethods.GlobalAlloc(NativeMethods.GMEM_MOVEABLE | NativeMethods.GMEM_ZEROINIT | NativeMethods.GMEM_DDESHARE, 1);
                        if (medium.unionmember == IntPtr.Zero)
                        {
                            //bad allocation
                            throw new OutOfMemoryException();
                        }
                        try
                        {
                            ((System.Runtime.InteropServices.ComTypes.IDataObject)this).GetDataHere(ref formatetc, ref medium);
                        }
                        catch
                        {
                            // Frees the block and clears the handle, so the caller never receives
                            // a medium that points to freed memory.
                            NativeMethods.GlobalFree(new HandleRef(medium, medium.unionmember));
                            medium.unionmember = IntPtr.Zero;
                            throw;
                        }
                    }
                    else
                    {
                        //unsupported type
                    }
                }
                else if (formatetc.cfFormat == (short)DataFormats.GetFormat(NativeMethods.CFSTR_FILEDESCRIPTORW).Id ||
                    formatetc.cfFormat == (short)DataFormats.GetFormat(NativeMethods.CFSTR_PERFORMEDDROPEFFECT).Id)
                {
                    // Descriptor and drop-effect requests keep the medium type asked for, and
                    // GetDataHere fills it.
                    medium.tymed = formatetc.tymed;
                    ((System.Runtime.InteropServices.ComTypes.IDataObject)this).GetDataHere(ref formatetc, ref medium);
                }
                else
                    return;
            }
            else
            {
                Marshal.ThrowExceptionForHR(NativeMethods.DV_E_TYMED);
            }
        }

        /// <summary>
        /// Example: TYMED_HGLOBAL | TYMED_FILE returns true, because the HGLOBAL bit matches.
        /// TYMED_FILE on its own returns false.
        /// </summary>
        private static bool GetTymedUseable(TYMED tymed) { return ALLOWED_TYMEDS.Any(x => (tymed & x) != 0); }
        /// <summary>
        /// Block layout: a 4-byte file count, then one marshalled FILEDESCRIPTOR per file in list
        /// order. With two files the stream holds 4 + 2 × Marshal.SizeOf bytes.
        /// </summary>
        private MemoryStream GetFileDescriptor(IList<IVirtualFile> files)
        {
            MemoryStream fileDescriptor = new MemoryStream();
            //Write number of FILEDESRIPTORS, then fill those descriptors
            fileDescriptor.Write(BitConverter.GetBytes(files.Count), 0, 4);

            // One struct is reused for every file. Each loop sets the name, write time, size and
            // flags, and the other fields stay zero.
            FILEDESCRIPTOR fd = new FILEDESCRIPTOR();
            foreach (IVirtualFile file in files)
            {
                fd.cFileName = file.FileName;
                long ft = (file.WriteTime == default(DateTime) ? DateTime.Now : file.WriteTime).ToFileTimeUtc();
                // The 64-bit FILETIME is split into halves. For example, 0x01D0000012345678 gives
                // a high part of 0x01D00000 and a low part of 0x12345678.
                fd.ftLastWriteTime.dwHighDateTime = (int)(ft >> 32);
                fd.ftLastWriteTime.dwLowDateTime = (int)(ft & 0xFFFFFFFF);
                // Example: 5,000,000,000 bytes is 0x12A05F200, which gives nFileSizeHigh = 1 and
                // nFileSizeLow = 0x2A05F200.
                fd.nFileSizeHigh = (uint)(file.FileSize >> 32);
                fd.nFileSizeLow = (uint)(file.FileSize & 0xFFFFFFFF);
                // 0x0020 | 0x0040 | 0x4000 = 0x4060. This marks the write time and size fields as
                // valid and asks the shell for a progress display.
                fd.dwFlags = (uint)(NativeMethods.FD_WRITESTIME | NativeMethods.FD_FILESIZE | NativeMethods.FD_PROGRESSUI);
                // The struct goes through unmanaged memory to get its exact marshalled byte
                // layout, including the fixed-size name buffer. The result is then copied back
                // into a managed array.
                int size = Marshal.SizeOf(fd);
                IntPtr buffer = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(fd, buffer, true);
                byte[] data = new byte[size];
                Marshal.Copy(buffer, data, 0, size);
                Marshal.FreeHGlobal(buffer);
                fileDescriptor.Write(data, 0, data.Length);
            }
            return fileDescriptor;
        }

        /// <summary>
        /// An index outside the list returns an empty stream. A read failure is passed on to the
        /// caller.
        /// </summary>
        private IMemoryStream GetFileContents(IList<IVirtualFile> files, int fileNr)
        {
            IMemoryStream ms = new IMemoryStream();
            if (fileNr >= 0 && fileNr < files.Count)
            {
                IVirtualFile file = files[fileNr];
                BinaryReader reader = null;
                try
                {
                    // Reads from a new stream taken from the file, so each contents request starts
                    // at the beginning of the file.
                    reader = new BinaryReader(file.GetFileContent());
                    byte[] buffer = new byte[0];
                     // The loop stops after the first chunk that is shorter than BufferSize. For
                     // 2,500 bytes the reads are 1024, 1024 and 452. For exactly 2,048 bytes a
                     // final empty read of 0 ends the loop.
                     do
                    {
                        buffer = reader.ReadBytes(BufferSize);
                        ms.Write(buffer, 0, buffer.Length);
                    } while (buffer.Length == BufferSize);
                    //stream cannot be size 0, it is not copied :(
                    if (ms.Length == 0)
                        ms.Write(new byte[] { 0x00 }, 0, 1);
                    // Rewound so that the CopyTo in the COM GetData, or any other reader, starts
                    // at the first byte.
                    ms.Position = 0;
                }
                finally
                {
                    // Closing the reader also closes the content stream that GetFileContent
                    // returned.
                    if (reader != null)
                        reader.Close();
                }
            }
            return ms;
        }
    }
}
