/*
 * Builds a Word document from a template: it starts a hidden Word instance through COM, empties a
 * new document based on the template, writes each enabled content block in order and saves the
 * result to the destination path. The constructor filters the blocks, and Export does all the Word
 * work. Styles are looked up by name from the active document and cached for later blocks. Word is
 * closed and quit in the finally block whether the export succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;

namespace MileNex.ThirdParty.Microsoft.Office
{
    public class WordExporter
    {
        private string _WordTemplateName;

        private string _DestinationName;

        private dynamic _WordApp = null;

        private List<WordContentBlock> _OutputBlocks;

        private Dictionary<string, Word.Style> _AllTemplateStyles = null;
        /// <summary>
        /// The style cache is filled on first read from the active document, so it can only be read
        /// after Export has created and activated the document. It is never reset, so a second
        /// Export on this instance keeps the styles read the first time.
        /// </summary>
        private Dictionary<string, Word.Style> AllTemplateStyles {
          get {
            if (_AllTemplateStyles == null)
              _AllTemplateStyles = MSWord.GetAllStyles(_WordApp.ActiveDocument);

            return _AllTemplateStyles;
          }
        }

        public WordExporter(string wordTemplateName, string destinationName, List<WordContentBlock> outputBlocks)
        {
            _WordTemplateName = wordTemplateName;
            _DestinationName = destinationName;
            // Disabled blocks are dropped once here. A null list makes Where throw.
            _OutputBlocks = outputBlocks.Where(x => x.Enabled).ToList();
        }

        public void Export()
        {
            try
            {
                Word.Application oWordApp = (Word.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
                oWordApp.Visible = false;
                // The instance is stored in the field before any later step can fail, so the
                // finally block can still quit Word.
                _WordApp = oWordApp;
                var wordDoc = _WordApp.Documents.Add(_WordTemplateName);
                wordDoc.Activate();

                // Clear the document content
                _WordApp.ActiveDocument.Content.Text = string.Empty;

                foreach(var block in _OutputBlocks)
                {
                    // The name lookup happens only while the block has no Style. A found Style is
                    // stored on the block. An unknown name leaves the selection's current style in
                    // effect, so it carries over from the previous block.
                    if((block.Style == null) && !string.IsNullOrEmpty(block.StyleName))
                      if (AllTemplateStyles.Keys.Contains(block.StyleName))
                        block.Style = AllTemplateStyles[block.StyleName];
                    // A Style that did not come from this document's style collection is ignored.
                    if((block.Style != null) && AllTemplateStyles.ContainsValue(block.Style))
                      _WordApp.Selection.Style = block.Style;

                    // Insert block output next
                    switch(block.BlockType)
                    {
                        case WordBlockType.Default:
                            _WordApp.Selection.TypeText(block.Output());
                            _WordApp.Selection.TypeParagraph();
                            break;
                        case WordBlockType.DataObjectCollection:
                            // An empty collection writes nothing, not even a paragraph break.
                            if (block.DataObjectCollection.Any())
                            {
                                Word.Paragraph paraForList = wordDoc.Content.Paragraphs.Add();
                                object missingObj = System.Reflection.Missing.Value;
                                paraForList.Range.ListFormat.ApplyBulletDefault(ref missingObj);
                                block.DataObjectCollection.ForEach((o) =>
                                {
                                  // Each item fills the paragraph and then appends a new one, the
                                  // document's last, which keeps the bullet formatting and takes
                                  // the next item.
                                  paraForList.Range.Text = block.Output2(o);
                                  paraForList.Range.InsertParagraphAfter();
                                  paraForList = wordDoc.Paragraphs.Last;
                                });

                                // Formatting is cleared before the break so that later blocks do
                                // not inherit the bullet style.
                                _WordApp.Selection.ClearFormatting();
                                _WordApp.Selection.TypeParagraph();
                            }
                            break;
                        case WordBlockType.DataString:
                            _WordApp.Selection.TypeText(block.DataString ?? string.Empty);
                            _WordApp.Selection.TypeParagraph();
                            break;
                    }
                }

                // Save file.
                wordDoc.SaveAs(_DestinationName);
            }
            catch(Exception)
            {
                // The caller learns that the export failed.
                throw;
            }
            finally
            {
                // The field is null only when Word failed to start, in which case there is nothing
                // to close or quit.
                if (_WordApp != null)
                {
                    // Close word document (if there)
                    if (_WordApp.ActiveDocument != null)
                    {
                        _WordApp.ActiveDocument.Close();
                    }

                    // Quit the Word app regardless
                    _WordApp.Quit();
                }
            }
        }
    }

}
