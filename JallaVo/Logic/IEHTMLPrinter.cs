/*
 * Prints an HTML file on a chosen printer by driving an Internet Explorer automation object.
 * PrintTo checks that IE version 6 or later is present, then StartSending starts IE. It saves the
 * user's IE page header, footer and Windows default printer, and puts this printer's values in
 * their place. PrintHTMLPage navigates to the file, pumps Windows messages until the navigation
 * and print flags are set, and then waits about one second. EndSending always runs afterwards: it
 * closes IE and restores the saved settings. Registry and printer errors in these steps are
 * swallowed.
 */
using System;
using System.IO;
using System.Diagnostics;
using SHDocVw;
using Microsoft.Win32;

namespace JallaVo.Logic {
    public partial class IEHTMLPrinter : BaseFilePrinters, IDisposable {
        /// <summary>
        /// Per-user registry key that holds IE's page header and footer strings. StartSending
        /// overwrites them and EndSending restores them.
        /// </summary>
        private const string PageSettingsRegKey = @"Software\Microsoft\Internet Explorer\PageSetup";
        #region Variables
        /// <summary>
        /// Automation object created by StartIE. KillIE quits it, releases it and nulls it.
        /// </summary>
        private InternetExplorer m_IE;
        /// <summary>
        /// Document object read through dynamic for readyState and Title. PrintHTMLPage polls it
        /// until loading ends.
        /// </summary>
        private object _HtmlDoc2;
        /// <summary>
        /// Re-read in StartSending just before the default printer is switched, so EndSending
        /// restores the printer that was default at print time.
        /// </summary>
        private string m_WinDefaultPrinter = PrinterSettingsEx.GetDefaultPrinter();
        /// <summary>
        /// The user's own footer and header, saved by StartSending. EndSending writes them back.
        /// </summary>
        private string m_UserIEFooter;
        private string m_UserIEHeader;
        /// <summary>
        /// Header and footer to print with. The constructor turns null into an empty string.
        /// </summary>
        private string m_TempFooterValue;
        private string m_TempHeaderValue;
        /// <summary>
        /// Flags set by the NavigateComplete2 and PrintTemplateTeardown handlers. PrintHTMLPage
        /// clears each flag and then spins until the handler sets it.
        /// </summary>
        private bool m_navigationComplete = false;
        private bool m_Printed = false;
        /// <summary>
        /// Missing.Value passed by ref for the optional COM arguments of Navigate and ExecWB.
        /// </summary>
        private object noValue = System.Reflection.Missing.Value;
        #endregion

        #region Properties
        public static bool IE6IsInstalled { get;private set; }
        #endregion

        #region Actions
        /// <summary>
        /// Runs once per type, so the registry check happens once per process.
        /// </summary>
        static IEHTMLPrinter() {
            IE6IsInstalled = TestIfIE6Installed();
        }
        /// <summary>
        /// Reads the default value of IEXPLORE.EXE's App Paths key, which is the executable's path.
        /// The result is true only if that file exists and its file major version is 6 or more. A
        /// missing key, missing file or any exception gives false.
        /// </summary>
        private static bool TestIfIE6Installed() {
            bool rv = false;
            string skey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE";
            try {
                using (RegistryKey rkey = Registry.LocalMachine.OpenSubKey(skey)) {
                    if (rkey != null) {
                        string scomp = rkey.GetValue("", true).ToString();
                        if (new FileInfo(scomp).Exists) {
                            rv = FileVersionInfo.GetVersionInfo(scomp).FileMajorPart >= 6;
                        }
                        rkey.Close();
                    }
                }
            } catch { }
            return rv;
        }
        public IEHTMLPrinter()
            : this(null, null) {
        }
        public IEHTMLPrinter(string header, string footer)
            : base(new string[] { ".html" }) {
            // A null header or footer becomes an empty string, so StartSending writes "" and IE
            // prints no header or footer.
            this.m_TempHeaderValue = header ?? string.Empty;
            this.m_TempFooterValue = footer ?? string.Empty;

        }

        private void StartSending(string printer) {
            this.StartIE();
            try {
                // Each old value is read before its new value is written, so EndSending has the
                // user's value to put back.
                using (RegistryKey rkey = Registry.CurrentUser.OpenSubKey(PageSettingsRegKey, true)) {
                    if (rkey != null) {
                        this.m_UserIEFooter = (string)rkey.GetValue("footer", string.Empty);
                        rkey.SetValue("footer", this.m_TempFooterValue);
                        this.m_UserIEHeader = (string)rkey.GetValue("header", string.Empty);
                        rkey.SetValue("header", this.m_TempHeaderValue);

                        rkey.Close();
                    }
                }
                this.m_WinDefaultPrinter = PrinterSettingsEx.GetDefaultPrinter();
                PrinterSettingsEx.SetDefaultPrinter(printer);
            } catch { }
        }

        /// <summary>
        /// The result is false only when IE6IsInstalled is false. In that case err receives the
        /// localized message, and PrintTo throws it.
        /// </summary>
        public bool CanSendDocument(ref string err) {
            bool rv = true;
            if (rv & !IE6IsInstalled) {
                err = ResLocator.GetResStr("RES_ERR_NoIEInstalled");
                rv = false;
            }
            return rv;
        }

        private void EndSending() {
            this.KillIE();

            try {
                using (RegistryKey rkey = Registry.CurrentUser.OpenSubKey(PageSettingsRegKey, true)) {
                    if (rkey != null) {
                        var comp = rkey.GetValue("footer");
                        // The user's footer is restored only if the key still holds the value
                        // written by StartSending. A change made elsewhere in the meantime is
                        // kept.
                        if (comp != null && comp.Equals(this.m_TempFooterValue)) {
                            rkey.SetValue("footer", this.m_UserIEFooter);
                        }
                        comp = rkey.GetValue("header");

                        if (comp != null && comp.Equals(this.m_TempHeaderValue)) {
                            rkey.SetValue("header", this.m_UserIEHeader);
                        }

                        rkey.Close();
                    }
                }
                PrinterSettingsEx.SetDefaultPrinter(this.m_WinDefaultPrinter);
            } catch { }
        }

        private void PrintHTMLPage(string htmlFile) {
            // The flag is cleared before Navigate so that a completion left from an earlier page
            // cannot end the wait at once.
            m_navigationComplete = false;
            m_IE.Navigate(htmlFile,ref noValue, ref noValue, ref noValue, ref noValue);

            #region wait until IE load document
            // DoEvents pumps Windows messages, so the COM event handlers can run on this thread
            // and set the flag.
            while (!m_navigationComplete) {
                System.Windows.Forms.Application.DoEvents();
            }
            while (((dynamic)_HtmlDoc2).readyState == "loading") {
                System.Windows.Forms.Application.DoEvents();
            }
            #endregion

            #region Go to printing
            m_Printed = false;
            ((dynamic)_HtmlDoc2).Title = Path.GetFileName(htmlFile);
            // Prints without a dialog. The wait below ends when IE raises PrintTemplateTeardown.
            m_IE.ExecWB(OLECMDID.OLECMDID_PRINT, OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,ref noValue, ref noValue);
            while (!m_Printed) {
                System.Windows.Forms.Application.DoEvents();
            }
            #endregion

            #region Wait 1 second after printing
            long now = DateTime.Now.Ticks;
            // Integer division keeps the loop running until at least one whole second has passed.
            // For example, 9,999,999 ticks divided by 10,000,000 is 0, so the loop goes on.
            while ((DateTime.Now.Ticks - now) / TimeSpan.TicksPerSecond <= 0) {
                System.Windows.Forms.Application.DoEvents();
            }
            #endregion
        }

        /// <summary>
        /// Exceptions from Quit or release are ignored, and m_IE is nulled either way. Calling it
        /// twice is harmless.
        /// </summary>
        private void KillIE() {
            try {
                if (this.m_IE != null) {
                    this.m_IE.Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_IE);
                }

            } catch { }
            this.m_IE = null;
        }
        private void m_IE_NavigateComplete2(object pDisp, ref object URL) {
            m_navigationComplete = true;
        }
        private void m_IE_PrintTemplateTeardown(object pDisp) {
            m_Printed = true;
        }
        public void Dispose() {
            KillIE();
        }
        /// <summary>
        /// EndSending sits in finally, so the registry and default printer are restored even when
        /// navigation or printing throws.
        /// </summary>
        public override void PrintTo(string printer, string fileName) {
            string err = null;
            if (!CanSendDocument(ref err)) {
                throw new Exception(err);
            }
            try {
                StartSending(printer);
                PrintHTMLPage(fileName);
            } finally {
                EndSending();
            }
        }
        #endregion
    }
}
