/*
 * Builds the objects Program.Main starts with and checks that the main window they give toggles
 * the scheduler from its start/stop button. The assembly attribute turns off parallel test runs
 * for the whole test assembly.
 */
using System.Windows.Forms;
using JallaVo.Logic;
using JallaVo.Logic.Scheduling;
using JallaVo.UI;
using Xunit;

// The program's objects are process-wide singletons (settings, log, licence): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class StartTests
    {
        private static T Find<T>(Form frm, string name) where T : Control
        {
            // Find searches child controls at every depth; the first match is cast, and no match
            // throws.
            return (T)frm.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The start objects as Program.Main joins them, and the main window they give.
        /// </summary>
        [Fact]
        public void MainWindowShowsTheSchedulerAndToggles()
        {
            GlobalVariables.Init();
            var fp = new JallaVo.Logic.FileProcessor();
            var scheduler = new Scheduler();
            scheduler.Schedulable = fp;
            scheduler.Cfg.ScheduleType = ScheduleType.Automatic;
            scheduler.Start();
            using (var frm = new frmMain(fp, scheduler))
            {
                frm.Show();
                // DoEvents lets the shown form handle its pending messages before its state is
                // read.
                Application.DoEvents();
                Assert.StartsWith(GlobalVariables.ProgramName, frm.Text);
                var startStop = Find<Button>(frm, "btnStartStop");
                Assert.True(startStop.Visible);
                Assert.False(Find<Button>(frm, "btnManualOneTimeStart").Enabled);
                string runningText = startStop.Text;

                // Clicking stops the running scheduler, changes the button text and enables the
                // one-time start.
                startStop.PerformClick();
                Application.DoEvents();
                Assert.False(scheduler.IsRunning);
                Assert.NotEqual(runningText, startStop.Text);
                Assert.True(Find<Button>(frm, "btnManualOneTimeStart").Enabled);
                frm.Close();
            }
            scheduler.Stop();
        }
    }
}
