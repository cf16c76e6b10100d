using System;
using System.Runtime.InteropServices;
using System.Security;

namespace MileNex {

    /// <summary>
    /// Extension methods to make SecureString more general.
    /// </summary>
    public static class SecureStringExtensions {
        /// <summary>
        /// Gets a normal managed instance of the string embedded in the SecureString.
        /// WARNING: The returned string is NOT secure, nor will it be cleared.
        /// </summary>
        public static string ToPlain(this SecureString secure) {
            if (secure == null) {
                throw new ArgumentNullException("secure");
            }

            IntPtr buffer = IntPtr.Zero;
            try {
                buffer = Marshal.SecureStringToGlobalAllocUnicode(secure);
                return Marshal.PtrToStringUni(buffer);
            }
            finally {
                // The unmanaged copy is zeroed and freed whether or not conversion succeeds. Only
                // the returned managed string keeps the text.
                Marshal.ZeroFreeGlobalAllocUnicode(buffer);
            }
        }
    }
}
