/*
 * Copies a file's bytes to a printer with no conversion. On Unix it hands the file to
 * ExternalFilePrinters.PrintWithLp; otherwise it drives the Windows spooler in the order
 * OpenPrinter, StartDocPrinter, StartPagePrinter, WritePrinter, EndPagePrinter, EndDocPrinter,
 * ClosePrinter. Nested finally blocks make sure each started document is ended and each opened
 * handle is closed, even when a step throws.
 */
namespace JallaVo.Logic
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sends files that already hold printer data (.prn, .hpgl) unchanged to the printer: through
    /// the spooler as a RAW job on Windows, through CUPS (lp -o raw) elsewhere.
    /// </summary>
    public class RawDataFilePrinter : BaseFilePrinters
    {
        /// <summary>
        /// Sequential layout keeps the fields in the order of the Win32 DOC_INFO_1 structure;
        /// pOutputFile is left null, so the job goes to the printer rather than to a file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class DOC_INFO_1
        {
            public string pDocName;
            public string pOutputFile;
            public string pDatatype;
        }

        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int StartDocPrinter(IntPtr hPrinter, int level, [In, MarshalAs(UnmanagedType.LPStruct)] DOC_INFO_1 di);

        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        public RawDataFilePrinter()
            : base(".prn", ".hpgl")
        { }

        public override void PrintTo(string printer, string fileName)
        {
            if (string.IsNullOrWhiteSpace(printer)
                || !File.Exists(fileName))
            {
                return;
            }

            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                ExternalFilePrinters.PrintWithLp(printer, fileName, true);
                return;
            }

            // The whole file is read into memory and sent in a single WritePrinter call.
            byte[] data = File.ReadAllBytes(fileName);
            PrinterSettingsEx.PRINTER_DEFAULTS pd = new PrinterSettingsEx.PRINTER_DEFAULTS();
            IntPtr hPrinter;
            if (!PrinterSettingsEx.OpenPrinter(printer, out hPrinter, ref pd))
            {
                throw new Win32Exception();
            }
            try
            {
                // StartDocPrinter returns the job id, or 0 on failure; the RAW datatype tells the
                // spooler to pass the bytes on untouched.
                if (StartDocPrinter(hPrinter, 1, new DOC_INFO_1 { pDocName = Path.GetFileName(fileName), pDatatype = "RAW" }) == 0)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                try
                {
                    int written;
                    // A write that takes fewer bytes than it was given counts as a failure, just
                    // like a false return from any of the three calls.
                    if (!StartPagePrinter(hPrinter)
                        || !WritePrinter(hPrinter, data, data.Length, out written) || written != data.Length
                        || !EndPagePrinter(hPrinter))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                }
                finally
                {
                    EndDocPrinter(hPrinter);
                }
            }
            finally
            {
                PrinterSettingsEx.ClosePrinter(hPrinter);
            }
        }
    }
}
