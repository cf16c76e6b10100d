using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace MileNex.Imaging
{
    public class ImageFunctions
    {
        /// <summary>
        /// Creates a new gray scale color matrix, which may be applied to
        /// an image by using <code>CloneBitmap</code>
        /// </summary>
        /// <returns></returns>
        public static ColorMatrix CreateGrayScaleMatrix()
        {
            // Each output channel is the average of R, G and B, e.g. (90, 150, 240) becomes 160
            // for all three. The rest of the matrix stays identity, so alpha is kept.
            return new ColorMatrix()
             {
                 Matrix00 = 1f / 3f,
                 Matrix01 = 1f / 3f,
                 Matrix02 = 1f / 3f,

                 Matrix10 = 1f / 3f,
                 Matrix11 = 1f / 3f,
                 Matrix12 = 1f / 3f,

                 Matrix20 = 1f / 3f,
                 Matrix21 = 1f / 3f,
                 Matrix22 = 1f / 3f
             };
        }

        /// <summary>
        /// Creates a new black white gray scale color matrix, which may be applied to
        /// an image by using <code>CloneBitmap</code>
        /// </summary>
        /// <returns></returns>
        public static ColorMatrix CreateBlackWhiteMatrix()
        {
            // Each output channel is half the sum of R, G and B, clamped to 255. For example,
            // (100, 100, 100) becomes 150 and (200, 200, 200) becomes 255. Alpha is passed
            // through.
            return new ColorMatrix(new float[][]
            {								 
                        new float[] {.5f, .5f, .5f, .0f, .0f},
                        new float[] {.5f, .5f, .5f, .0f, .0f},
                        new float[] {.5f, .5f, .5f, .0f, .0f},				   
                        new float[] {0f, 0f, 0f, 1f, 0f, 0f},
                        new float[] {0f, 0f, 0f, 0f, 1f, 0f},				   
                        new float[] {0f, 0f, 0f, 0f, 0f, 1f}
            });
        }

        /// <summary>
        /// Creates a clone copy of the given bitmap, with the given color matrix and optional pixel format (null = use he same pixel format as the source <code>bmp</code>)
        /// </summary>
        /// <param name="bmp">The source <code>Bitmap</code></param>
        /// <param name="cm">Color matrix - such as those created by <code>createBlackWhiteMatrix</code> and <code>createGrayScaleMatrix</code></param>
        /// <param name="format">The target pixel format, or null to user the same format of the source <code>bmp</code></param>
        /// <param name="disposeOriginal">If the original <code>bmp</code> should be disposed</param>
        /// <returns>The converted <code>Bitmap</code></returns>
        public static Bitmap CloneBitmap(Bitmap bmp, ColorMatrix cm, PixelFormat? format, bool disposeOriginal)
        {
            // Any failure returns null. The source is disposed whenever disposeOriginal is true,
            // even if the copy failed.
            Bitmap ret = null;
            Graphics g = null;
            try
            {
                ImageAttributes attributes = new ImageAttributes();
                if (cm != null)
                    attributes.SetColorMatrix(cm);

                // A null format keeps the source's pixel format. For indexed formats,
                // Graphics.FromImage throws, so the result is null.
                ret = new Bitmap(bmp.Width, bmp.Height, format ?? bmp.PixelFormat);
                g = Graphics.FromImage(ret);
                // Source and target rectangles match in pixel units, so the size is kept and
                // resolution does not scale the drawing.
                g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height),
                    0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attributes);
            }
            catch
            {
                if (ret != null) ret.Dispose();
                ret = null;
            }
            finally
            {
                if (g != null) g.Dispose();
                if (disposeOriginal) bmp.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// returns true if an image object is disposed, false otherwise
        /// </summary>
        /// <param name="img">The image object to check</param>
        /// <returns>true if disposed, false otherwise</returns>
        public static bool ImageDisposed(System.Drawing.Image img)
        {
            // A null image counts as disposed. Reading a property of a disposed image throws, and
            // that is what this probe relies on.
            if (img == null)
                return true;

            try
            {
                float vRes = img.VerticalResolution;
                return false;
            }
            catch
            {
                //if we can't access image it is disposed or not a legal image
                return true;
            }
        }

        /// <summary>
        /// Converts the bitmap to a byte array, using the raw format of the bitmap, or PNG for a bitmap
        /// built in memory, whose raw format has no encoder
        /// </summary>
        /// <param name="img">The <code>Bitmap</code> to convert</param>
        /// <returns>The resulting <code>Byte[]</code></returns>
        public static Byte[] Bitmap2ByteArray(Bitmap img)
        {
            // A null bitmap leaves the format null, and the overload below then returns null
            // before using it.
            ImageFormat format = null;
            if (img != null)
                format = img.RawFormat.Equals(ImageFormat.MemoryBmp) ? ImageFormat.Png : img.RawFormat;
            return Bitmap2ByteArray(img, format);
        }

        /// <summary>
        /// Converts a bitmap to a byte array - this kind of byte array may be converted back to a <code>Bitmap</code> by 
        /// using <code>byteArray2Bitmap</code>
        /// </summary>
        /// <param name="bmp">The <code>Bitmap</code> to convert</param>
        /// <returns>The resulting <code>Byte[]</code>, or null if something was wrong</returns>
        public static Byte[] Bitmap2ByteArray(Bitmap bmp, ImageFormat format)
        {
            Byte[] arr = null;
            // A null bitmap gives a null array rather than an exception.
            if (bmp == null)
                return arr;

            using (MemoryStream str = new MemoryStream())
            {
                bmp.Save(str, format);
                // ToArray returns only the bytes written, not the stream's spare capacity.
                arr = str.ToArray();
            }
            return arr;
        }

        /// <summary>
        /// Converts a array of bytes to a <code>Bitmap</code>, if byte array is not correct, dont handle exception and return null
        /// </summary>
        /// <param name="arr">Bytes array</param>
        /// <returns>The resulting bitmap</returns>
        public static Bitmap SafeByteArray2Bitmap(Byte[] arr)
        {
            try
            {
                // Every failure, including a metafile, becomes null.
                return ByteArray2Bitmap(arr);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Converts a array of bytes to a <code>Bitmap</code>, you realize that it may throw an exception with invalid byte array
        /// </summary>
        /// <param name="arr">Bytes array</param>
        /// <returns>The resulting bitmap</returns>
        /// <exception cref="NotSupportedException">If the bytearray represents a metafile, which is not yet supported</exception>
        /// <exception cref="ArgumentException">If the byte array could not be converted</exception>
        public static Bitmap ByteArray2Bitmap(Byte[] arr)
        {
            if (arr == null)
                return null;

            using (MemoryStream ms = new MemoryStream(arr))
            {
                using (Image ret = Image.FromStream(ms))
                {
                    // GDI+ needs the source stream for the whole lifetime of an image loaded from
                    // it. Copying into a new Bitmap lets the stream be disposed here.
                    if (ret is Bitmap) return new Bitmap(ret);
                    throw new NotSupportedException("Metafile is not supported for now");
                }
            }
        }
    }
}
