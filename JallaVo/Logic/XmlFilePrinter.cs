namespace JallaVo.Logic
{
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// Prints an XML file as indented text; a file that is not well-formed is printed as it is.
    /// </summary>
    public class XmlFilePrinter : BasicTextFilePrinter
    {
        public XmlFilePrinter()
            : this(".xml")
        { }

        protected XmlFilePrinter(params string[] extensions)
            : base(extensions)
        { }

        protected override string ReadText(string fileName)
        {
            try
            {
                return XDocument.Load(fileName).ToString();
            }
            catch (XmlException)
            {
                return base.ReadText(fileName);
            }
        }
    }
}
