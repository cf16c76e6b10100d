/*
 * Prints each page frame of a TIFF file on its own sheet. BeginPrint loads the image and counts
 * its frames. Each PrintPage call selects the current frame, fits its size to the page bounds with
 * ScaleTo, draws it, and moves to the next frame. EndPrint disposes the image, and the finalizer
 * disposes it if it is still held.
 */
namespace JallaVo.Logic
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;

    public class TiffFilePrinter : BaseFilePrinters
    {
        #region Fields (4)

        private int _CurrentFrame;
        private string _TiffFile;
        private Image _TiffData;
        private int _TotalFrames;

        #endregion Fields

        #region Constructors (1)

        public TiffFilePrinter()
            : base(".tiff", ".tif")
        { }

        #endregion Constructors

        #region Destructors (1)

        ~TiffFilePrinter()
        {
            // This releases the image if EndPrint never ran.
            _TiffData?.Dispose();
        }

        #endregion Destructors

        #region Methods (5)

        // Public Methods (1) 

        public override void PrintTo(string printer, string fileName)
        {
            if (string.IsNullOrWhiteSpace(printer)
                || !File.Exists(fileName))
            {
                return;
            }

            // BeginPrint reads the path from this field.
            _TiffFile = fileName;

            using (PrintDocument doc = new PrintDocument())
            {
                doc.PrintController = new StandardPrintController();
                doc.PrinterSettings.PrinterName = printer;
                doc.DocumentName = Path.GetFileName(fileName);

                // Print raises BeginPrint once, then PrintPage for each page, then EndPrint once.
                doc.BeginPrint += doc_BeginPrint;
                doc.PrintPage += doc_PrintPage;
                doc.EndPrint += doc_EndPrint;

                doc.Print();
            }
        }
        // Private Methods (4) 

        private void doc_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                // If loading throws, the failure is swallowed and _TiffData stays null. PrintPage
                // then draws nothing, and since HasMorePages stays false the job ends after one
                // blank page.
                _TiffData = Image.FromFile(_TiffFile);
                _TotalFrames = _TiffData.GetFrameCount(FrameDimension.Page);
                // The frame counter restarts for each print job.
                _CurrentFrame = 0;
            }
            catch
            { }
        }

        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (_TiffData != null)
            {
                // Once a frame is active, Size, Width and Height refer to that frame.
                _TiffData.SelectActiveFrame(FrameDimension.Page, _CurrentFrame);

                Rectangle newDim = new Rectangle();
                newDim.Location = e.PageBounds.Location;
                newDim.Size = _TiffData.Size.ScaleTo(e.PageBounds.Size);


                e.Graphics.DrawImage(_TiffData, newDim, 0, 0, _TiffData.Width, _TiffData.Height, GraphicsUnit.Pixel);

                _CurrentFrame++;
                // With four frames, after frame index 3 the counter reaches 4 and printing stops.
                e.HasMorePages = _CurrentFrame < _TotalFrames;
            }
        }

        private void doc_EndPrint(object sender, PrintEventArgs e)
        {
            // Disposing releases the file, and clearing the field leaves nothing for the finalizer
            // to dispose.
            _TiffData?.Dispose();
            _TiffData = null;
        }

        #endregion Methods
    }
}
