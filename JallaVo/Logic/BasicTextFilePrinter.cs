namespace JallaVo.Logic
{
    using System.IO;

    /// <summary>
    /// Prints a file as plain text; also used for files that no other printer takes.
    /// </summary>
    public class BasicTextFilePrinter : BaseFilePrinters
    {
        #region Constructors (2)

        public BasicTextFilePrinter()
            : this(".txt", ".log", ".csv")
        { }

        protected BasicTextFilePrinter(params string[] extensions)
            : base(extensions)
        { }

        #endregion Constructors

        #region Methods (2)

        public override void PrintTo(string printer, string fileName)
        {
            if (string.IsNullOrWhiteSpace(printer)
                || !File.Exists(fileName))
            {
                return;
            }

            new TextPrinter(printer).Print(ReadText(fileName), Path.GetFileName(fileName));
        }

        /// <summary>
        /// The text to print for the file.
        /// </summary>
        protected virtual string ReadText(string fileName)
        {
            return File.ReadAllText(fileName);
        }

        #endregion Methods
    }
}
