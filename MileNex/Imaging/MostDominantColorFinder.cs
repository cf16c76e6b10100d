using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Runtime.InteropServices;

namespace MileNex.Imaging
{
    public class MostDominantColorFinder
    {
        private IPixelsProvider _PixelsProvider;
        /// <summary>
        /// Each channel is floored to a multiple of BaseNumber, so shades within one step share a
        /// bucket. With a BaseNumber of 4, a red of 203 would count as 200.
        /// </summary>
        private const decimal BaseNumber = 1;
        /// <summary>
        /// Only every fifth pixel along each axis is sampled. For a 100×100 image that is 20×20 =
        /// 400 samples.
        /// </summary>
        private const int Granularity = 5;

        public MostDominantColorFinder(System.Windows.Media.Imaging.BitmapSource img)
        {
            _PixelsProvider = new BitmapSourcePixelsProvider(img);
        }

        public MostDominantColorFinder(System.Drawing.Bitmap bmp)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the most dominant color in the image
        /// </summary>
        /// <param name="onlyBorder">If set to <see langword="true"/>, calculates the most dominant color only in the three borders (up, left and
        /// down), therefore ignoring the center of the image.</param>
        /// <returns>The most dominant color in the image</returns>
        public System.Windows.Media.Color GetMostDominantColor(bool onlyBorder = false)
        {
            var colorsUsed = new Dictionary<Color, int>();
            var pixels = _PixelsProvider.GetPixels();

            int maxX = pixels.GetLength(0);
            int maxY = pixels.GetLength(1);

            // Border mode samples the top and bottom rows and the left column, every Granularity
            // pixels.
            if (onlyBorder)
            {
                for (int x = 0; x < maxX; x += Granularity)
                {
                    CheckColorAt(colorsUsed, pixels, x, 0);
                    CheckColorAt(colorsUsed, pixels, x, maxY - 1);
                }

                for (int y = 0; y < maxY; y += Granularity)
                {
                    CheckColorAt(colorsUsed, pixels, 0, y);
                    CheckColorAt(colorsUsed, pixels, 0, maxY - y - 1);
                }
            }
            else
            {
                for (int x = 0; x < maxX; x += Granularity)
                    for (int y = 0; y < maxY; y += Granularity)
                        CheckColorAt(colorsUsed, pixels, x, y);
            }

            // Picks the colour with the highest count. With no samples (empty image) it returns
            // default(Color).
            return colorsUsed.OrderByDescending(x => x.Value).FirstOrDefault().Key;
        }

        /// <summary>
        /// Checks the color at x, y, and adds it to the list of colors used
        /// </summary>
        /// <param name="colorsUsed">List of colors that will be changed by this method</param>
        /// <param name="pixels">The list of pixels</param>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        private void CheckColorAt(Dictionary<Color, int> colorsUsed, PixelColor[,] pixels, int x, int y)
        {
            var color = pixels[x, y];

            // round the numbers
            byte r = (byte)(Math.Floor(color.Red / BaseNumber) * BaseNumber);
            byte g = (byte)(Math.Floor(color.Green / BaseNumber) * BaseNumber);
            byte b = (byte)(Math.Floor(color.Blue / BaseNumber) * BaseNumber);

            // Alpha is forced to 255, so pixels differing only in transparency count as the same
            // colour.
            var roundedColor = new Color() { A = 255, R = r, G = g, B = b };

            // store the value of the used colors in a dictionary
            if (colorsUsed.ContainsKey(roundedColor))
                colorsUsed[roundedColor]++;
            else
                colorsUsed.Add(roundedColor, 1);
        }

        /// <summary>
        /// Strucure representing the color of one pixel in a image
        /// </summary>
        private struct PixelColor
        {
            /// <summary>
            /// Field order Blue, Green, Red, Alpha matches the byte order of Bgra32, so CopyPixels
            /// can write straight into these structs.
            /// </summary>
            public byte Blue;
            public byte Green;
            public byte Red;
            public byte Alpha;

            public Color GetColor()
            {
                return new Color() { A = this.Alpha, B = this.Blue, G = this.Green, R = this.Red };
            }
        }

        /// <summary>
        /// Pixel provider for System.Windows.Media.Imaging.BitmapSource (available on WPF)
        /// </summary>
        private class BitmapSourcePixelsProvider : IPixelsProvider
        {
            System.Windows.Media.Imaging.BitmapSource _Source;
            public BitmapSourcePixelsProvider(System.Windows.Media.Imaging.BitmapSource source)
            {
                _Source = source;
            }

            public PixelColor[,] GetPixels()
            {
                System.Windows.Media.Imaging.BitmapSource source = _Source;
                // Converting to Bgra32 guarantees 4 bytes per pixel in the order PixelColor
                // expects.
                if (source.Format != System.Windows.Media.PixelFormats.Bgra32)
                    source = new System.Windows.Media.Imaging.FormatConvertedBitmap(source, System.Windows.Media.PixelFormats.Bgra32, null, 0);

                int w = source.PixelWidth;
                int h = source.PixelHeight;

                PixelColor[,] result = new PixelColor[w, h];

                // Bytes per row: Bgra32 has 32 bits, so (32 + 7) / 8 = 4 bytes per pixel, and a
                // 100-pixel-wide image needs 400 bytes per row.
                int stride = source.PixelWidth * ((source.Format.BitsPerPixel + 7) / 8);

                // Pinning keeps the array at a fixed address while native code copies into it. The
                // handle is released right after the copy.
                GCHandle pinnedPixels = GCHandle.Alloc(result, GCHandleType.Pinned);
                source.CopyPixels(new System.Windows.Int32Rect(0, 0, w, h), pinnedPixels.AddrOfPinnedObject(), result.GetLength(0) * result.GetLength(1) * 4, stride);
                pinnedPixels.Free();

                return result;
            }
        }

        /// <summary>
        /// Represents a class that provides access to image pixels.
        /// </summary>
        private interface IPixelsProvider
        {
            PixelColor[,] GetPixels();
        }
    }
}
