namespace System.Drawing
{
    /// <summary>
    /// Declared in System.Drawing so that files importing only System.Drawing find ScaleTo.
    /// </summary>
    public static class SizeExtensions
    {
        public static Size ScaleTo(this Size size, Size maxSize)
        {
            float ratio;
            return size.ScaleTo(maxSize, false, out ratio);
        }

        /// <summary>
        /// Keeps the aspect ratio and fits inside maxSize. A size that already fits is only
        /// enlarged when fillSpace is true. ratio is the factor applied.
        /// </summary>
        public static Size ScaleTo(this Size size, Size maxSize, bool fillSpace, out float ratio)
        {
            ratio = Math.Min((float)maxSize.Width / size.Width, (float)maxSize.Height / size.Height);
            if (!fillSpace && ratio > 1)
                ratio = 1;
            return new Size((int)(size.Width * ratio), (int)(size.Height * ratio));
        }
    }
}
