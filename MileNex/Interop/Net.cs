/*
 * Reads the local machine's network adapter list through the iphlpapi GetAdaptersInfo function.
 * GetAdapters sizes an unmanaged buffer, retrying once when the function reports it too small, and
 * passes the filled buffer to an Adapters collection. That collection walks the native linked
 * list, copies each node into a managed IP_ADAPTER_INFO and owns the buffer until Dispose frees
 * it. The structs mirror the native layouts field by field so Marshal.PtrToStructure can read
 * them.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MileNex.Interop
{
    /// <summary>
    /// These are static functions used to get detail 
    /// network information from your computer.
    /// The information returned here includes:
    ///   Network Adapters
    ///   DHCP and WINS Servers
    /// </summary>
    public class Net
    {
        
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IP_ADDRESS_STRING
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string Address;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IP_ADDR_STRING
        {
            /// <summary>
            /// Points to the next entry of an address list inside the same native buffer, or is
            /// zero at the end.
            /// </summary>
            public IntPtr Next;
            public IP_ADDRESS_STRING IpAddress;
            public IP_ADDRESS_STRING IpMask;
            public int Context;
        }

        public enum AdapterType
        {
            Other = 1,
            Ethernet = 6,
            TokenRing = 9,
            FDDI = 15,
            PPP = 23,
            Loopback = 24,
            Slip = 28
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IP_ADAPTER_INFO
        {
            public IntPtr Next;
            public int ComboIndex;

            /// <summary>
            /// Field order and these fixed sizes must match the native structure, since
            /// PtrToStructure reads each field at its byte offset.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ADAPTER_NAME_LENGTH + 4)]
            public string AdapterName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ADAPTER_DESCRIPTION_LENGTH + 4)]
            public string AdapterDescription;

            /// <summary>
            /// Number of meaningful leading bytes in Address, which has room for eight.
            /// </summary>
            public uint AddressLength;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_ADAPTER_ADDRESS_LENGTH)]
            public byte[] Address;

            public int Index;
            public uint Type;
            public uint DhcpEnabled;
            public IntPtr CurrentIpAddress;
            public IP_ADDR_STRING IpAddressList;
            public IP_ADDR_STRING GatewayList;
            public IP_ADDR_STRING DhcpServer;
            public bool HaveWins;
            public IP_ADDR_STRING PrimaryWinsServer;
            public IP_ADDR_STRING SecondaryWinsServer;
            public int LeaseObtained;
            public int LeaseExpires;
            public AdapterType GetAdapterType()
            {
                // Parsing the numeric text of Type lets values not named in AdapterType still
                // convert, as an unnamed enum value, instead of failing.
                return (AdapterType)Enum.Parse(typeof(AdapterType), Type.ToString());
            }
        }

        private const int MAX_ADAPTER_ADDRESS_LENGTH = 8;
        private const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
        private const int MAX_ADAPTER_NAME_LENGTH = 256;
        private const int ERROR_BUFFER_OVERFLOW = 111;

        [DllImport("iphlpapi.dll", CharSet = CharSet.Ansi)]
        private static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref long pBufOutLen);

        public class Adapters : CollectionBase, IDisposable
        {
            private IntPtr m_PArray;

            public Adapters()
                :this(IntPtr.Zero)
            {
            }

            public Adapters(IntPtr pArray)
                : base()
            {
                m_PArray = pArray;
                
                // Each copy's Next is cleared after the walk advances, so stored structs hold no
                // adapter link; pointers in their nested address lists still refer to the buffer
                // and are only usable before Dispose.
                IntPtr _Next = pArray;
                while (_Next != IntPtr.Zero)
                {
                    IP_ADAPTER_INFO pAdapterInfo =
                        (IP_ADAPTER_INFO)Marshal.PtrToStructure(_Next,
                        typeof(IP_ADAPTER_INFO));
                    _Next = pAdapterInfo.Next;
                    pAdapterInfo.Next = IntPtr.Zero;
                    List.Add(pAdapterInfo);
                }
            }

            public IP_ADAPTER_INFO this[int index]
            {
                get
                {
                    return (IP_ADAPTER_INFO)List[index];
                }
            }

            public void Dispose()
            {
                Clear();
                if (m_PArray != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(m_PArray);
                    m_PArray = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Returns the adapaters list for this computer
        /// </summary>
        /// <returns>Adapters</returns>
        public static Adapters GetAdapters()
        {
            Adapters adapters = new Adapters();

            // The first call offers room for one adapter; GetAdaptersInfo writes the byte count it
            // actually needs back into structSize.
            long structSize = Marshal.SizeOf(typeof(IP_ADAPTER_INFO));
            IntPtr pArray = Marshal.AllocHGlobal(new IntPtr(structSize));

            int ret = GetAdaptersInfo(pArray, ref structSize);

            if (ret == ERROR_BUFFER_OVERFLOW) // ERROR_BUFFER_OVERFLOW == 111 
            {   
                // Buffer was too small, reallocate the correct size for the buffer.
                pArray = Marshal.ReAllocHGlobal(pArray, new IntPtr(structSize));
                ret = GetAdaptersInfo(pArray, ref structSize);
            } // if

            // On success the returned collection owns pArray and must be disposed to release it;
            // on failure the buffer is freed here before the exception carries the error code.
            if (ret == 0)
            {
                adapters = new Adapters(pArray);
            }
            else
            {
                Marshal.FreeHGlobal(pArray);
                throw new InvalidOperationException("GetAdaptersInfo failed: " + ret);
            }

            return adapters;
        }
    }
}
