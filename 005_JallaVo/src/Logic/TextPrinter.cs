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
            int lineNr = 0;
            float textHeight = 0;
            float x = e.MarginBounds.Left, y = e.MarginBounds.Top;
            int linesPerPage = (int)(e.MarginBounds.Height / TextFont.GetHeight(e.Graphics));

            // As in the registration printout, the limit is the margin height, not the bottom, and
            // a line that does not fit is skipped, not carried over.
            while (y < e.MarginBounds.Height && m_Lines.Length > m_CurLine)
            {
                string stringToPrint = m_Lines[m_CurLine];
                SizeF stringSize = e.Graphics.MeasureString(stringToPrint, TextFont, e.MarginBounds.Width, StringFormat.GenericDefault);

                float rowTextHeight = y + stringSize.Height;
                if (rowTextHeight < e.MarginBounds.Height)
                {
                    e.Graphics.DrawString(m_Lines[m_CurLine], TextFont, Brushes.Black, new RectangleF(x, y, stringSize.Width, stringSize.Height), StringFormat.GenericDefault);
                }
                y += textHeight = stringSize.Height;
                lineNr += 1;
                m_CurLine += 1;
            }

            e.HasMorePages = m_Lines.Length > m_CurLine ? true : false;
        }

        #endregion Methods 
    }
}
