// Stand-in for O2S.Components.PDFRender4NET.PDFFile (a commercial Windows DLL that cannot be had here).
// Only the members PdfFilePrinter calls; the pages are rendered by Docnet.Core (PDFium).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace O2S.Components.PDFRender4NET
{
    public class PDFFile : IDisposable
    {
        /// <summary>Pages are rendered at 200 dpi (PDF units are 1/72 inch).</summary>
        private const double RenderScale = 200.0 / 72.0;

        private IDocReader _Reader;

        private PDFFile(IDocReader reader)
        {
            _Reader = reader;
        }

        public static PDFFile Open(string fileName)
        {
            return new PDFFile(DocLib.Instance.GetDocReader(fileName, new PageDimensions(RenderScale)));
        }

        /// <summary>The licence key of the original library; the stand-in needs none.</summary>
        public string SerialNumber { get; set; }

        public int PageCount
        {
            get { return _Reader.GetPageCount(); }
        }

        /// <summary>
        /// Draws the zero-based page on a white background at the graphics' origin, in its real size,
        /// made smaller (keeping its aspect ratio) where the visible area of the graphics is known and
        /// too small for it.
        /// </summary>
        public void RenderPage(int page, Graphics g)
        {
            using (IPageReader pr = _Reader.GetPageReader(page))
            {
                int width = pr.GetPageWidth(), height = pr.GetPageHeight();
                byte[] bgra = pr.GetImage();

                using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    for (int y = 0; y < height; y++)
                    {
                        Marshal.Copy(bgra, y * width * 4, data.Scan0 + y * data.Stride, width * 4);
                    }
                    bmp.UnlockBits(data);

                    GraphicsState state = g.Save();
                    try
                    {
                        g.PageUnit = GraphicsUnit.Inch;
                        float dpi = (float)(RenderScale * 72.0);
                        RectangleF area = g.VisibleClipBounds;
                        float scale = 1f;
                        if (area.Width > 0 && area.Height > 0)
                        {
                            scale = Math.Min(1f, Math.Min(area.Width * dpi / width, area.Height * dpi / height));
                        }
                        RectangleF dest = new RectangleF(0, 0, width / dpi * scale, height / dpi * scale);
                        // PDFium leaves the background transparent.
                        g.FillRectangle(Brushes.White, dest);
                        g.DrawImage(bmp, dest);
                    }
                    finally
                    {
                        g.Restore(state);
                    }
                }
            }
        }

        public void Dispose()
        {
            if (_Reader != null)
            {
                _Reader.Dispose();
                _Reader = null;
            }
        }
    }
}
