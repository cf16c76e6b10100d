namespace JallaVo.Logic
{
    using System;
    using System.Drawing.Printing;
    using System.Linq;

    /// <summary>
    /// A paper source (tray) that can be stored with the settings. Kind carries the raw kind, so
    /// driver-specific trays keep their own number. Equal by value, also with == and !=.
    /// </summary>
    [Serializable]
    public class PrintPaperSource
    {
        public PrintPaperSource(PaperSource paperSource)
        {
            SourceName = paperSource.SourceName;
            RawKind = paperSource.RawKind;
        }

        public string SourceName { get; private set; }

        public int RawKind { get; private set; }

        public PaperSourceKind Kind
        {
            get { return (PaperSourceKind)RawKind; }
        }

        /// <summary>
        /// This source in the given list, by kind and name or else by name; null when it is not there.
        /// </summary>
        public PrintPaperSource FindSamePrintPaperSource(PrinterSettings.PaperSourceCollection paperSources)
        {
            PaperSource[] sources = paperSources.Cast<PaperSource>().ToArray();
            PaperSource same = sources.FirstOrDefault(x => x.RawKind == RawKind && x.SourceName == SourceName)
                ?? sources.FirstOrDefault(x => string.Equals(x.SourceName, SourceName, StringComparison.OrdinalIgnoreCase));
            return same == null ? null : new PrintPaperSource(same);
        }

        public override bool Equals(object obj)
        {
            PrintPaperSource other = obj as PrintPaperSource;
            return other != null && other.SourceName == SourceName && other.RawKind == RawKind;
        }

        public override int GetHashCode()
        {
            return (SourceName ?? string.Empty).GetHashCode() ^ RawKind;
        }

        public static bool operator ==(PrintPaperSource a, PrintPaperSource b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(PrintPaperSource a, PrintPaperSource b)
        {
            return !Equals(a, b);
        }

        public override string ToString()
        {
            return SourceName;
        }
    }
}
