// Stand-in for SHDocVw (Microsoft Internet Controls, COM): a plain browser that loads a local HTML file
// and prints its text on the default printer. Only the members IEHTMLPrinter uses.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace SHDocVw
{
    public enum OLECMDID
    {
        OLECMDID_PRINT = 6,
    }

    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_DODEFAULT = 0,
        OLECMDEXECOPT_PROMPTUSER = 1,
        OLECMDEXECOPT_DONTPROMPTUSER = 2,
    }

    public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object pDisp, ref object URL);

    public delegate void DWebBrowserEvents2_PrintTemplateTeardownEventHandler(object pDisp);

    /// <summary>The loaded page, read by IEHTMLPrinter through dynamic (readyState, Title).</summary>
    public class HTMLDocument
    {
        public string readyState { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public class InternetExplorer
    {
        [DllImport("libcups")]
        private static extern IntPtr cupsGetDefault();

        private HTMLDocument _Document;

        public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;
        public event DWebBrowserEvents2_PrintTemplateTeardownEventHandler PrintTemplateTeardown;

        public bool Visible { get; set; }
        public bool Silent { get; set; }

        public object Document
        {
            get { return _Document; }
        }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            string path = URL.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(URL).LocalPath : URL;
            string html = File.ReadAllText(path);
            string text = Regex.Replace(html, @"<(head|script|style)[^>]*>.*?</\1>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>|</tr>|</h\d>|</li>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));

            _Document = new HTMLDocument { readyState = "complete", Title = Path.GetFileName(path), Text = text };

            object url = URL;
            if (NavigateComplete2 != null) NavigateComplete2(this, ref url);
        }

        /// <summary>Only OLECMDID_PRINT is known: the page text goes to the default printer without a dialog.</summary>
        public void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
        {
            if (cmdID == OLECMDID.OLECMDID_PRINT && _Document != null)
            {
                string[] lines = _Document.Text.Replace("\r", string.Empty).Split('\n');
                int next = 0;
                // Without NoClip, Mono's printer graphics draw no text in a layout rectangle.
                StringFormat NoClip = new StringFormat(StringFormatFlags.NoClip);
                using (Font font = new Font("Arial", 10))
                using (PrintDocument doc = new PrintDocument())
                {
                    doc.PrintController = new StandardPrintController();
                    // The default printer as it is now (Mono's PrintDocument keeps the one it found first).
                    doc.PrinterSettings.PrinterName = Marshal.PtrToStringAnsi(cupsGetDefault());
                    doc.DocumentName = _Document.Title;
                    doc.PrintPage += (s, e) =>
                    {
                        // Drawn in points (the margins are in hundredths of an inch): Mono places text right only in points.
                        e.Graphics.PageUnit = GraphicsUnit.Point;
                        RectangleF m = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
                        float y = m.Top;
                        while (next < lines.Length)
                        {
                            SizeF size = e.Graphics.MeasureString(lines[next], font, (int)m.Width);
                            if (y + size.Height > m.Bottom && y > m.Top) break;
                            e.Graphics.DrawString(lines[next], font, Brushes.Black, new RectangleF(m.Left, y, m.Width, size.Height), NoClip);
                            y += size.Height;
                            next++;
                        }
                        e.HasMorePages = next < lines.Length;
                    };
                    doc.Print();
                }
                if (PrintTemplateTeardown != null) PrintTemplateTeardown(this);
            }
        }

        public void Quit()
        {
            _Document = null;
        }
    }
}
