/*
 * Declares P/Invoke entry points into advapi32 for logging a user on with credentials and for
 * resolving a binary SID to an account and domain name. The typed LogonUser overloads convert the
 * LogonType and LogonProvider enums into the int arguments the native function takes, so callers
 * never pass raw numbers.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MileNex.Interop
{
    public class Advapi
    {
        /// <summary>
        /// This enum defines the various types of logons
        /// supported by the MSV1_0 authentication packge. These
        /// are the second half of the 'flags' in the MSV1_0 
        /// documentation.
        /// </summary>
        public enum LogonType
        {
            /// <summary>
            /// These numbers are passed unchanged to the native function, so each member must keep
            /// its exact value.
            /// </summary>
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_BATCH = 4,
            LOGON32_LOGON_SERVICE = 5,
            LOGON32_LOGON_UNLOCK = 7,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_NEW_CREDENTIALS = 9
        }

        public enum LogonProvider
        {
            LOGON32_PROVIDER_DEFAULT = 0
        }

        /// <summary>
        /// With SetLastError set, the Win32 error code behind a false return can be read through
        /// Marshal.GetLastWin32Error directly after the call; phToken receives an unmanaged token
        /// handle.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(String lpszUsername,
                                            String lpszDomain,
                                            String lpszPassword,
                                            int dwLogonType,
                                            int dwLogonProvider,
                                            out IntPtr phToken);
        public static bool LogonUser(String userName,
                                     String domain,
                                     String password,
                                     LogonType type,
                                     out IntPtr token)
        {
            // Passing LOGON32_PROVIDER_DEFAULT as the enum selects the overload below, which casts
            // both enums and calls the extern.
            return LogonUser(userName, domain, password, type, LogonProvider.LOGON32_PROVIDER_DEFAULT, out token);
        }

        public static bool LogonUser(String userName,
                                     String domain,
                                     String password,
                                     LogonType type,
                                     LogonProvider provider,
                                     out IntPtr token)
        {
            return LogonUser(userName, domain, password, (int)type, (int)provider, out token);
        }

        public enum SIDNameUse
        {
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer
        }

        /// <summary>
        /// Each count is in and out: on entry it gives the capacity in characters of its
        /// StringBuilder, and the native function writes back the length it used or needed.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool LookupAccountSid(
            string lpSystemName,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Sid,
            StringBuilder lpName,
            ref uint cchName,
            StringBuilder ReferencedDomainName,
            ref uint cchReferencedDomainName,
            out SIDNameUse peUse);
    }
}
