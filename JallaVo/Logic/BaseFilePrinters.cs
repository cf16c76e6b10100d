namespace JallaVo.Logic
{
    using System;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Base of the file printers: the extensions it is made with (with their dot, compared
    /// ignoring case) say which files it prints.
    /// </summary>
    public abstract class BaseFilePrinters : IFilePrinter
    {
        #region Fields (1)

        private readonly string[] _SupportedExtensions;

        #endregion Fields

        #region Constructors (1)

        protected BaseFilePrinters(params string[] extensions)
        {
            _SupportedExtensions = extensions ?? new string[0];
        }

        #endregion Constructors

        #region Properties (1)

        public string[] SupportedExtensions
        {
            get { return _SupportedExtensions; }
        }

        #endregion Properties

        #region Methods (4)

        public bool IsExtensionSupported(string ext)
        {
            return SupportedExtensions.Any(x => string.Equals(x, ext, StringComparison.OrdinalIgnoreCase));
        }

        public bool IsFileSupported(string fileName)
        {
            return IsExtensionSupported(Path.GetExtension(fileName));
        }

        /// <summary>
        /// Prints to the default printer.
        /// </summary>
        public void Print(string fileName)
        {
            PrintTo(PrinterSettingsEx.GetDefaultPrinter(), fileName);
        }

        public abstract void PrintTo(string printer, string fileName);

        #endregion Methods
    }
}
