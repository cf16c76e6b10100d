using System.Linq;
using System.Drawing;

namespace MileNex.Imaging
{
	/// <summary>
	/// Helper class to perform conversion from/to diff image objects
	/// </summary>        
	public class ImageConverterEx 
	{		
      /// <summary>
		/// Converts an image to an Icon
		/// </summary>
		/// <param name="img">Actual image</param>
		/// <param name="size">Icon size</param>
		/// <returns>Icon</returns>
		public static Icon ConvertToIcon(Image img, IconSize size)
		{
            // Each IconSize member's numeric value is used as both width and height, so it must be
            // an edge length in pixels.
            return ConvertToIcon(img, new Size((int)size, (int)size));
		}
        /// <summary>
        /// Converts an image to an Icon
        /// </summary>
        /// <param name="img">Actual image</param>
        /// <param name="size">Icon size</param>
        /// <returns>Icon</returns>
        public static Icon ConvertToIcon(Image img, Size size)
        {
            //Resize image            
            return Icon.FromHandle(img.Scale(size, true, Color.Transparent).GetHicon());
        }		
	}
}
