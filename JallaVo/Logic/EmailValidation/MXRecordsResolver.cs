using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
 
namespace JallaVo.Logic.EmailValidation
{
    /// <summary>
    /// Resolves the MX records of a host through the Windows DNS API and turns them into MxRecord
    /// entries.
    /// </summary>
    public class MXRecordsResolver
    {
        /// <summary>
        /// Wraps one native query result list; the list stays allocated until CleanUp is called or
        /// the next Lookup replaces it.
        /// </summary>
        class DNSLookup
        {
            #region Declare external unsafe functions
            
            [DllImport("dnsapi.dll", EntryPoint = "DnsQuery_A")]
            private static extern uint DnsQuery(string lpstrName, UInt16 wType,
                                                uint fOptions, IntPtr t1,
                                                out IntPtr ppQueryResultsSet, IntPtr t3);
 
            [DllImport("dnsapi.dll", EntryPoint = "DnsRecordListFree")]
            private static extern void DnsRecordListFree(IntPtr ppQueryResultsSet, Int32 FreeType);
            #endregion
 
            #region Declare DNS lookup return types and structures
            
            // DNS record types
            public const UInt16 DNS_TYPE_A = 0x0001; //for A records
            public const UInt16 DNS_TYPE_NS = 0x0002; //for NS records
            public const UInt16 DNS_TYPE_MD = 0x0003; //Mail destination - obselete
            public const UInt16 DNS_TYPE_MF = 0x0004; //Mail forwarder - obselete
            public const UInt16 DNS_TYPE_CNAME = 0x0005; //for CNAME records
            public const UInt16 DNS_TYPE_SOA = 0x0006; //for SOA records
            public const UInt16 DNS_TYPE_MB = 0x0007; //Mailbox domain name - experimental
            public const UInt16 DNS_TYPE_MG = 0x0008; //Mail group member - experimental
            public const UInt16 DNS_TYPE_MR = 0x0009; //Mail rename domain name - experimental
            public const UInt16 DNS_TYPE_NULL = 0x000a; //Null resource record - experimental
            public const UInt16 DNS_TYPE_WKS = 0x000b; //for WKS records
            public const UInt16 DNS_TYPE_PTR = 0x000c; //for PTR records
            public const UInt16 DNS_TYPE_HINFO = 0x000d; //for HINFO records
            public const UInt16 DNS_TYPE_MINFO = 0x000e; //for MINFO records
            public const UInt16 DNS_TYPE_MX = 0x000f; //for MX records
            public const UInt16 DNS_TYPE_TEXT = 0x0010; //for TEXT records
            public const UInt16 DNS_TYPE_ALL = 0x00FF; //only valid for DNS_QUERY_REQUEST
 
            // DnsQuery options
            public const uint DNS_QUERY_STANDARD = 0x00000000;    // Standard query
            public const uint DNS_QUERY_ACCEPT_TRUNCATED_RESPONSE = 0x00000001;    // Accept truncated response
            public const uint DNS_QUERY_USE_TCP_ONLY = 0x00000002;    // Use TCP only
            public const uint DNS_QUERY_NO_RECURSION = 0x00000004;    // No recursion
            public const uint DNS_QUERY_BYPASS_CACHE = 0x00000008;    // Bypass cache
            public const uint DNS_QUERY_CACHE_ONLY = 0x00000010;    // Query cache only
            public const uint DNS_QUERY_SOCKET_KEEPALIVE = 0x00000100;    // Keep socket alive
            public const uint DNS_QUERY_TREAT_AS_FQDN = 0x00001000;    // Treat as FQDN
            public const uint DNS_QUERY_ALLOW_EMPTY_AUTH_RESP = 0x00010000;    // Allow Empty responses
            public const uint DNS_QUERY_DONT_RESET_TTL_VALUES = 0x00100000;    // Don't reset TTL
            public const uint DNS_QUERY_RESERVED = 0xff000000;    // Reserved bits    
 
            // Note: a DNS_RECORD structure is optionally followed by DataLength bytes of data that are
            //  parsed according to Type.
            [StructLayout(LayoutKind.Sequential)]
            public class DNS_RECORD
            {
                /// <summary>
                /// Pointer to the next record, at the process's pointer size.
                /// </summary>
                public IntPtr Next;
                public string Name;
                public Int16 Type;
                public Int16 wDataLength;
                public uint Flags;
                public uint dwTtl;
                public uint dwReserved;
                //Record Data
                public DNS_PTR_DATA Data;
            }
            /// <summary>
            /// Laid out to match the MX data that follows the record header: host name pointer,
            /// then preference.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public class DNS_PTR_DATA
            {
                public string pNameHost;
                public UInt32 wPreference;
                
            }
            #endregion
            #region  Private Members
            /// <summary>
            /// Holds the native list from the last query so CleanUp can free it.
            /// </summary>
            private IntPtr ppQueryResultsSet = IntPtr.Zero;
           #endregion
            #region Public methods
            /// <summary>
            /// Returns every record in the list the native query hands back; on any failure it
            /// returns an empty array instead of throwing.
            /// </summary>
            public DNS_RECORD[] Lookup(string host, UInt16 qtype, uint querymode)
            {
                try
                {
                    List<DNS_RECORD> dnsRecords = new List<DNS_RECORD>();
                    
                    // Frees the list from an earlier call so repeated lookups on one instance do
                    // not leak native memory.
                    if (ppQueryResultsSet != IntPtr.Zero)
                    {
                        CleanUp();
                    }
                    //retrieve all records
                    DnsQuery(host, qtype, querymode, IntPtr.Zero, out ppQueryResultsSet, IntPtr.Zero); //( Name, type,fOptions,pExtraInfoList, ppQueryResultsSet , pReserved
 
                    // The return code is not checked; a failed query is treated as an empty result
                    // because the walk below then finds no records.
                    IntPtr curPtr = ppQueryResultsSet;
                    DNS_RECORD dnsRecord = null;
 
                    while (curPtr != IntPtr.Zero)
                    {
                        try
                        {
                            dnsRecord = new DNS_RECORD();
                            // Copies the native record into a managed object, marshalling the name
                            // strings; the allocation on the line above is replaced at once.
                            dnsRecord = (DNS_RECORD)Marshal.PtrToStructure(curPtr, typeof(DNS_RECORD));
                            curPtr = dnsRecord.Next;
                            dnsRecords.Add(dnsRecord);
                        }
                        catch
                        {
                            // A record that cannot be marshalled ends the walk and keeps the
                            // records read so far.
                            curPtr = IntPtr.Zero;
                        }
                    }
 
                    return dnsRecords.ToArray();
                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp.Message);
                }
                return new DNS_RECORD[] { } ;
            }
            
            /// <summary>
            /// Frees the native list with free type 1; calling it twice on one list without a new
            /// Lookup would free that list again.
            /// </summary>
            public void CleanUp()
            {
                DnsRecordListFree(ppQueryResultsSet, 1);
            }
 
           

            #endregion
        }

        public MXRecordsResolver()
        {
            
        }

        /// <summary>
        /// Returns an empty list when the host has no MX records or the lookup fails.
        /// </summary>
        public List<MxRecord> GetMxRecords(string host)
        {
            DNSLookup dnsLookup = new DNSLookup();
            
            DNSLookup.DNS_RECORD[] records = dnsLookup.Lookup(host, DNSLookup.DNS_TYPE_MX, DNSLookup.DNS_QUERY_STANDARD);
            List<MxRecord> mxRecords = new List<MxRecord>();
            // A query for MX can also return other record types, such as CNAME, so only MX entries
            // are kept.
            IEnumerable<DNSLookup.DNS_RECORD> query = records.Where(record => record.Type == DNSLookup.DNS_TYPE_MX);
            if (query != null)
            {
                foreach (var dnsRecord in query)
                {
                    mxRecords.Add(new MxRecord((int)dnsRecord.Data.wPreference, dnsRecord.Data.pNameHost));
                }
            }
            // Frees the native list only after every host name has been copied into managed
            // strings.
            dnsLookup.CleanUp();
            return mxRecords;
        }
    }
}
