/*
 * Runs the Exchange destination plug-in against a fresh temporary mailbox folder in which each
 * mail folder holds .eml files. The constructor writes three Inbox messages: two have "Invoice"
 * subjects, and only the second of those carries a PDF attachment. Dispose removes the whole
 * folder. Each test builds a destination through the plug-in and points it at that folder. The
 * tests then check three things: listing with filters and attachment options, moving files out so
 * that a mail is deleted after its last file, and how the options control edits and saves the
 * filters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DorroTia;
using DorroTia.SharedContracts;
using FileProcessor.Connector.Exchange.Logic;
using FileProcessor.Connector.Exchange.Logic.Filters;
using FileProcessor.Connector.Exchange.SharedContracts;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Exchange plug-in over the stand-in mailbox (a folder of .eml files per mail folder).
    /// </summary>
    public class ExchangeTests : IDisposable
    {
        /// <summary>
        /// These bytes are not a real PDF; they only have to survive the base64 encoding in Mail
        /// and the decoding done by the connector unchanged.
        /// </summary>
        private static readonly byte[] Pdf = Encoding.ASCII.GetBytes("%PDF-1.4 test");
        /// <summary>
        /// A new folder name per test instance, so that no two tests share a mailbox.
        /// </summary>
        private readonly string _Box = Path.Combine(Path.GetTempPath(), "ex_" + Guid.NewGuid().ToString("N"));
        private readonly string _Inbox;

        public ExchangeTests()
        {
            _Inbox = Path.Combine(_Box, "Inbox");
            Directory.CreateDirectory(_Inbox);
            // Only 2.eml gets an attachment (report.pdf); 3.eml is the one mail that the "invoice"
            // filters must leave out.
            Mail("1.eml", "Invoice 1", null);
            Mail("2.eml", "Invoice 2", Pdf);
            Mail("3.eml", "Lunch", null);
        }

        public void Dispose()
        {
            Directory.Delete(_Box, true);
        }

        private void Mail(string file, string subject, byte[] pdf)
        {
            // Every message is multipart/mixed with a plain-text part and a fixed date; the
            // optional PDF part is added between that part and the closing boundary.
            var b = new StringBuilder("From: Alice <alice@example.com>\r\nTo: me@example.com\r\nSubject: " + subject +
                "\r\nDate: Tue, 02 Jan 2024 10:00:00 +0000\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b1\"\r\n\r\n" +
                "--b1\r\nContent-Type: text/plain\r\n\r\nHello\r\n");
            if (pdf != null)
                b.Append("--b1\r\nContent-Type: application/pdf; name=\"report.pdf\"\r\nContent-Disposition: attachment; filename=\"report.pdf\"\r\n" +
                    "Content-Transfer-Encoding: base64\r\n\r\n" + Convert.ToBase64String(pdf) + "\r\n");
            // The closing "--b1--" boundary must come after every part.
            File.WriteAllText(Path.Combine(_Inbox, file), b.Append("--b1--\r\n").ToString());
        }

        private static SearchFilterPartCollection Filter(ExchangeSearchFilterLogicalOperator op, params SearchFilterPart[] parts)
        {
            return new SearchFilterPartCollection { LogicalOperator = op, SearchFilterParts = parts.Cast<ISearchFilterPart>().ToList() };
        }

        private static SearchFilterPart SubjectContains(string text, bool not = false)
        {
            return new SearchFilterPart { SearchFilterProperty = ExchangeSearchFilterProperty.Subject, SearchFilterType = ExchangeSearchFilterType.ContainsSubstring, Operand = text, Not = not };
        }

        private ExchangeFileDestination Destination(params ISearchFilterPartCollection[] filters)
        {
            var dst = (ExchangeFileDestination)new DestConnectorPlugin().CreateNewDestination();
            dst.AutodiscoverUrl = new Uri(_Box);
            dst.EmailAddress = "me@example.com";
            dst.SearchFilterPartCollections = filters.ToList();
            return dst;
        }

        private static string[] Names(DestConnector cn)
        {
            // Sorting by name makes the assertions independent of the order in which the connector
            // lists files.
            return cn.GetFiles(DestConnector.ConvertMaskToFilter("*.*"), true).Select(f => f.FileID.Name).OrderBy(n => n).ToArray();
        }

        private static byte[] Read(DestConnector cn, IFileID id)
        {
            using (var s = cn.OpenForReading(id))
            using (var m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        [Fact]
        public void ListsTheMatchingMailsOrTheirAttachments()
        {
            // The lower-case "invoice" still matches "Invoice 1" and "Invoice 2", because the
            // substring search ignores case; "Lunch" drops out.
            var dst = Destination(Filter(ExchangeSearchFilterLogicalOperator.And, SubjectContains("invoice")));
            // One connector serves the whole test, so the option changes made to dst below must
            // take effect in later listings without a new connector.
            var cn = dst.CreateConnector(true);
            Assert.Equal(new[] { "Invoice 1.eml", "Invoice 2.eml" }, Names(cn));

            dst.GetAttachments = true;
            Assert.Equal(new[] { "Invoice 1.eml", "Invoice 2.eml", "report.pdf" }, Names(cn));
            dst.FilterAttachments = true;
            // No attachment ends in .docx, so report.pdf disappears while both mails stay listed.
            dst.AttachmentsFilterRegex = @"\.docx$";
            Assert.Equal(new[] { "Invoice 1.eml", "Invoice 2.eml" }, Names(cn));
            dst.FilterAttachments = false;
            dst.GetOnlyAttachments = true;
            // With only attachments requested, the single match is report.pdf from 2.eml.
            var pdf = cn.GetFiles(null).Single();
            Assert.Equal("report.pdf", pdf.FileID.Name);
            Assert.Equal(Pdf, Read(cn, pdf.FileID));
        }

        [Fact]
        public void MovingTheFilesOfAMailDeletesItWithTheLastOne()
        {
            // "invoice 2" matches 2.eml alone, so files holds "Invoice 2.eml" and then
            // "report.pdf" in name order.
            var dst = Destination(Filter(ExchangeSearchFilterLogicalOperator.And, SubjectContains("invoice 2")));
            dst.GetAttachments = true;
            var cn = dst.CreateConnector(true);
            var files = cn.GetFiles(null).Select(f => f.FileID).OrderBy(f => f.Name).ToList();
            // MoveTo is called below on this disposed connector and is expected to work.
            cn.Dispose();

            var first = new MemoryStream();
            cn.MoveTo(files[0], first);
            // The mail stays in the Inbox while its attachment has not been moved yet.
            Assert.True(File.Exists(Path.Combine(_Inbox, "2.eml")));
            Assert.Contains("Subject: Invoice 2", Encoding.ASCII.GetString(first.ToArray()));
            var second = new MemoryStream();
            cn.MoveTo(files[1], second);
            Assert.Equal(Pdf, second.ToArray());
            // Moving the last file of the mail removes the mail from the Inbox.
            Assert.False(File.Exists(Path.Combine(_Inbox, "2.eml")));
            Assert.Single(Directory.GetFiles(Path.Combine(_Box, "DeletedItems")));
        }

        [Fact]
        public void OptionsControlEditsTheFilters()
        {
            var dst = Destination();
            // The control sits in a shown form so that its events run and Controls.Find reaches
            // its children.
            var ctrl = (UserControl)new DestConnectorPlugin().CreateOptionsCtrl(dst);
            using (var form = new Form())
            {
                form.Controls.Add(ctrl);
                form.Show();
                Func<string, Control> find = n => ctrl.Controls.Find(n, true).Single();
                ((Button)find("btnAddCollection")).PerformClick();
                ((ComboBox)find("cmbLogicalOperator")).SelectedItem = ExchangeSearchFilterLogicalOperator.Or;
                ((Button)find("btnAddPart")).PerformClick();
                // This text belongs to the first part, which is added into an Or collection.
                find("txtFilterText").Text = "invoice";
                // a body can't be compared whole: the condition follows the property
                ((ComboBox)find("cmbFilterType")).SelectedItem = ExchangeSearchFilterType.IsEqualTo;
                ((ComboBox)find("cmbFilterProperty")).SelectedItem = ExchangeSearchFilterProperty.Body;
                // Lets queued window messages run before the type list is counted.
                Application.DoEvents();
                // For a body property only two types are offered, and IsEqualTo is not kept; the
                // final assertion shows the part saved as ContainsSubstring.
                Assert.Equal(2, ((ComboBox)find("cmbFilterType")).Items.Count);
                // a second part keeps its own values, and the first part its own
                ((Button)find("btnAddPart")).PerformClick();
                find("txtFilterText").Text = "E-Report";
                ((CheckBox)find("chkNotInverse")).Checked = true;
                var tree = (TreeView)find("tvFilters");
                // Selecting a tree node loads that part's own fields back into the editors.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Assert.Equal("invoice", find("txtFilterText").Text);
                Assert.False(((CheckBox)find("chkNotInverse")).Checked);
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                Assert.Equal("E-Report", find("txtFilterText").Text);
                ((ComboBox)find("cmbExchangeFolder")).SelectedItem = ExchangeWellKnownFolderName.JunkEmail;
                ((FileProcessor.Infrastructure.SharedContracts.IBaseFileDestinationCtrl)ctrl).Save();
                // an address that isn't absolute stops Save before any field is written
                find("txtUserName").Text = "bob";
                // A host name with no scheme is not an absolute URI.
                find("txtAutodiscoverUrl").Text = "autodiscover.example.com";
                Assert.Throws<UriFormatException>(() => ((FileProcessor.Infrastructure.SharedContracts.IBaseFileDestinationCtrl)ctrl).Save());
            }
            // Save threw before writing any field, so UserName is still empty, while JunkEmail
            // from the earlier successful Save remains.
            Assert.Empty(dst.UserName);
            Assert.Equal(ExchangeWellKnownFolderName.JunkEmail, dst.ExchangeFolder);
            var col = dst.SearchFilterPartCollections.Single();
            Assert.Equal(ExchangeSearchFilterLogicalOperator.Or, col.LogicalOperator);
            // An inverted part's title starts with "NOT "; each title reads "Property: Type
            // \"operand\"".
            Assert.Equal(new[] { "Body: ContainsSubstring \"invoice\"", "NOT Subject: ContainsSubstring \"E-Report\"" },
                col.SearchFilterParts.Select(p => p.DisplayTitle));
        }
    }
}
