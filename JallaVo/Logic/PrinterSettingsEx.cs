#pragma warning disable 1591
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;

using MileNex.Collections;
using MileNex.Interop;

namespace JallaVo.Logic
{
    /// <summary>
    /// Reads and applies printer settings and queries printers and print jobs.
    /// </summary>
    public class PrinterSettingsEx
    {
        private const int WM_SETTINGCHANGE = 0x001A;
        private const int HWND_BROADCAST = 0xffff;
        /// <summary>
        /// Form type user.
        /// </summary>
        private const int FORM_USER = 0x0000;
        /// <summary>
        /// Form type built-in.
        /// </summary>
        private const int FORM_BUILTIN = 0x0001;
        /// <summary>
        /// Form type printer.
        /// </summary>
        private const int FORM_PRINTER = 0x0002;
        /// <summary>
        /// DM_IN_PROMPT is combined into mode 14 in ChangePrinterSetting, so that call shows the
        /// printer setup dialog.
        /// </summary>
        private const int DM_IN_PROMPT = 4; //if this is set, the printer setup dialog will be opened
        private const int DM_IN_BUFFER = 8;
        private const int DM_OUT_BUFFER = 2;
        private const int PRINTER_ACCESS_ADMINISTER = 0x00000004;
        private const int PRINTER_ACCESS_USE = 0x00000008;
        private const int STANDARD_RIGHTS_REQUIRED = 0x000F0000;
        /// <summary>
        /// 0x000F0000 | 0x4 | 0x8 = 0x000F000C.
        /// </summary>
        private const int PRINTER_ALL_ACCESS = (STANDARD_RIGHTS_REQUIRED | PRINTER_ACCESS_ADMINISTER | PRINTER_ACCESS_USE);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DRIVER_INFO_1
        {
            public string pName;
        }

        /// <summary>
        /// Sequential, so the name pointer is aligned for the process: with 4-byte pointers Flags is
        /// at 0, the name pointer at 4, the Size at 8 and the rectangle at 16. (Fixed offsets made
        /// the type unloadable in a 64-bit process, and with it every type lookup of the assembly.)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct FORM_INFO_1
        {
            [MarshalAs(UnmanagedType.I4)]
            public uint Flags;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pName;
            public Size Size;
            public Rectangle ImageableArea;
        }

        [DllImport("kernel32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetLastError();

        [DllImport("kernel32.dll")]
        private static extern void SetLastError(uint dwErrCode);

        /// <summary>
        /// The ANSI entry point is bound, so device names are marshalled as LPStr.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "AdvancedDocumentPropertiesA",
                    ExactSpelling = true,
                    CallingConvention = CallingConvention.StdCall)]
        private static extern int AdvancedDocumentProperties
             (
             IntPtr hwnd, IntPtr hPrinter,
        [MarshalAs(UnmanagedType.LPStr)]
        string pDeviceNameg,
             IntPtr pDevModeOutput, IntPtr pDevModeInput
             );

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter",
            ExactSpelling = true,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Boolean ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesA",
        ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DocumentProperties
        (
          IntPtr hwnd,
          IntPtr hPrinter,
          [MarshalAs(UnmanagedType.LPStr)] string pDeviceNameg,
          IntPtr pDevModeOutput,
          IntPtr pDevModeInput,
          int fMode
        );

        /// <summary>
        /// DesiredAccess is set by each caller before OpenPrinter. pDatatype and pDevMode are left
        /// zero to take the printer's defaults.
        /// </summary>
        public struct PRINTER_DEFAULTS
        {
            public IntPtr pDatatype;
            public IntPtr pDevMode;
            public int DesiredAccess;
        } // end of PRINTER_DEFAULTS

        [DllImport("winspool.Drv", EntryPoint = "GetPrinterA",
            CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool GetPrinter(IntPtr hPrinter, int dwLevel, IntPtr pPrinter, int dwBuf, out int dwNeeded);

        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", CharSet = CharSet.Ansi, 
            ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, ref PRINTER_DEFAULTS pd);

        /// <summary>Structure defines an extension to the PRINTER_INFO structure and contains the device mode information for a printer.</summary>
        public struct PRINTER_INFO_2
        {
            /// <summary>
            /// Pointer to a null-terminated string that specifies the name of the print server the printer is
            /// attached to. If this value is <c>null</c>, the printer on the local computer is used.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pServerName;
            /// <summary>Pointer to a null-terminated string that specifies the name of the printer.</summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pPrinterName;
            /// <summary>Pointer to a null-terminated string that specifies the printer share name.</summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pShareName;
            /// <summary>Pointer to a null-terminated string that specifies the printer port name.</summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pPortName;
            /// <summary>Pointer to a null-terminated string that specifies the name of the printer driver.</summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pDriverName;
            /// <summary>Pointer to a null-terminated string that specifies the printer description.</summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pComment;
            /// <summary>Pointer to a null-terminated string that specifies the printer location.</summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pLocation;
            /// <summary>
            /// A pointer to a DEVMODE structure that describes the device-initialization and environment data
            /// for the printer.
            /// </summary>
            public IntPtr pDevMode;
            /// <summary>
            /// Pointer to a null-terminated string that specifies the name of the separator page file used by the
            /// printer. A separator page file is used to differentiate between jobs (multiple jobs) sent to a single
            /// shared printer.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pSepFile;
            /// <summary>
            /// Pointer to a null-terminated string that specifies the name of the print processor used by the
            /// printer.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pPrintProcessor;
            /// <summary>Pointer to a null-terminated string that specifies the printer data type.</summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pDatatype;
            /// <summary>
            /// Pointer to a null-terminated string that specifies the parameter string passed to the print processor.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)] public string pParameters;
            /// <summary>Pointer to a SECURITY_DESCRIPTOR structure that describes the printer's security status.</summary>
            public IntPtr pSecurityDescriptor;
            /// <summary>Specifies printer attribute flags. This member can be a combination of the following values.</summary>
            public int Attributes;
            /// <summary>
            /// Specifies the priority of the printer. If multiple printers send jobs to the same physical printer, the
            /// printer with the highest priority services its print jobs first. The value of this member can be between
            /// 1 (lowest priority) and 9 (highest priority).
            /// </summary>
            public int Priority;
            /// <summary>
            /// Specifies the default priority of the printer. This value can be between 1 (lowest priority) and 9
            /// (highest priority).
            /// </summary>
            public int DefaultPriority;
            /// <summary>
            /// If Windows is maintaining the printer queue (the printer does not have the <c>PRINTER_ATTRIBUTE_DIRECT</c>
            /// attribute), this specifies the earliest time a job will be printed, in minutes since 12:00 A.M. Greenwich
            /// Mean Time (GMT). Otherwise, this member is ignored.
            /// </summary>
            public int StartTime;
            /// <summary>
            /// If Windows is maintaining the printer queue (the printer does not have the <c>PRINTER_ATTRIBUTE_DIRECT</c>
            /// attribute), this specifies the latest time a job will be printed, in minutes since 12:00 A.M. GMT
            /// Otherwise, this member is ignored.
            /// </summary>
            public int UntilTime;
            /// <summary>
            /// Specifies the status of the printer. This member can be one or more of the values in the table in the
            /// <see href="http://msdn.microsoft.com/en-us/library/dd162967(v=vs.85).aspx"/> topic. To get the PRINTER_STATUS
            /// strings provided by the driver, use <c>EnumPrinterDataEx</c>.
            /// </summary>
            public int Status;
            /// <summary>
            /// Number of print jobs queued for the printer. This member is NULL if the information level is 2 (s100) or 5 (s130).
            /// </summary>
            public int cJobs;
            /// <summary>Average print rate, in pages per minute, for the printer.</summary>
            public int AveragePPM;
        } // PRINTER_INFO_2

        [DllImport("winspool.drv", CharSet = CharSet.Ansi)]
        private static extern bool SetPrinter(IntPtr hPrinter, int Level, IntPtr pPrinter, int Command);

        [DllImport("winspool.drv", CharSet = CharSet.Auto)]
        private static extern int GetPrinterDriver(IntPtr hPrinter, String pEnvironment, int Level,
                                                    IntPtr pDriverInfo, int cbBuf, out int pcbNeeded);

        [DllImport("winspool.drv")]
        private static extern int AddForm(IntPtr hPrinter, int level, ref FORM_INFO_1 pForm);

        [DllImport("winspool.drv", EntryPoint = "DeleteFormA", CharSet = CharSet.Ansi)]
        private static extern int DeleteForm(IntPtr hPrinter, [MarshalAs(UnmanagedType.LPStr)] string formName);

        [DllImport("winspool.drv", CharSet = CharSet.Auto)]
        private static extern int SetForm(IntPtr hPrinter, [MarshalAs(UnmanagedType.LPStr)] string formName, int level, IntPtr pForm);

        /// <summary>
        /// GetPrinter and SetPrinter at level 9 use this one-pointer layout for the per-user
        /// DEVMODE.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PRINTER_INFO_9
        {
            public IntPtr pDevMode;
        }

        [Flags]
        private enum SendMessageTimeoutFlags : uint
        {
            SMTO_NORMAL = 0x0000,
            SMTO_BLOCK = 0x0001,
            SMTO_ABORTIFHUNG = 0x0002,
            SMTO_NOTIMEOUTIFNOTHUNG = 0x0008
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessageTimeout(
           IntPtr windowHandle,
           uint Msg,
           IntPtr wParam,
           IntPtr lParam,
           SendMessageTimeoutFlags flags,
           uint timeout,
           out IntPtr result);

        [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool PInvokeSetDefaultPrinter(string Name);

        #region Printer Settings

        /// <summary>
        /// Create the device-independent (DEVMODE) data block for the structure in memory.
        /// https://msdn.microsoft.com/en-us/library/dd183565(v=vs.85).aspx
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static byte[] CreateDevModeForPrinter(string printerName)
        {
            PRINTER_DEFAULTS printer_Defaults;
            printer_Defaults = new PRINTER_DEFAULTS();

            var arrDevMode = new byte[0];
            IntPtr hPrinter = new IntPtr(0);
            IntPtr pDevMode = new IntPtr(0);
            bool ownsDevMode = false;

            //initialize the structure and set values
            printer_Defaults.pDatatype = IntPtr.Zero;
            printer_Defaults.pDevMode = IntPtr.Zero;

            //desired access by open the PRINTER
            printer_Defaults.DesiredAccess = PRINTER_ACCESS_USE;

            if (OpenPrinter(printerName, out hPrinter, ref printer_Defaults))
            {
                int dwNeeded = 0;
                var pi9 = new PRINTER_INFO_9();
                pi9.pDevMode = IntPtr.Zero;
                var hDevMode = IntPtr.Zero;

                // Level 9 returns the per-user DEVMODE. The first call passes no buffer and only
                // reports the byte count needed in dwNeeded.
                GetPrinter(hPrinter, 9, IntPtr.Zero, 0, out dwNeeded);
                if (dwNeeded > 0)
                {
                    hDevMode = Marshal.AllocCoTaskMem(dwNeeded);
                    if (GetPrinter(hPrinter, 9, hDevMode, dwNeeded, out dwNeeded))
                        pi9 = (PRINTER_INFO_9)Marshal.PtrToStructure(hDevMode, typeof(PRINTER_INFO_9));
                }

                // When no per-user DEVMODE exists, the driver's default DEVMODE is fetched
                // instead. ownsDevMode records that this method allocated pDevMode and must free it. A
                // pointer taken from pi9 lives inside hDevMode and is released with that buffer.
                if (hDevMode.Equals(IntPtr.Zero) || pi9.pDevMode.Equals(IntPtr.Zero))
                {
                    //allocate a buffer of the correct size.
                    int iNeeded = DocumentProperties(IntPtr.Zero, hPrinter,
                                    printerName,
                                    IntPtr.Zero, pDevMode, 0);
                    pDevMode = Marshal.AllocCoTaskMem(iNeeded);

                    //get a DEVMODE for the printer.
                    DocumentProperties(IntPtr.Zero, hPrinter,
                                    printerName,
                                    pDevMode, pDevMode, DM_OUT_BUFFER);
                    ownsDevMode = true;
                }
                else
                {
                    //get a pointer to the existing printer devmode property
                    pDevMode = pi9.pDevMode;
                }

                //cleanup memory
                if (hPrinter != IntPtr.Zero)
                    ClosePrinter(hPrinter);

                User32.DEVMODE structure = (User32.DEVMODE)Marshal.PtrToStructure(pDevMode, typeof(User32.DEVMODE));

                // The copy covers the public DEVMODE fields plus the driver's private trailing
                // data. For example, a dmSize of 220 and a dmDriverExtra of 1000 give a 1220-byte
                // array. Copying only dmSize would drop the driver-specific settings.
                arrDevMode = ConvertDevMode2ByteArr(pDevMode, structure.dmSize + structure.dmDriverExtra);
                Marshal.DestroyStructure(pDevMode, typeof(User32.DEVMODE));

                //free the allocated buffer
                if (ownsDevMode)
                    Marshal.FreeCoTaskMem(pDevMode);

                //free the printer memory
                Marshal.FreeCoTaskMem(hDevMode);
            }

            // The last error is read only after the printer is closed and the buffers are freed,
            // so it reflects whichever of those calls failed last. It is then cleared so a later
            // caller does not see a stale code.
            int iLastError = GetLastError();
            SetLastError(0);
            // Code 1722 (RPC server unavailable) usually means a network printer cannot be
            // reached. It gets its own message before the general error check.
            if (iLastError == 1722)
            {
                throw new Exception("The Printer " + printerName + " is not connected.");
            }
            // Code 122 (insufficient buffer) is expected here because the size query passes a
            // zero-length buffer. It is ignored so that normal sizing does not raise an error.
            if (iLastError > 0 && iLastError != 122)
            {
                throw new Exception(String.Format("Error: {0} occured when connecting to the printer {1}",
                iLastError.ToString(), printerName));
            }

            return arrDevMode;
        }
        /// <summary>
        /// Copy a devmode byte array into unmanaged memory for P/Invoke calls.
        /// </summary>
        /// <param name="bytes">The devmode data that needs to be converted into an in-memory pointer.</param>
        /// <returns>An IntPtr to a block of memory holding the devmode data.</returns>
        private static IntPtr ConvertByteArr2DevMode(byte[] bytes)
        {
            // The caller owns the returned memory and must release it with Marshal.FreeCoTaskMem.
            IntPtr ptrDevMode = Marshal.AllocCoTaskMem(bytes.Length);
            Marshal.Copy(bytes, 0, ptrDevMode, bytes.Length);
            //This must be freed.
            return ptrDevMode;
        }

        /// <summary>
        /// size must not exceed the bytes readable at devMode. Callers pass dmSize + dmDriverExtra
        /// or the driver-reported size.
        /// </summary>
        private static byte[] ConvertDevMode2ByteArr(IntPtr devMode, int size)
        {
            var arrDevMode = new byte[size];

            //copy the unmanaged structure into a byte array
            Marshal.Copy(devMode, arrDevMode, 0, size);

            return arrDevMode;
        }

        /// <summary>
        /// Set the printer driver specific hDevMode data block.
        /// </summary>
        /// <param name="printerName">Printer name.</param>
        /// <param name="devmode">Devmode data to merge.</param>
        /// <returns></returns>
        public static byte[] ChangePrinterSetting(string printerName, byte[] devmode)
        {
            PRINTER_DEFAULTS printer_Defaults;
            printer_Defaults = new PRINTER_DEFAULTS();
            IntPtr hPrinter = new IntPtr(0);

            // Initialize the PRINTER_DEFAULTS structure.
            printer_Defaults.pDatatype = IntPtr.Zero;
            printer_Defaults.pDevMode = IntPtr.Zero;

            // Open the current printer for PRINTER_ACCESS_USE.
            printer_Defaults.DesiredAccess = PRINTER_ACCESS_USE;

            // Open the printer.
            if (OpenPrinter(printerName, out hPrinter, ref printer_Defaults))
            {
                //Convert to an in memory pointer.
                IntPtr ptrIn = ConvertByteArr2DevMode(devmode);

                //get the structure data
                int needed = DocumentProperties(
                            IntPtr.Zero, // For the parent window, use null.
                            hPrinter, //handle to the printer.
                            printerName, //printer ID that you can find out from Win32_Printer.
                            IntPtr.Zero, //modified output configs.
                            ptrIn, //input configs.
                            0); //mode to perform the operation; 0 means get the number of bytes required for the output structure.

                // The output buffer is sized from the driver's reported DEVMODE size. The returned
                // array therefore has the driver's length, which may differ from the length of the
                // input array.
                IntPtr ptrOut = Marshal.AllocCoTaskMem(needed);
                IntPtr ptrInOut = Marshal.AllocCoTaskMem(needed);
                try
                {
                    // The current per-user settings are captured before anything is changed, so
                    // step 3 can put them back. This must happen before the SetDevMode call below.
                    byte[] hDevModeArray = CreateDevModeForPrinter(printerName);

                    try
                    {
                        //1.first modify using memcopy
                        SetDevMode(printerName, devmode);

                        //2.then let driver merge the devmode
                        DocumentProperties(
                            IntPtr.Zero,
                            hPrinter,
                            printerName,
                            ptrOut,
                            ptrIn,
                            14);
                    }
                    finally
                    {
                        //3.Then restore back
                        SetDevMode(printerName, hDevModeArray);
                    }

                    //copy back to byte[]
                    devmode = ConvertDevMode2ByteArr(ptrOut, needed);
                }
                finally
                {
                    //cleanup memory
                    if (hPrinter != IntPtr.Zero)
                        ClosePrinter(hPrinter);

                    //Destroy copied in-memory structures that must be manually destroyed, before freeing.
                    Marshal.DestroyStructure(ptrIn, typeof(User32.DEVMODE));
                    Marshal.DestroyStructure(ptrOut, typeof(User32.DEVMODE));
                    Marshal.DestroyStructure(ptrInOut, typeof(User32.DEVMODE));

                    Marshal.FreeCoTaskMem(ptrIn);
                    Marshal.FreeCoTaskMem(ptrOut);
                    Marshal.FreeCoTaskMem(ptrInOut);
                }
            }

            return devmode;
        }

        /// <summary>
        /// Set the devmode to the desired printer.
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="devMode"></param>
        public static void SetDevMode(string printerName, byte[] devMode)
        {
            //Convert to an in memory pointer.
            IntPtr ptr = ConvertByteArr2DevMode(devMode);
            try
            {
                SetDevMode(printerName, ptr);
            }
            finally
            {
                // Freed only after SetDevMode returns or throws, because SetPrinter reads the
                // DEVMODE through this pointer.
                Marshal.FreeCoTaskMem(ptr);
            }
        }

        /// <summary>
        /// Installs devMode as the per-user DEVMODE for printerName. The caller keeps ownership of
        /// devMode.
        /// </summary>
        public static void SetDevMode(string printerName, IntPtr devMode)
        {
            PRINTER_DEFAULTS printer_Defaults;
            printer_Defaults = new PRINTER_DEFAULTS();

            IntPtr hPrinter = new IntPtr(0);
            // Initialize the PRINTER_DEFAULTS structure.
            printer_Defaults.pDatatype = IntPtr.Zero;
            printer_Defaults.pDevMode = IntPtr.Zero;

            // Open the current printer for PRINTER_ACCESS_USE.
            printer_Defaults.DesiredAccess = PRINTER_ACCESS_USE;

            // Open the printer.
            if (OpenPrinter(printerName, out hPrinter, ref printer_Defaults))
            {
                int dwNeeded = 0;
                // The size query fills dwNeeded for a level 9 buffer. That buffer holds only a
                // PRINTER_INFO_9, which is a single pointer to the caller's DEVMODE memory.
                GetPrinter(hPrinter, 9, IntPtr.Zero, 0, out dwNeeded);

                var hDevMode = Marshal.AllocCoTaskMem(dwNeeded);
                var pi9 = new PRINTER_INFO_9 { pDevMode = devMode };

                Marshal.StructureToPtr(pi9, hDevMode, true);
                // Level 9 sets the per-user DEVMODE. The memory behind devMode must stay valid
                // until this call returns, and it stays owned by the caller.
                SetPrinter(hPrinter, 9, hDevMode, 0);

                //cleanup memory
                if (hPrinter != IntPtr.Zero)
                    ClosePrinter(hPrinter);

                Marshal.FreeCoTaskMem(hDevMode);
            }

            int iLastError = GetLastError();
            SetLastError(0);
            // As in CreateDevModeForPrinter, code 122 comes from the zero-length size query and is
            // not treated as a failure.
            if (iLastError > 0 && iLastError != 122)
            {
                throw new Exception(string.Format("Could not set Printer settings for {0}. Error code: {1}", printerName, iLastError.ToString()));
            }
        }

        #endregion

        /// <summary>
        /// Get the default paper name.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        private static string GetDefaultPaperName(string printerName)
        {
            PRINTER_DEFAULTS printer_Defaults;
            printer_Defaults = new PRINTER_DEFAULTS();
            IntPtr hPrinter = new IntPtr(0);

            // Initialize the PRINTER_DEFAULTS structure.
            printer_Defaults.pDatatype = IntPtr.Zero;
            printer_Defaults.pDevMode = IntPtr.Zero;

            // Open the current printer for PRINTER_ACCESS_USE.
            printer_Defaults.DesiredAccess = PRINTER_ACCESS_USE;

            // Open the printer.
            if (OpenPrinter(printerName, out hPrinter, ref printer_Defaults))
            {
                try
                {
                    //Set the size of the DEVMODE structure
                    int iNeeded = DocumentProperties(IntPtr.Zero //For the parent window, use null
                      , hPrinter//use the printer handle
                      , printerName//printer ID that you can find out from Win32_Printer
                      , IntPtr.Zero //Don't want anything other than the devmode structure
                      , IntPtr.Zero //same here
                      , 0);//mode to perform the operation; 0 means get the number of bytes required for the output structure

                    if (iNeeded < 0)
                        throw new ApplicationException("Cannot get the size of the DEVMODE structure.");

                    //Allock the proper size
                    IntPtr ptrPrinterConfig = Marshal.AllocCoTaskMem(iNeeded + 100);

                    //get the DEVMODE structure from the printer driver
                    int iRet = DocumentProperties(IntPtr.Zero //For the parent window, use null
                                          , hPrinter//use the printer handle
                                          , printerName//printer ID that you can find out from Win32_Printer
                                          , ptrPrinterConfig//Since we just want the data, we need a memory buffer for the file attributes
                                          , IntPtr.Zero//Don't want anything other than the devmode structure
                                          , DM_OUT_BUFFER);//We want the resulting structure filled

                    if (iRet < 0)
                        throw new ApplicationException("Cannot get the DEVMODE structure.");

                    MileNex.Interop.User32.DEVMODE structure;
                    structure = new MileNex.Interop.User32.DEVMODE();
                    structure = (MileNex.Interop.User32.DEVMODE)Marshal.PtrToStructure(ptrPrinterConfig, structure.GetType());
                    Marshal.FreeCoTaskMem(ptrPrinterConfig);

                    return structure.dmFormName;
                }
                catch { }
                finally
                {
                    //cleanup memory
                    ClosePrinter(hPrinter);
                }
            }

            return null;
        }

        /// <summary>
        /// Validates whether the printer exist.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns>True if printer is valid.False if printer does not exist.</returns>
        public static bool DoesPrinterExist(string printerName)
        {
            if (string.IsNullOrEmpty(printerName))
                return false;

            // Matching uses List.Contains, so it is case-sensitive against the installed names.
            return InstalledPrinters().Contains(printerName);
        }

        /// <summary>
        /// Get the driver name of the printer driver associated with the desired printer.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static string GetPrinterDriverName(string printerName)
        {
            // Stays null when the printer cannot be opened.
            string strDriverName = null;
            PRINTER_DEFAULTS printer_Defaults;
            printer_Defaults = new PRINTER_DEFAULTS();
            IntPtr hPrinter = new IntPtr(0);

            // Initialize the PRINTER_DEFAULTS structure.
            printer_Defaults.pDatatype = IntPtr.Zero;
            printer_Defaults.pDevMode = IntPtr.Zero;

            // Open the current printer for PRINTER_ACCESS_USE.
            printer_Defaults.DesiredAccess = PRINTER_ACCESS_USE;

            // Open the printer.
            if (OpenPrinter(printerName, out hPrinter, ref printer_Defaults))
            {
                IntPtr pDriverInfo = System.IntPtr.Zero;//allocated below
                int pcbNeeded = 0;
                // This first call only reports the buffer size in pcbNeeded. The second call fills
                // DRIVER_INFO_1, whose pName points into the same buffer, so the name is copied
                // out before the buffer is freed.
                GetPrinterDriver(hPrinter, null, 1, pDriverInfo, 0, out pcbNeeded);//determine buffer size
                pDriverInfo = Marshal.AllocCoTaskMem(pcbNeeded);//allocate
                GetPrinterDriver(hPrinter, null, 1, pDriverInfo, pcbNeeded, out pcbNeeded);
                strDriverName = ((DRIVER_INFO_1)Marshal.PtrToStructure(pDriverInfo, typeof(DRIVER_INFO_1))).pName;
                ClosePrinter(hPrinter);
                Marshal.FreeCoTaskMem(pDriverInfo);
            }

            return strDriverName;
        }

        /// <summary>
        /// Request detailed information about a printer.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static PRINTER_INFO_2 GetPrinterInfo2(string printerName)
        {
            // Returned zero-filled, with null strings, if the printer cannot be opened or the
            // query fails.
            PRINTER_INFO_2 pri2 = new PRINTER_INFO_2();
            IntPtr hPrinter = new IntPtr(0);
            var printer_Defaults = new PRINTER_DEFAULTS
            {
                pDatatype = IntPtr.Zero,
                pDevMode = IntPtr.Zero,

                // Desired access to the printer this case set for printer settings in use by user.
                DesiredAccess = PRINTER_ACCESS_USE
            };

            // Open the printer.
            if (OpenPrinter(printerName, out hPrinter, ref printer_Defaults))
            {
                IntPtr pPrinterInfo = IntPtr.Zero;//allocated below
                int pcbNeeded = 0;

                // The size query with no buffer fills pcbNeeded. The strings in PRINTER_INFO_2
                // point into this buffer and are marshalled to managed strings before it is freed.
                GetPrinter(hPrinter, 2, pPrinterInfo, 0, out pcbNeeded);//determine buffer size
                if (pcbNeeded > 0)
                {
                    pPrinterInfo = Marshal.AllocHGlobal(pcbNeeded);//allocate
                    if (GetPrinter(hPrinter, 2, pPrinterInfo, pcbNeeded, out pcbNeeded))
                        pri2 = (PRINTER_INFO_2)Marshal.PtrToStructure(pPrinterInfo, typeof(PRINTER_INFO_2));
                    Marshal.FreeHGlobal(pPrinterInfo);
                }
                ClosePrinter(hPrinter);
            }

            return pri2;
        }

        static DateTime _LastTimeSettingChecked = DateTime.MinValue;
        static TimeSpan PerformanceDelay = TimeSpan.FromSeconds(20);

        static List<string> m_AllowedPrinters = new List<string>();
        static int m_PrintersChecked = 0;

        /// <summary>
        /// Gets the installed printers.
        /// </summary>
        /// <returns></returns>
        public static List<string> InstalledPrinters()
        {
            try
            {
                // The installed printer list is queried at most once per 20 seconds. Between
                // refreshes the cached list is returned as is.
                if ((DateTime.Now - _LastTimeSettingChecked) > PerformanceDelay || m_AllowedPrinters == null)
                {
                    // The timestamp is updated before the query, so a query that throws is not
                    // retried until the next 20-second window.
                    _LastTimeSettingChecked = DateTime.Now;
                    var printers = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
                    // The cached list is rebuilt only when the printer count changes. If a printer
                    // is replaced by another and the count stays the same, the old names are kept.
                    if (m_PrintersChecked == printers.Count)
                        return m_AllowedPrinters;

                    m_AllowedPrinters.Clear();
                    m_AllowedPrinters.AddRange(printers.Cast<string>());
                    m_PrintersChecked = printers.Count;
                }
            }
            catch { }

            return m_AllowedPrinters;
        }

        #region Printer Methods

        /// <summary>
        /// Sets specified printer as default printer.
        /// </summary>
        /// <param name="printerName"></param>
        public static void SetDefaultPrinter(string printerName)
        {
            if (PInvokeSetDefaultPrinter(printerName) == false)
            {
                // SetLastError = true on the import makes GetLastWin32Error return the failure
                // code from SetDefaultPrinter.
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// Get default printer.
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultPrinter()
        {
            string strPrinter = string.Empty;
            // A new PrintDocument targets the current default printer, so its PrinterName is the
            // default printer's name.
            PrintDocument pd = new PrintDocument();
            strPrinter = pd.PrinterSettings.PrinterName;
            pd.Dispose();

            return strPrinter;
        }

        /// <summary>
        /// Page settings are cached per printer name for 30 seconds, so changes made within that
        /// window are not seen.
        /// </summary>
        static CachedSettings<string, PageSettings> _CachedPageSettings = new CachedSettings<string, PageSettings>(TimeSpan.FromSeconds(30));

        /// <summary>
        /// Returns null instead of throwing when GetDefaultPageSettings fails for any reason.
        /// </summary>
        public static PageSettings TryGetDefaultPageSettings(string printerName)
        {
            PageSettings ps = null;
            try
            {
                ps = GetDefaultPageSettings(printerName);
            }
            catch {  }

            return ps;
        }
        /// <summary>
        /// Get default pagesettings for specified printer.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static PageSettings GetDefaultPageSettings(string printerName)
        {
            PageSettings ps = null;

            //lets check if we have in cache
            if ((ps = _CachedPageSettings.GetValue(printerName)) == null)
            {
                PrinterSettings printerSettings = new PrinterSettings();
                printerSettings.PrinterName = printerName;

                // For an invalid printer name this throws, and nothing is cached.
                if (printerSettings.IsValid)
                {
                    ps = printerSettings.DefaultPageSettings;
                    _CachedPageSettings.AddOrUpdate(printerName, ps);
                }
                else
                {
                    throw new Exception("Printer " + printerName + " is not valid.");
                }
            }

            return ps;
        }

        #endregion

        #region Printer Attributes and Status

        /// <summary>
        /// Get printer attributes for specified printer.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static PrinterAttributes GetPrinterAttributes(string printerName)
        {
            // Hidden is returned when no printer matches the name, so callers cannot tell "not
            // found" from a hidden printer.
            PrinterAttributes prnAttribResult = PrinterAttributes.Hidden;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer");

            var printers = searcher.Get();
            foreach (ManagementObject printer in printers)
            {
                string name = printer.Properties["Name"].Value.ToString();
                // The comparison ignores case.
                if (string.Compare(name, printerName, true) == 0)
                {
                    prnAttribResult = (PrinterAttributes)(uint)printer.Properties["Attributes"].Value;
                    break;

                }
            }

            //lets dispose it.
            printers.Dispose();
            searcher.Dispose();

            return prnAttribResult;
        }

        /// <summary>
        /// Get JobID for file related to specific printer.
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="documentName">Printer document name.</param>
        /// <returns></returns>
        public static int GetPrintJobID(string printerName, string documentName)
        {
            Hashtable jobs = GetPrintJobsCollection(printerName);

            if (jobs.Contains(documentName))
            {
                // Returns the job id stored for documentName. -1 means no job on this printer has
                // that document name.
                return ((int)jobs[documentName]);
            }

            return -1;
        }

        /// <summary>
        /// Get PrintJob Collection.
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static Hashtable GetPrintJobsCollection(string printerName)
        {
            Hashtable collArr = new Hashtable();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name,Document FROM Win32_PrintJob"))
            {
                using (ManagementObjectCollection printQueue = searcher.Get())
                {
                    foreach (ManagementObject oJob in printQueue)
                    {
                        // Win32_PrintJob.Name has the form "printer, id". For example, "Office,12"
                        // gives the printer "Office" and the job id 12.
                        string strName = oJob.Properties["Name"].Value.ToString();
                        string strPrinter = strName.Split(new char[] { ',' })[0];
                        int iJobId = Convert.ToInt32(strName.Split(new char[] { ',' })[1]);

                        string documentName = oJob.Properties["Document"].Value.ToString();

                        // Printer names are compared case-insensitively.
                        if (string.Compare(strPrinter, printerName, true) == 0)
                        {
                            // A later job with the same document name on this printer replaces
                            // the earlier one.
                            collArr[documentName] = iJobId;
                        }
                    }
                }
            }

            return collArr;
        }

        /// <summary>
        /// Get specific print Status.
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="printJobID"></param>
        /// <returns></returns>
        public static PrintJobStatus GetPrintJobStatus(string printerName, int printJobID)
        {
            // Error is returned when no matching job is found, so it cannot be told apart from a
            // job actually reported in error.
            PrintJobStatus statusResult = PrintJobStatus.Error;

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name,StatusMask FROM Win32_PrintJob"))
            {
                using (ManagementObjectCollection printQueue = searcher.Get())
                {
                    foreach (ManagementObject oJob in printQueue)
                    {
                        string strName = oJob.Properties["Name"].Value.ToString();
                        string strPrinter = strName.Split(new char[] { ',' })[0];
                        int iJobId = Convert.ToInt32(strName.Split(new char[] { ',' })[1]);

                        if (string.Compare(strPrinter, printerName, true) == 0)
                        {
                            if (iJobId == printJobID)
                            {
                                // StatusMask is parsed by name or number into PrintJobStatus.
                                statusResult = (PrintJobStatus)Enum.Parse(typeof(PrintJobStatus), oJob.Properties["StatusMask"].Value.ToString());
                                break;
                            }
                        }
                    }
                }
            }

            return statusResult;
        }

        /// <summary>
        /// Pause active print job.
        /// </summary>
        /// <param name="printerName"></param>
        /// <param name="printJobID"></param>
        /// <returns></returns>
        public static bool PausePrintJob(string printerName, int printJobID)
        {
            // The result is false when no job with this printer and id is in the queue. It is true
            // as soon as Pause has been invoked.
            bool operationResult = false;

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PrintJob"))
            {
                using (ManagementObjectCollection printQueue = searcher.Get())
                {
                    foreach (ManagementObject oJob in printQueue)
                    {
                        string strName = oJob.Properties["Name"].Value.ToString();
                        string strPrinter = strName.Split(new char[] { ',' })[0];
                        int iJobId = Convert.ToInt32(strName.Split(new char[] { ',' })[1]);

                        if (string.Compare(strPrinter, printerName, true) == 0)
                        {
                            if (iJobId == printJobID)
                            {
                                oJob.InvokeMethod("Pause", null);
                                operationResult = true;
                                break;
                            }
                        }
                    }
                }
            }

            return operationResult;
        }


        #endregion
    }

}
