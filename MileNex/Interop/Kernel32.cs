using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MileNex.Interop
{
    /// <summary>
    /// Calls to Kernel32.dll
    /// </summary>
    /// <remarks>
    /// For more info on these functions see http://msdn.microsoft.com/library/default.asp?url=/library/en-us/intl/nls_8iox.asp
    /// </remarks>
    public abstract class Kernel32
    {
        /// <summary>
        /// Inifinite (do not timeout). See Win32 API
        /// </summary>
        public static readonly int INFINITE = -1;
        /// <summary>
        /// Invalid handle value. See Win32 API
        /// </summary>
        public static readonly int INVALID_HANDLE_VALUE = -1;

        /// <summary>
        /// Handles and ports are passed as int here, matching INVALID_HANDLE_VALUE and CloseHandle.
        /// </summary>
        [DllImport("kernel32")]
        public static extern int CreateIoCompletionPort(
            int FileHandle, int ExistingCompletionPort,
            int CompletionKey, int NumberOfConcurrentThreads);

        /// <summary>
        /// dwMilliseconds takes INFINITE (-1) to block until a completion packet arrives.
        /// </summary>
        [DllImport("kernel32")]
        public static extern int GetQueuedCompletionStatus(int CompletionPort,
                                                           ref int lpNumberOfBytesTransferred,
                                                           ref IntPtr lpCompletionKey, IntPtr lpOverlapped,
                                                           int dwMilliseconds);

        [DllImport("kernel32")]
        public static extern int CloseHandle(int hObject);

        /// <summary>
        /// Converts long path to shortpath
        /// </summary>
        /// <param name="lpszLongPath"></param>
        /// <param name="lpszShortPath"></param>
        /// <param name="cchBuffer"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        private static extern uint GetShortPathName(string lpszLongPath, [Out] StringBuilder lpszShortPath, uint cchBuffer);
        /// <summary>
        /// Gets the current short path
        /// </summary>
        /// <param name="longPath">Current long path</param>
        /// <returns>Short path version</returns>
        public static string GetShortPathName(string longPath)
        {
            // Directories fail File.Exists, so only existing files reach the API call; anything
            // else throws.
            if (File.Exists(longPath))
            {
                // 256 characters is the first attempt; a longer short path makes the call report
                // the size it needs.
                StringBuilder shortPath = new StringBuilder(256);
                uint length = GetShortPathName(longPath, shortPath, (uint)shortPath.Capacity);
                // A buffer too small gives the length needed, and 0 means the call failed.
                if (length > shortPath.Capacity)
                {
                    // The reported size includes the terminating null, so the retry gets a buffer
                    // it fits in.
                    shortPath = new StringBuilder((int)length);
                    length = GetShortPathName(longPath, shortPath, length);
                }
                // Zero from either call means no short path could be produced.
                if (length == 0)
                    throw new Exception("Path " + longPath + " has no short path");
                return shortPath.ToString();
            }
            else throw new Exception("Path " + longPath + "doesn't exist");
        }
        
        [DllImport("kernel32.dll")]
        public static extern ushort GetSystemDefaultLangID();

        /// <summary>
        /// Returns the ANSI code page identifier of the system.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern ushort GetACP();
    }
}
