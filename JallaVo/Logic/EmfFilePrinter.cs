/*
 * Prints an EMF or WMF file onto one page of a named printer. PrintTo stores the path and starts a
 * PrintDocument. Its PrintPage handler reloads the metafile and fits its size to the page bounds
 * with ScaleTo. It then plays the metafile onto a white bitmap of that size and draws the bitmap
 * onto the page.
 */
namespace JallaVo.Logic
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;

    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Static members don't need to call 'IDisposable'")]
    public class EmfFilePrinter : BaseFilePrinters
    {
        #region Fields (1)

        private string _EmfFile;

        #endregion Fields

        #region Constructors (1)

        public EmfFilePrinter()
            : base(".emf", ".wmf")
        { }

        #endregion Constructors

        #region Methods (3)

        // Public Methods (1) 

        public override void PrintTo(string printer, string fileName)
        {
            // A blank printer name or a missing file returns silently and prints nothing.
            if (string.IsNullOrWhiteSpace(printer)
                || !File.Exists(fileName))
            {
                return;
            }

            // The page handler reads the path from this field, so it must be set before Print
            // runs.
            _EmfFile = fileName;

            using (PrintDocument doc = new PrintDocument())
            {
                // StandardPrintController sends the job straight to the printer without a progress
                // dialog.
                doc.PrintController = new StandardPrintController();
                doc.PrinterSettings.PrinterName = printer;
                doc.DocumentName = Path.GetFileName(fileName);

                doc.PrintPage += Doc_PrintPage;

                doc.Print();
            }
        }

        // Private Methods (2) 

        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Metafile emf = (Metafile)Image.FromFile(_EmfFile))
            {
                Rectangle newDim = new Rectangle();
                newDim.Location = e.PageBounds.Location;
                // The drawn area starts at the page's top-left corner, and ScaleTo sets its size
                // from the page size.
                newDim.Size = emf.Size.ScaleTo(e.PageBounds.Size);

                // Played onto a bitmap of the drawn size first: Mono can't play a metafile onto
                // printer graphics.
                using (Bitmap bmp = new Bitmap(newDim.Width, newDim.Height))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // Areas that the metafile leaves transparent print as white.
                        g.Clear(Color.White);
                        g.DrawImage(emf, 0, 0, bmp.Width, bmp.Height);
                    }
                    e.Graphics.DrawImage(bmp, newDim, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
                }
            }

            // A metafile always prints as exactly one page.
            e.HasMorePages = false;
        }

        #endregion Methods
    }
}
