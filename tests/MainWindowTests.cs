/*
 * Builds the main window with a FileProcessor and a Scheduler and checks its language, title,
 * About box, log list, settings file and close behaviour. ProgramSettings.Instance is shared by
 * all tests, so the constructor points its private static FilePath at a file in a new temp folder
 * by reflection. Dispose restores the path and ActionOnClose. Controls and menu items are found by
 * their field or control names, through reflection or Controls.Find, so renaming them in frmMain
 * breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JallaVo.Logic;
using JallaVo.Logic.Scheduling;
using JallaVo.UI;
using MileNex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's rules: languages, the title, the kept settings and the close actions.
    /// The settings file goes to a folder of its own while these tests run.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        static readonly FieldInfo m_FilePath = typeof(ProgramSettings).GetField("FilePath", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the real path
        /// before the constructor replaces it.
        /// </summary>
        readonly string m_OldPath = (string)m_FilePath.GetValue(null);
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly string m_Cfg;
        /// <summary>
        /// Also captured at construction, since the close tests change it on the shared instance.
        /// </summary>
        readonly ActionOnCloseMain m_OldAction = ProgramSettings.Instance.ActionOnClose;

        public MainWindowTests()
        {
            Directory.CreateDirectory(m_Dir);
            m_Cfg = Path.Combine(m_Dir, "settings.cfg");
            m_FilePath.SetValue(null, m_Cfg);
        }

        public void Dispose()
        {
            m_FilePath.SetValue(null, m_OldPath);
            ProgramSettings.Instance.ActionOnClose = m_OldAction;
            Directory.Delete(m_Dir, true);
        }

        static frmMain NewMainWindow()
        {
            JallaVo.Logic.FileProcessor fp;
            return NewMainWindow(out fp);
        }

        static frmMain NewMainWindow(out JallaVo.Logic.FileProcessor fp)
        {
            // GlobalVariables.Init runs before the processor is built; the scheduler gets the same
            // processor as the window, so both drive one object.
            GlobalVariables.Init();
            fp = new JallaVo.Logic.FileProcessor();
            return new frmMain(fp, new Scheduler { Schedulable = fp });
        }

        static ToolStripItem Menu(frmMain frm, string name)
        {
            // Reads a private instance field of frmMain by its name, such as mnuEdit.
            return (ToolStripItem)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        /// <summary>
        /// The language set in the settings is applied at the start, before the main window is built.
        /// </summary>
        [Theory]
        [InlineData("nl", "Be&werken", "JallaVo (proefversie, nog {0})", "Planning starten", "Automatisch, zodra er nieuwe bestanden binnenkomen")]
        [InlineData("en", "&Edit", "JallaVo (trial version, {0} remaining)", "Start scheduling", "Automatic, as soon as new files arrive")]
        public void MainWindowAndItsTitleShowTheChosenLanguage(string language, string editMenu, string title, string startButton, string schedule)
        {
            // The UI culture is saved and set back in finally, because applying the culture
            // settings can change it for this thread.
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            string old = ProgramSettings.Instance.CultureSettings.Language;
            ProgramSettings.Instance.CultureSettings.Language = language;
            ProgramSettings.Instance.CultureSettings.ApplyCultureSettings();
            try
            {
                if (language == "nl")
                    Assert.Equal("1 maand, 2 weken en 1 dag", DateStrings.FormatTimeSpan(TimeSpan.FromDays(45)));
                using (frmMain frm = NewMainWindow())
                {
                    Assert.True(FPActivation.Instance.InTrial);
                    // The title shows the remaining trial time in the same format, so the test
                    // needs the trial to be running.
                    string left = DateStrings.FormatTimeSpan(new TimeSpan(FPActivation.Instance.RemainingTimeInTicks));
                    Assert.Equal(string.Format(title, left), frm.Text);
                    Assert.Equal(editMenu, Menu(frm, "mnuEdit").Text);
                    Assert.Equal(startButton, frm.Controls.Find("btnStartStop", true)[0].Text);
                    // StartsWith, because the text of the field goes on after the schedule
                    // description.
                    Assert.StartsWith(schedule, frm.Controls.Find("txtScheduled", true)[0].Text);
                }
            }
            finally
            {
                ProgramSettings.Instance.CultureSettings.Language = old;
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }

        [Fact]
        public void AboutListsTheLoadedPlugInsAndTheActivationState()
        {
            string info = null;
            using (frmMain frm = NewMainWindow())
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                // Every 300 ms the tick checks for an open About form; until one is open it does
                // nothing, and once one is open it reads the general info and closes the form.
                timer.Tick += (s, e) =>
                {
                    Form about = Application.OpenForms.OfType<About>().FirstOrDefault();
                    if (about == null) return;
                    info = about.Controls.Find("txtGeneralInfo", true)[0].Text;
                    about.Close();
                };
                timer.Start();
                frm.Show();
                Menu(frm, "mnuAbout").PerformClick();
            }
            // The info must name the activation state with its resource label, and the loaded
            // plug-ins.
            Assert.Contains(ResLocator.GetResStr("Res_ActivatedVersion") + ": " + FPActivation.Instance.Title, info);
            Assert.Contains("Microsoft Exchange", info);
            Assert.Contains("Microsoft SkyDrive", info);
        }

        /// <summary>
        /// The explorer stand-in (stubs/bin) tells in EXPLORER_SHOWN which file it shows selected.
        /// </summary>
        [Fact]
        public void APassIsLoggedInTheListAndShowLogFileSelectsTheLogFile()
        {
            // The explorer program found on PATH writes to this file which file it showed.
            string shown = Path.Combine(m_Dir, "explorer.txt"), path = Environment.GetEnvironmentVariable("PATH");
            JallaVo.Logic.FileProcessor fp;
            using (frmMain frm = NewMainWindow(out fp))
            {
                frm.Show();
                var locations = fp.Cfg.FileLocations;
                // With no file locations, the pass has nothing to process but still logs its start
                // line; the old list is put back in finally.
                fp.Cfg.FileLocations = new List<FileLocation>();
                try
                {
                    fp.ProcessFiles();
                    // The stubs/bin folder, resolved from the working directory, goes first on
                    // PATH with a colon separator, so the program that mnuShowLog launches is
                    // found there.
                    Environment.SetEnvironmentVariable("PATH", Path.GetFullPath("../../stubs/bin") + ":" + path);
                    Environment.SetEnvironmentVariable("EXPLORER_SHOWN", shown);
                    Menu(frm, "mnuShowLog").PerformClick();
                }
                finally
                {
                    fp.Cfg.FileLocations = locations;
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                var list = (ListView)frm.Controls.Find("lstViewMsgs", true)[0];
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == "Start check for new files...");
            }
            // tee makes the file before it writes the line
            for (int i = 0; i < 50 && (!File.Exists(shown) || new FileInfo(shown).Length == 0); i++)
                Thread.Sleep(100);
            Assert.Equal("explorer: " + MileNex.Logs.MainLogFile.LogFolder + ", selected " + GlobalVariables.ProgramName + ".txt",
                File.ReadAllText(shown).Trim());
        }

        /// <summary>
        /// The list lives on a thread of its own here, so a hang fails the test instead of
        /// stopping the run.
        /// </summary>
        [Fact]
        public void AWorkerAndTheWindowLoggingAtOnceAreBothListed()
        {
            // DummyLog lets the viewer list entries without a log file.
            var log = new MileNex.Logs.DummyLog();
            string[] listed = null;
            var ui = new Thread(() =>
            {
                using (var viewer = new ucLogEntriesViewer { LogFile = log })
                {
                    // Creating the control gives it a window handle on this thread, so entries
                    // from the worker can be passed to it.
                    viewer.CreateControl();
                    var worker = new Thread(() => log.WriteMessage("from the worker")) { IsBackground = true };
                    worker.Start();
                    // the worker now waits for this thread to add its entry
                    Thread.Sleep(500);
                    log.WriteMessage("from the window");
                    // Pumping messages lets this thread handle the worker's entry; the loop ends
                    // once the worker has finished.
                    while (worker.IsAlive)
                        Application.DoEvents();
                    // One more pump handles anything still queued after the worker has ended.
                    Application.DoEvents();
                    // Sorted, because the order in which the two entries appear is not fixed.
                    listed = ((ListView)viewer.Controls.Find("lstViewMsgs", true)[0]).Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).OrderBy(t => t).ToArray();
                }
            }) { IsBackground = true };
            ui.Start();
            Assert.True(ui.Join(10000));
            Assert.Equal(new[] { "from the window", "from the worker" }, listed);
        }

        [Fact]
        public void SettingsComeBackFromTheFileOrItsNewAndOldCopies()
        {
            // The settings folder is new and empty, so LoadSettings reports that it created the
            // settings.
            ProgramSettings s = ProgramSettings.LoadSettings();
            Assert.True(s.NewCreated);
            s.MainWindowBounds = new Rectangle(10, 20, 300, 200);
            s.SchedulerCfg.ScheduleType = ScheduleType.Manual;
            s.ProcessCfg.Action.WaitPeriodAfterAction = 7;
            s.ActionOnClose = ActionOnCloseMain.HideForm;
            s.Save();
            // The first save leaves neither a .new nor an .old copy, since there was no earlier
            // file to keep.
            Assert.False(File.Exists(m_Cfg + ".new") || File.Exists(m_Cfg + ".old"));
            s.ActionOnClose = ActionOnCloseMain.MinimizeForm;
            // This second save finds the first one's file and keeps it as settings.cfg.old with
            // HideForm, which the recovery cases below rely on.
            s.Save();

            ProgramSettings back = ProgramSettings.LoadSettings();
            Assert.False(back.NewCreated);
            Assert.Equal(new Rectangle(10, 20, 300, 200), back.MainWindowBounds);
            Assert.Equal(ScheduleType.Manual, back.SchedulerCfg.ScheduleType);
            Assert.Equal(7, back.ProcessCfg.Action.WaitPeriodAfterAction);
            Assert.Equal(ActionOnCloseMain.MinimizeForm, back.ActionOnClose);

            // A save that stopped half way (settings.cfg already moved to .old): the old copy counts
            File.Move(m_Cfg, m_Cfg + ".new");
            Assert.Equal(ActionOnCloseMain.HideForm, ProgramSettings.LoadSettings().ActionOnClose);
            // Only the new copy is left: it is taken and put back in place
            File.Delete(m_Cfg + ".old");
            Assert.Equal(ActionOnCloseMain.MinimizeForm, ProgramSettings.LoadSettings().ActionOnClose);
            Assert.True(File.Exists(m_Cfg));
        }

        [Theory]
        [InlineData(ActionOnCloseMain.ExitProgram)]
        [InlineData(ActionOnCloseMain.MinimizeForm)]
        [InlineData(ActionOnCloseMain.HideForm)]
        public void ClosingTheWindowFollowsActionOnClose(ActionOnCloseMain action)
        {
            // Set on the shared instance; Dispose restores the old value.
            ProgramSettings.Instance.ActionOnClose = action;
            using (frmMain frm = NewMainWindow())
            {
                frm.Show();
                Application.DoEvents();
                frm.Close();
                Application.DoEvents();
                // Only ExitProgram disposes the window on close; the other actions keep it alive.
                Assert.Equal(action == ActionOnCloseMain.ExitProgram, frm.IsDisposed);
                // (with no window manager, as here, a minimized window stays as it is)
                Assert.Equal(action == ActionOnCloseMain.MinimizeForm, frm.Visible);
                // the window's place is saved on every close
                Assert.Equal(frm.Bounds.Size, ProgramSettings.LoadSettings().MainWindowBounds.Size);
            }
        }
    }
}
