using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using JallaVo.Logic;

namespace JallaVo
{
    /// <summary>
    /// Static coordinator for restarts. A restart is flagged, the message loop is ended, and
    /// DoRestartIfNecessary relaunches the executable once Main has finished shutting down.
    /// </summary>
    public class ProgRestarter
    {
        /// <summary>
        /// Classes (components, forms) that need a reference to the ProgRestarter so it can ask for a restart of the program
        /// </summary>
        private static List<Component> m_RegisteredRequesters = new List<Component>();
        /// <summary>
        /// Set by RestartRequestedFromUI, then read and reset by Requester_Disposed once the last
        /// registered requester is gone.
        /// </summary>
        private static bool m_RestartRequestedFromUI = false;

        /// <summary>
        /// Read at the very end of Main, so setting it only has effect if the application then
        /// exits.
        /// </summary>
        private static bool m_MustRestart;

        public static bool MustRestart
        {
            get { return ProgRestarter.m_MustRestart; }
            set { ProgRestarter.m_MustRestart = value; }
        }

        /// <summary>
        /// Ask the user if the program can restart as a previous change requires the program to restart.
        /// This overload will set MustRestart to true and close the application if the user clicks the Yes button.
        /// </summary>
        public static void AskForRestart()
        {
            AskForRestart(false, true);
        }

        /// <summary>
        /// Ask the user if the program can restart as a previous change requires the program to restart.
        /// </summary>
        /// <param name="isCanceable">True to provide a cancel button</param>
        /// <param name="execRestart">True to set MustRestart to true and close the application when the user clicked the Yes button</param>
        /// <returns>True when Yes is clicked, false when No is clicked, null when Cancel is clicked</returns>
        public static bool? AskForRestart(bool isCanceable, bool execRestart)
        {
            DialogResult dr = DialogResult.Cancel;

            dr = MessageBox.Show(ResLocator.GetResStr("RES_AskForRestart"), GlobalVariables.ProgramName, isCanceable ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (dr == DialogResult.Yes) {
                if (execRestart) {
                    InitiateRestart();
                }
            }

            // With isCanceable false only Yes or No can come back, so null is returned only when
            // Cancel is offered and chosen.
            if (dr == DialogResult.Yes) {
                return true;
            } else if (dr == DialogResult.No) {
                return false;
            } else {
                return null;
            }
        }

        /// <summary>
        /// A change was made that requires the program to restart - notify the user of this fact (without asking him)
        /// and restart the program.
        /// </summary>
        public static void NotifyForForcedRestart()
        {
            MessageBox.Show(ResLocator.GetResStr("Res_NotifyForRestart"), GlobalVariables.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            InitiateRestart();
        }

        /// <summary>
        /// Set MustRestart to true and close the application
        /// </summary>
        public static void InitiateRestart()
        {
            MustRestart = true;

            // This only ends the message loop. The relaunch happens later from Main, after
            // disposal and log cleanup.
            Application.Exit();
        }

        /// <summary>
        /// Restart the program when MustRestart is true
        /// </summary>
        public static void DoRestartIfNecessary()
        {
            if (MustRestart) {
                ProcessStartInfo pInfo = new ProcessStartInfo();
                // The two localhost pings delay the relaunch by about one second, so this process
                // has time to finish exiting before the new instance starts.
                pInfo.Arguments = "/C ping 127.0.0.1 -n 2 && \"" + Application.ExecutablePath + "\"";
                pInfo.WindowStyle = ProcessWindowStyle.Hidden;
                pInfo.CreateNoWindow = true;
                pInfo.FileName = "cmd.exe";

                Process.Start(pInfo);
            }
        }

        /// <summary>
        /// Register classes (components, forms) that need a reference to the ProgRestarter so it can ask for a restart of the program
        /// at the right moment
        /// </summary>
        /// <param name="requester"></param>
        public static void RegisterRequester(Component requester)
        {
            m_RegisteredRequesters.Add(requester);

            requester.Disposed += new EventHandler(Requester_Disposed);
        }

        /// <summary>
        /// Notifies the ProgRestarter class that a certain class requested a restart somehow and deferred this restart to the ProgRestarter class.
        /// The restart will be performed as soon as all classes registered as requester notify us they are disposed.
        /// </summary>
        public static void RestartRequestedFromUI()
        {
            // With no registered requester no Disposed event would ever fire, so the flag would
            // never be acted on.
            if (m_RegisteredRequesters.Count == 0) {
                Debug.Assert(false, "RegisterRequester(this) has not been called for this class");
                return;
            }

            // The question is deferred until every registered requester has been disposed; see
            // Requester_Disposed.
            m_RestartRequestedFromUI = true;
        }

        private static void Requester_Disposed(object sender, EventArgs e)
        {
            //The current code must be waiting for a user interface question to be answered, which is keeping the form for this control open
            //and therefore can't close itself. Let's therefore ask to start the restarting procedure, since we now know for sure this control
            //has some reference to the restart controller, and will get disposed any moment now.
            //As the restarting procedure will call Close on the MainForm, it will eventually be again disposed. Therefore it would be possible
            //for it to enter this event handler more than once, which leads to multiple questions for the restart. To prevent this,
            //we will disable this method after it's execution.

            m_RegisteredRequesters.Remove(sender as Component);

            // Only the disposal that empties the list can trigger the question.
            if (m_RegisteredRequesters.Count == 0) {
                if (m_RestartRequestedFromUI) {
                    m_RestartRequestedFromUI = false;

                    // This overload shows Yes/No, and Yes flags the restart and exits the
                    // application.
                    ProgRestarter.AskForRestart();
                }
            }
        }
    }
}
