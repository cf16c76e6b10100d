/*
 * Prints a PNG, JPEG or GIF image onto one page of a named printer. PrintTo stores the path and
 * starts a PrintDocument. Its page handler loads the image, fits its size to the page bounds with
 * ScaleTo, and draws it at the page's top-left corner.
 */
namespace JallaVo.Logic
{
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;

    public class ImageFilePrinter : BaseFilePrinters
    {
        #region Fields (1)

        private string _ImageFile;

        #endregion Fields

        #region Constructors (1)

        public ImageFilePrinter()
            : base(".png", ".jpg", ".jpeg", ".gif")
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

            // The page handler reads the path from this field.
            _ImageFile = fileName;

            using (PrintDocument doc = new PrintDocument())
            {
                doc.PrintController = new StandardPrintController();
                doc.PrinterSettings.PrinterName = printer;
                doc.DocumentName = Path.GetFileName(fileName);

                doc.PrintPage += doc_PrintPage;

                doc.Print();
            }
        }

        // Private Methods (2) 

        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The image is loaded inside the handler and disposed after drawing, so the file is
            // not held open once the page is done.
            using (Image image = Image.FromFile(_ImageFile))
            {
                Rectangle newDim = new Rectangle();
                newDim.Location = e.PageBounds.Location;
                newDim.Size = image.Size.ScaleTo(e.PageBounds.Size);

                e.Graphics.DrawImage(image, newDim, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            }

            // The image always prints as one page.
            e.HasMorePages = false;
        }

        #endregion Methods
    }
}
