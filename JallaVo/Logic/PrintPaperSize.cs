namespace JallaVo.Logic
{
    using System;
    using System.Drawing.Printing;
    using System.Linq;

    /// <summary>
    /// A paper size that can be stored with the settings (System.Drawing's PaperSize can't).
    /// Width and Height are in hundredths of an inch; Kind carries the raw kind, so driver-specific
    /// forms keep their own number.
    /// </summary>
    [Serializable]
    public class PrintPaperSize
    {
        public static readonly PrintPaperSize A4 = new PrintPaperSize("A4", 827, 1169, (int)PaperKind.A4);

        private PrintPaperSize(string name, int width, int height, int rawKind)
        {
            Name = name;
            Width = width;
            Height = height;
            RawKind = rawKind;
        }

        public PrintPaperSize(PaperSize paperSize)
            : this(paperSize.PaperName, paperSize.Width, paperSize.Height, paperSize.RawKind)
        {
        }

        public string Name { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int RawKind { get; private set; }

        public PaperKind Kind
        {
            get { return (PaperKind)RawKind; }
        }

        public bool IsEmpty()
        {
            return Width <= 0 || Height <= 0;
        }

        /// <summary>
        /// This size in the given list, by name or else by dimensions; null when it is not there.
        /// </summary>
        public PrintPaperSize FindSamePrintPaperSize(PrinterSettings.PaperSizeCollection paperSizes)
        {
            PaperSize[] sizes = paperSizes.Cast<PaperSize>().ToArray();
            PaperSize same = sizes.FirstOrDefault(x => string.Equals(x.PaperName, Name, StringComparison.OrdinalIgnoreCase))
                ?? sizes.FirstOrDefault(x => x.Width == Width && x.Height == Height);
            return same == null ? null : new PrintPaperSize(same);
        }

        public override bool Equals(object obj)
        {
            PrintPaperSize other = obj as PrintPaperSize;
            return other != null && other.Name == Name && other.Width == Width && other.Height == Height && other.RawKind == RawKind;
        }

        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ Width ^ (Height << 16) ^ RawKind;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
