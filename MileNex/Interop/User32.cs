/*
 * Declares two user32 entry points and a managed DEVMODE laid out field by field in native order.
 * CreateFromByteArray marshals a byte buffer into a DEVMODE and remembers that buffer in a weak
 * table keyed by the new object. ConvertToByteArray marshals the fields back over a copy of that
 * buffer, so any bytes past the public fields come out as they went in.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MileNex.Interop
{
    /// <summary>
    /// Calls to User32.dll
    /// </summary>
    public abstract class User32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);

        [DllImport("user32.dll")]
        public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, UIntPtr dwExtraInfo);

        /// <summary>
        /// The ANSI DEVMODE, as the winspool ...A functions give it. A DEVMODE made by
        /// CreateFromByteArray keeps the driver's private data that follows the public fields
        /// (dmDriverExtra bytes), and ConvertToByteArray writes it back behind them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DEVMODE
        {
            /// <summary>
            /// Entries live only as long as their DEVMODE key, so the table keeps no DEVMODE alive.
            /// A DEVMODE built any other way has no entry, and ConvertToByteArray then returns just
            /// Marshal.SizeOf bytes.
            /// </summary>
            private static readonly ConditionalWeakTable<DEVMODE, byte[]> _Originals = new ConditionalWeakTable<DEVMODE, byte[]>();

            /// <summary>
            /// With CharSet.Ansi this is 32 bytes inline, and longer names are cut when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            /// <summary>
            /// The buffers in both methods are sized from the input length and Marshal.SizeOf, not
            /// from dmSize or dmDriverExtra.
            /// </summary>
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public short dmOrientation;
            public short dmPaperSize;
            public short dmPaperLength;
            public short dmPaperWidth;
            public short dmScale;
            public short dmCopies;
            public short dmDefaultSource;
            public short dmPrintQuality;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;

            public static DEVMODE CreateFromByteArray(byte[] bytes)
            {
                // Input shorter than the structure is zero-padded, so missing fields read as 0.
                // Longer input keeps its tail, which a later ConvertToByteArray returns unchanged.
                byte[] buffer = new byte[Math.Max(bytes.Length, Marshal.SizeOf(typeof(DEVMODE)))];
                Array.Copy(bytes, buffer, bytes.Length);
                // Pinned so the buffer cannot move while PtrToStructure reads from it.
                GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                try
                {
                    var devMode = (DEVMODE)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(DEVMODE));
                    // The padded buffer itself is stored; ConvertToByteArray only ever clones it.
                    _Originals.Add(devMode, buffer);
                    return devMode;
                }
                finally
                {
                    handle.Free();
                }
            }

            public byte[] ConvertToByteArray()
            {
                byte[] original;
                // Cloned so that repeated calls start from the same bytes and the stored buffer is
                // never changed.
                byte[] buffer = _Originals.TryGetValue(this, out original)
                    ? (byte[])original.Clone()
                    : new byte[Marshal.SizeOf(typeof(DEVMODE))];
                GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                try
                {
                    // Overwrites only the first Marshal.SizeOf bytes. false is passed because the
                    // fresh buffer holds no earlier structure whose memory would need freeing.
                    Marshal.StructureToPtr(this, handle.AddrOfPinnedObject(), false);
                }
                finally
                {
                    handle.Free();
                }
                return buffer;
            }
        }
    }
}
