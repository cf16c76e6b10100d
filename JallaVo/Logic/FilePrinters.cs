/*
 * Keeps a fixed list of file printers, built once by the static constructor. GetPrinter returns
 * the first printer whose IsFileSupported accepts the file name, so the list order decides which
 * one wins when several accept. GetSupportedExtensions flattens the extension lists of all
 * printers into one new list.
 */
namespace JallaVo.Logic
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    public static class FilePrinters
    {
        #region Fields (1)
        private static List<IFilePrinter> _SupportedFilePrinters;
        #endregion Fields
        #region Constructors (1)
        static FilePrinters()
        {
            // The order matters: GetPrinter returns the first match, so earlier entries take
            // priority. The capacity of 10 equals the number of entries.
            _SupportedFilePrinters = new List<IFilePrinter>(10)
            {
                new BasicTextFilePrinter(),
                new XmlFilePrinter(),
                new XsdFilePrinter(),
                new IEHTMLPrinter(),
                new EmfFilePrinter(),
                new RawDataFilePrinter(),
                new ImageFilePrinter(),
                new TiffFilePrinter(),
                new MsEmailFilePrinter(),
                new PdfFilePrinter()
            };
        }

        #endregion Constructors
        #region Properties (1)
        public static IEnumerable<IFilePrinter> SupportedFilePrinters
        {
            get { return _SupportedFilePrinters; }
        }
        #endregion Properties

        #region Methods (2)
        // Public Methods (2) 

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static IFilePrinter GetPrinter(string fileName)
        {
            // Returns null when no printer supports the file.
            return SupportedFilePrinters.FirstOrDefault(fp => fp.IsFileSupported(fileName));
        }

        [SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]
        public static IEnumerable<string> GetSupportedExtensions()
        {
            // ToList takes a snapshot of the extensions. If two printers list the same extension,
            // it appears twice.
            return SupportedFilePrinters.SelectMany(fp => fp.SupportedExtensions).ToList();
        }

        #endregion Methods

    }
}
