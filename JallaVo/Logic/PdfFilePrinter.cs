/*
 * Prints a PDF file one page per sheet using PDFRender4NET. PrintTo resets the page counter and
 * stores the path. The page handler opens the file on the first page, renders the current page,
 * and moves on, asking for more pages until PageCount is reached. The finally block disposes the
 * opened file whether printing finishes or throws.
 */
namespace JallaVo.Logic
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Printing;
    using System.IO;
    using O2S.Components.PDFRender4NET;

    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Static members don't need to call 'IDisposable'")]
    public class PdfFilePrinter : BaseFilePrinters
    {
        #region Fields (3)

        private int _CurrentPage;
        private PDFFile _PdfFile;
        private string _PdfFileLoc;

        #endregion Fields

        #region Constructors (1)

        public PdfFilePrinter()
            : base(".pdf")
        { }

        #endregion Constructors

        #region Methods (4)

        // Public Methods (1) 

        public override void PrintTo(string printer, string fileName)
        {
            if (string.IsNullOrWhiteSpace(printer)
                || !File.Exists(fileName))
            {
                return;
            }

            try
            {
                // The counter is reset so that each print job starts at the first page.
                _CurrentPage = 0;
                _PdfFileLoc = fileName;

                using (PrintDocument doc = new PrintDocument())
                {
                    doc.PrintController = new StandardPrintController();
                    doc.PrinterSettings.PrinterName = printer;
                    doc.DocumentName = Path.GetFileName(fileName);

                    doc.PrintPage += Doc_PrintPage;

                    doc.Print();
                }
            }
            finally
            {
                // The file is still null if Print never raised a page.
                if (_PdfFile != null)
                {
                    _PdfFile.Dispose();
                    _PdfFile = null;
                }
            }
        }

        // Private Methods (3) 

        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // GetPDFFile opens the file on the first call, which sets _PdfFile before the next
            // line reads PageCount.
            GetPDFFile().RenderPage(_CurrentPage, e.Graphics);

            _CurrentPage++;
            // For a three-page file, after page index 2 the counter reaches 3 and printing stops.
            e.HasMorePages = _CurrentPage < _PdfFile.PageCount;
        }

        private PDFFile GetPDFFile()
        {
            if (_PdfFile == null)
            {
                _PdfFile = PDFFile.Open(_PdfFileLoc);
                _PdfFile.SerialNumber = "YOUR-PDFRENDER4NET-SERIAL-NUMBER";
            }

            return _PdfFile;
        }

        #endregion Methods
    }
}
