namespace JallaVo.Logic
{
    /// <summary>
    /// Prints an XML schema as indented text.
    /// </summary>
    public class XsdFilePrinter : XmlFilePrinter
    {
        public XsdFilePrinter()
            : base(".xsd")
        { }
    }
}
