/*
 * Checks the option types that drive processing and the dialogs that edit them. Small helpers
 * build file lists and group entries, find controls by name in a form tree, and read a dialog's
 * private errProv field by reflection to get the error text it shows. Tests cover rename formats,
 * FilesGroup matching and sorting, the first-match order of PostProcesses on a real temp folder, a
 * save-and-load round trip of CopyProgramSettings, and validation in frmOptions, frmFileLocation
 * and FileDestinationChanger, where a timer handles the modal dialogs a click opens. Tests that
 * touch ProgramSettings or the forms call GlobalVariables.Init first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorroTia;
using JallaVo.Connectors;
using JallaVo.Logic;
using JallaVo.UI;
using JallaVo.UI.FileDestinationOptions;
using MileNex.Serialization;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules that Options and its dialogs feed: renaming, file groups, post-process rules, the
    /// self-print list and the settings backup.
    /// </summary>
    public class OptionsTests
    {
        /// <summary>
        /// Joins the names in result order with spaces, so one string assertion checks both which
        /// files were returned and their order.
        /// </summary>
        private static string Names(IEnumerable<IBasicFileInfo> files)
        {
            return string.Join(" ", files.Select(f => f.FileID.Name));
        }

        private static GroupFileId Entry(string recognition, FileSorterInfo sorter)
        {
            // Every entry groups by the same GroupRegex, the text before the first underscore, so
            // "a_front.txt" and "a_back.txt" share the key "a".
            return new GroupFileId { RecognitionRegex = recognition, GroupRegex = "^[^_]+", SorterInfo = sorter };
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls and takes the first match; a name that is not found
            // gives an empty array and the index throws IndexOutOfRangeException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static string Error(Control owner, Control ctrl)
        {
            // The error provider is read from a private instance field named errProv on the given
            // owner; if the owner has no such field, GetField returns null and the GetValue call
            // throws.
            var prov = (ErrorProvider)owner.GetType().GetField("errProv", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
            return prov.GetError(ctrl);
        }

        [Fact]
        public void RenameFormatPutsDateAndNameBeforeTheExtension()
        {
            var ren = new FileRenaming { Enabled = true, Format = "<Date(yyyyMMdd)>_<FileName()>" };
            // The expected result is the yyyyMMdd date of today, an underscore and "scan.pdf".
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd") + "_scan.pdf", ren.GetDesiredName("scan.pdf"));
        }

        [Fact]
        public void GroupKeepsCompleteSetsAndSortsThem()
        {
            // c_front.txt has no back partner, and the input order is shuffled, so any order in
            // the result must come from the sorters.
            var files = new[] { "b_front.txt", "a_back.txt", "c_front.txt", "a_front.txt", "b_back.txt" }
                .Select(n => (IBasicFileInfo)new BasicFileInfo(n, 1, DateTime.Now)).ToList();
            var group = new FilesGroup();
            group.Add(Entry(@"_front\.txt$", new FileSorterInfo(true)));
            group.Add(Entry(@"_back\.txt$", new FileSorterInfo(false)));

            // c has no back page; the sets follow the sorted front pages, front before back.
            Assert.Equal("a_front.txt a_back.txt b_front.txt b_back.txt", Names(group.SearchGroup(files)));

            // With one sorter on every entry, each set is sorted with it too.
            group[1].SorterInfo = new FileSorterInfo(true);
            // With both sorters set to true, each set lists its back page before its front page,
            // which is the alphabetical order of the names ("a_back" sorts before "a_front").
            Assert.Equal("a_back.txt a_front.txt b_back.txt b_front.txt", Names(group.SearchGroup(files)));
        }

        [Fact]
        public void TheFirstPostProcessRuleThatTakesAFileActsOnIt()
        {
            // A unique temp folder; "done" is the move target of the third rule and is not created
            // here, so the later GetFiles(done) relies on the move creating it.
            string src = Path.Combine(Path.GetTempPath(), "opt" + Guid.NewGuid().ToString("N")), done = src + "_done";
            Directory.CreateDirectory(src);
            try
            {
                var rules = new PostProcesses();
                // Rule order matters: the "*.log" mask catches "a.LOG" (the test expects it
                // deleted despite the case difference), the regex catches "keep1.txt" and does
                // nothing, and only "b.txt" reaches the final PostProcess(done), which moves it.
                rules.Add(new PostProcess(new PostProcessAction { ActionType = PostProcessActionType.DeleteFile }) { Filter = new PostProcessFilter { FilterType = PostProcessFilterType.Mask, FilterString = "*.log" } });
                rules.Add(new PostProcess(new PostProcessAction { ActionType = PostProcessActionType.Nothing }) { Filter = new PostProcessFilter { FilterType = PostProcessFilterType.Regex, FilterString = @"^keep\d" } });
                rules.Add(new PostProcess(done));
                foreach (string n in new[] { "a.LOG", "keep1.txt", "b.txt" })
                    File.WriteAllText(Path.Combine(src, n), n);

                // One connector on the source folder is shared by all three DoAction calls, and
                // each must return true.
                using (DestConnector cn = new LocalFileDestination(src).CreateConnector(true))
                    foreach (string n in new[] { "a.LOG", "keep1.txt", "b.txt" })
                        Assert.True(rules.DoAction(cn, new BasicFileID(n)));

                // keep1.txt stays because the first rule that matches it does nothing, and the
                // move rule after it is not reached for that file.
                Assert.Equal(new[] { "keep1.txt" }, Directory.GetFiles(src).Select(Path.GetFileName));
                Assert.Equal(new[] { "b.txt" }, Directory.GetFiles(done).Select(Path.GetFileName));
            }
            finally
            {
                // Runs even when an assertion fails, and skips folders that were never created.
                foreach (string d in new[] { src, done }.Where(Directory.Exists))
                    Directory.Delete(d, true);
            }
        }

        [Fact]
        public void BackupRestoresTheOptionsItWasMadeOf()
        {
            GlobalVariables.Init();
            string path = Path.GetTempFileName();
            // A deep copy is edited so the shared ProgramSettings.Instance is left as it was.
            var ps = (ProgramSettings)SerializationHelpers.DeepCopyObject(ProgramSettings.Instance);
            var fl = new FileLocation { Destination = new LocalFileDestination("/tmp/optin"), Mask = "*.txt" };
            fl.Renaming.Format = "<Date(yyyyMMdd)>_<FileName()>";
            fl.FilesGroup.Add(Entry(@"_front\.txt$", new FileSorterInfo(true)));
            ps.ProcessCfg.FileLocations = new List<FileLocation> { fl };
            ps.ProcessCfg.PostAction.Insert(0, new PostProcess(new PostProcessAction { ActionType = PostProcessActionType.DeleteFile }));
            ps.ProcessCfg.Action.FileExtsToPrintSelf = ".txt";
            try
            {
                new CopyProgramSettings(ps).Save(path);
                // Clearing the list after Save shows that the loaded location comes from the file
                // and not from the object still held here.
                ps.ProcessCfg.FileLocations.Clear();

                // Each assertion below checks one option set above: destination folder, rename
                // format, group entry regex and sorter, the post action inserted at index 0, and
                // the self-print extension list.
                FileProcessCfg back = CopyProgramSettings.Load(path).Settings.ProcessCfg;
                FileLocation bfl = back.FileLocations.Single();
                Assert.Equal("/tmp/optin", ((LocalFileDestination)bfl.Destination).Directory);
                Assert.Equal(fl.Renaming.Format, bfl.Renaming.Format);
                Assert.Equal(@"_front\.txt$", bfl.FilesGroup[0].RecognitionRegex);
                Assert.True(bfl.FilesGroup[0].SorterInfo.Enabled);
                Assert.Equal(PostProcessActionType.DeleteFile, back.PostAction[0].Action.ActionType);
                Assert.Equal(".txt", back.Action.FileExtsToPrintSelf);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OptionsAndLocationRefuseWrongEntriesAndFocusThem()
        {
            GlobalVariables.Init();
            using (var frm = new frmOptions())
            {
                // Show is needed for ActiveControl and focus to mean anything; DoEvents lets the
                // messages queued by the click run before the checks.
                frm.Show();
                var exts = Find<TextBox>(frm, "txtExtsToPrintSelf");
                // ".png" is accepted, but "jpg" has no leading dot, and the error text names that
                // item.
                exts.Text = ".png;jpg";
                Find<Button>(frm, "btnOK").PerformClick();
                Application.DoEvents();
                // Still being visible means the OK click did not close the form.
                Assert.True(frm.Visible);
                Assert.Equal("The value \"jpg\" is not valid.", Error(frm, exts));
                Assert.Same(exts, frm.ActiveControl);
            }

            var fl = new FileLocation();
            // A new group entry has an empty recognition regex, which OK must reject.
            fl.FilesGroup.Add(new GroupFileId());
            using (var frm = new frmFileLocation { FileLocation = fl })
            {
                frm.Show();
                Find<Button>(frm, "btnOK").PerformClick();
                Application.DoEvents();
                var regex = Find<TextBox>(frm, "txtRecognitionRegex");
                Assert.True(frm.Visible);
                // The regex box sits two levels below the control that holds errProv, so that
                // grandparent is passed as the owner.
                Assert.Equal("The value can't be empty.", Error(regex.Parent.Parent, regex));
                Assert.True(regex.Focused);
            }

            // a location whose options can't be saved says why and stays as it was
            var exchange = ConnectorManager.Instance.DestConnectorPlugins.Single(p => p.Metadata.DestConnectorType == "Exchange").Value;
            // The destination comes from the plugin whose metadata type is "Exchange"; Single
            // throws unless exactly one such plugin is loaded.
            var dst = (FileDestination)exchange.CreateNewDestination();
            var shown = new List<string>();
            using (var frm = new Form())
            using (var timer = new Timer { Interval = 300 })
            {
                var changer = new FileDestinationChanger { FileDestination = dst };
                frm.Controls.Add(changer);
                frm.Show();
                // The click on btnChange below blocks inside a modal dialog, and the timer ticks
                // keep running through that dialog's message loop. On the first options dialog a
                // tick enters an invalid autodiscover URL and clicks OK; any other modal form is
                // recorded by type name and closed.
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    // shown.Count == 0 keeps the options dialog from being filled again once
                    // another form was recorded; an options dialog seen after that is closed
                    // instead.
                    if (top is frmFileDestinationOptions && shown.Count == 0)
                    {
                        Find<TextBox>(top, "txtAutodiscoverUrl").Text = "not a url";
                        Find<Button>(top, "btnOK").PerformClick();
                    }
                    else if (top != null) { shown.Add(top.GetType().Name); top.Close(); }
                };
                timer.Start();
                Find<Button>(changer, "btnChange").PerformClick();
                // The changer still holds the very same destination object, so the failed save did
                // not replace it.
                Assert.Same(dst, changer.FileDestination);
            }
            // The only other modal form shown was one of type MessageBoxForm.
            Assert.Equal(new[] { "MessageBoxForm" }, shown);
        }
    }
}
