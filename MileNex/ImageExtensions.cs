/*
 * Scales and resizes images into new bitmaps and builds icons from them; ToIcon goes through the
 * centering Scale overload, so the icon gets transparent padding around the scaled image.
 */
using System;
using System.Security;

namespace MileNex {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;

    public static class ImageExtensions {
        public static Bitmap Scale(this Image img, Size maxSize) {
            return img.Scale(maxSize, false, Color.Empty);
        }

        public static Bitmap Scale(this Image img, Size maxSize, bool center, Color bckClr, bool fillSpace = false) {
            float ratio = 0;
            Size newSize = img.Size.ScaleTo(maxSize, fillSpace, out ratio);

            // Without centering, the canvas shrinks to the scaled size, so the offset below
            // becomes zero and the image fills the bitmap.
            if (!center)
                maxSize = newSize;

            // Make a bitmap of the appropriate size and put it on the canvas
            Bitmap i = new Bitmap(maxSize.Width, maxSize.Height, PixelFormat.Format32bppArgb);
            i.SetResolution(img.HorizontalResolution, img.VerticalResolution);
            // Centers the scaled image on the canvas: a 100x50 result on a 100x100 canvas is drawn
            // at (0,25).
            Point pctr = new Point((maxSize.Width - newSize.Width)/2, (maxSize.Height - newSize.Height)/2);

            // Copy whole bitmap to the new one proportionally re-sized
            using (Graphics g = Graphics.FromImage(i)) {
                g.Clear(bckClr);
                g.DrawImage(img, new Rectangle(pctr, newSize));
            }

            return i;
        }

        public static Bitmap Resize(this Image img, Size size) {
            return new Bitmap(img, size);
        }

        public static Image ResizeImage(this Image imgToResize, Size size) {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercentW = ((float) size.Width/(float) sourceWidth);
            float nPercentH = ((float) size.Height/(float) sourceHeight);

            float nPercent;
            // The smaller ratio wins so both sides fit: 400x200 into 100x100 gives ratios 0.25 and
            // 0.5, so 0.25 and a 100x50 result, with fractions truncated by the int casts.
            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            int destWidth = (int) (sourceWidth*nPercent);
            int destHeight = (int) (sourceHeight*nPercent);

            Bitmap b = new Bitmap(destWidth, destHeight);
            using (Graphics g = Graphics.FromImage(b)) {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
                g.Dispose();
            }

            return b;
        }

        public static Image GetThumbnail(this Image img, int width, int height) {
            return img.GetThumbnailImage(width, height, null, IntPtr.Zero);
        }

        public static Icon ToIcon(this Image img, IconSize size) {
            // The enum value is cast to an int and used as both width and height.
            return img.ToIcon(new Size((int) size, (int) size));
        }

        public static Icon ToIcon(this Image img, Size size) {
            // GetHicon makes an icon handle from the centered bitmap, which Icon.FromHandle wraps.
            return Icon.FromHandle(img.Scale(size, true, Color.Transparent).GetHicon());
        }
    }
}
