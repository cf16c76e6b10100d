using System;
using System.Drawing;
using System.Drawing.Printing;

namespace JallaVo.Logic
{
    /// <summary>
    /// Prints plain text to a named printer without a dialog. The page state is kept in fields, so
    /// each instance should run one job at a time.
    /// </summary>
    public class TextPrinter
    {
        private static Font DefaultPrintFont = new Font("Arial", 10);

        /// <summary>
        /// The lines are drawn in rectangles measured to fit them, so they need no clipping; and
        /// with clipping, Mono's printer graphics draw nothing outside the page's top-left corner.
        /// </summary>
        internal static readonly StringFormat DrawFormat = new StringFormat(StringFormat.GenericDefault) { FormatFlags = StringFormatFlags.NoClip };

        /// <summary>
        /// Switches the page to points and returns the margin bounds (hundredths of an inch) in
        /// points: Mono measures and places text in points whatever the page unit.
        /// </summary>
        internal static RectangleF UsePoints(PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Point;
            Rectangle m = e.MarginBounds;
            return new RectangleF(m.X * 0.72f, m.Y * 0.72f, m.Width * 0.72f, m.Height * 0.72f);
        }

        #region Fields (2) 

        private int m_CurLine = 0;
        private string[] m_Lines;

        #endregion Fields 

        #region Constructors (1) 

        public TextPrinter(string printerName)
        {
            TextFont = DefaultPrintFont;
            PrinterName = printerName;
        }

        #endregion Constructors 

        #region Properties (2) 

        public Font TextFont
        {
            get;
            set;
        }

        public string PrinterName
        {
            get;
            set;
        }

        #endregion Properties 

        #region Methods (3) 

        // Public Methods (2) 

        public void Print(string content, string title)
        {
            if (content == null)
            {
                return;
            }

            // Lines split on "\r\n" keep a trailing '\r'.
            Print(content.Split('\n'), title);
        }

        public void Print(string[] content, string title)
        {
            if (content == null)
            {
                return;
            }

            m_Lines = content;
            m_CurLine = 0;

            using (PrintDocument doc = new PrintDocument())
            {
                // StandardPrintController hides the page progress window.
                doc.PrintController = new StandardPrintController();
                doc.PrinterSettings.PrinterName = PrinterName;
                doc.DocumentName = title;

                doc.PrintPage += new PrintPageEventHandler(Doc_PrintPage);
                doc.Print();
            }
        }

        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            RectangleF bounds = UsePoints(e);
            float x = bounds.Left, y = bounds.Top;

            // A line that does not fit above the bottom margin is carried over to the next page
            // (a line taller than a whole page is drawn anyway, so printing always goes on).
            while (m_Lines.Length > m_CurLine)
            {
                string stringToPrint = m_Lines[m_CurLine];
                SizeF stringSize = e.Graphics.MeasureString(stringToPrint, TextFont, (int)bounds.Width, StringFormat.GenericDefault);

                if (y + stringSize.Height > bounds.Bottom && y > bounds.Top)
                {
                    break;
                }
                e.Graphics.DrawString(m_Lines[m_CurLine], TextFont, Brushes.Black, new RectangleF(x, y, stringSize.Width, stringSize.Height), DrawFormat);
                y += stringSize.Height;
                m_CurLine += 1;
            }

            e.HasMorePages = m_Lines.Length > m_CurLine;
        }

        #endregion Methods 
    }
}
