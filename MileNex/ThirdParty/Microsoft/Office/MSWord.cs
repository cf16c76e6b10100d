/*
 * Handles two Word interop jobs: exporting content blocks through a template by handing them to
 * WordExporter, and listing style names. The template overload starts a hidden Word instance,
 * creates a document from the template and reads styles from the active document. It then closes
 * that document without saving and quits Word in its finally block.
 */
using Microsoft.Office.Interop.Word;
using System.Collections.Generic;
using System.Linq;

namespace MileNex.ThirdParty.Microsoft.Office
{
    public class MSWord
    {
        public static void ExportViaTemplate(string wordTemplateName, string destinationName, List<WordContentBlock> outputBlocks)
        {
            var exporter = new WordExporter(wordTemplateName, destinationName, outputBlocks);
            exporter.Export();
        }

        /// <summary>
        /// Keys are localized style names. If any exception is thrown, such as Add meeting a
        /// duplicate name, the loop stops and the styles collected so far are returned.
        /// </summary>
        public static Dictionary<string, Style> GetAllStyles(Document document)
        {
            var rtn = new Dictionary<string, Style>();
            try
            {
                foreach (Style s in document.Styles)
                    rtn.Add(s.NameLocal, s);
            }
            catch 
            { }
            return rtn;
        }
        public static List<string> GetAllStyleNames(Document document)
        {
            var s = GetAllStyles(document);
            return s.Count > 0 ? s.Keys.ToList() : new List<string>();
        }
        public static List<string> GetAllStyleNames(string templateName)
        {
            List<string> rtn = null;
            dynamic wdoc = null;
            try
            {
                global::Microsoft.Office.Interop.Word.Application wapp = new global::Microsoft.Office.Interop.Word.Application();
                wapp.Visible = false;
                // Holding the application in a variable declared before the try lets the finally
                // block close the document and quit Word after any failed step.
                wdoc = wapp;
                dynamic dot = wdoc.Documents.Add(templateName);
                dot.Activate();
                rtn = GetAllStyleNames(wdoc.ActiveDocument);
            }
            catch { rtn = new List<string>(); }
            finally
            {
                if (wdoc != null)
                {
                    if (wdoc.ActiveDocument != null)
                    {
                        wdoc.ActiveDocument.Close(WdSaveOptions.wdDoNotSaveChanges);
                    }
                    wdoc.Quit();
                }
            }
            return rtn;
        }
    }
}
