using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using JallaVo.Logic;

namespace JallaVo.UI
{
    /// <summary>
    /// Wait screen
    /// </summary>
    public class WaitScreen : frmBase
    {
        #region Declarations

        /// <summary>
        /// Message to be displayed
        /// </summary>
        private static WaitScreen m_LoadingMessage = null;
        /// <summary>
        /// Thread created to show wait screen
        /// </summary>
        private static Thread m_ThrShowWaitScreen = null;
        /// <summary>
        /// Time to delay the showing of loading screen
        /// </summary>
        private static long m_DelayTime = 0;
        #endregion

        #region Variables

        /// <summary>
        /// Components container
        /// </summary>
        private IContainer components;

        #endregion

        #region GUI Components

        /// <summary>
        /// Timer to progress ...
        /// </summary>
        private System.Windows.Forms.Timer m_TmrUpdateProgress;
        private Label lblMsg;
        private PictureBox picImg;
        private Panel pnlMsg;
        private Panel pnlContent;
        private Panel pnlProgress;
        private Panel pnlCancel;
        private Button btnCancel;
        private Label lblProgress;

        #endregion
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public WaitScreen(string msg, CancelEventHandler cancel)
        {
            InitializeComponent();

            // Set cancel
            this.Cancel = cancel;
            // Application title
            this.Text = GlobalVariables.ProgramName;
            // This is measured against the label before the text is assigned. The form grows or
            // shrinks by the difference, so a message that wraps to more lines than fit in the
            // label gets the extra height plus a 6 pixel margin.
            CheckMsgSize(msg, lblMsg.Font, lblMsg.Width, lblMsg.Height);
            this.Msg = msg;
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Gets or sets the message
        /// </summary>
        public string Msg
        {
            get { return lblMsg.Text; }
            set 
            {
                // The static Message setter runs on the caller's thread, so the update is posted
                // to the screen's own thread. BeginInvoke does not block, so the caller never
                // waits on the screen.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        lblMsg.Text = value;
                    }));
                }
                else
                {
                    lblMsg.Text = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the cancel event
        /// </summary>
        private CancelEventHandler Cancel
        {
            get { return m_Cancel; }
            // The cancel panel is shown only when a handler exists, so btnCancel_Click never runs
            // with a null Cancel.
            set { m_Cancel = value; pnlCancel.Visible = m_Cancel != null; }
        }
        /// <summary>
        /// Cancel event
        /// </summary>
        private CancelEventHandler m_Cancel;
        #endregion

        #region Event Procedures

        /// <summary>
        /// Visible changed
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Check if visible
            if (this.Visible && this.IsHandleCreated)
            {
                // Start updating progress
                this.StartUpdateProgress();
            }
            else
            {
                // Stop updating progress
                this.StopUpdateProgress();
            }
        }
        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Form is closing
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Stop progress update
            this.StopUpdateProgress();

            base.OnClosing(e);
        }
        #endregion

        #region Functions

        /// <summary>
        /// Start updating progress
        /// </summary>
        private void StartUpdateProgress()
        {
            // Create timer
            this.m_TmrUpdateProgress = new System.Windows.Forms.Timer();
            this.m_TmrUpdateProgress.Tick += new EventHandler(m_TmrUpdateProgress_Tick);
            this.m_TmrUpdateProgress.Interval = 500;
            this.m_TmrUpdateProgress.Start();
        }
        /// <summary>
        /// Stop updating progress
        /// </summary>
        private void StopUpdateProgress()
        {
            if (this.m_TmrUpdateProgress != null)
            {
                this.m_TmrUpdateProgress.Stop();
                this.m_TmrUpdateProgress.Dispose();
                this.m_TmrUpdateProgress = null;
            }
        }
        /// <summary>
        /// Checks message size
        /// </summary>
        private void CheckMsgSize(string msg, Font f, int width, int curHeight)
        {
            // Get size
            Graphics g = this.CreateGraphics();
            SizeF size = g.MeasureString(msg, f, width, StringFormat.GenericDefault);
            g.Dispose();

            // Setting the height 
            this.Height += ((int)size.Height + 6) - curHeight;
        }
        /// <summary>
        /// Tick
        /// </summary>
        private void m_TmrUpdateProgress_Tick(object sender, EventArgs e)
        {
            this.UpdateProgress();
        }
        /// <summary>
        /// Updates progress
        /// </summary>
        private void UpdateProgress()
        {
            // Get progress text
            string t = ".";
            // m_CurProgress adds dots to the single starting dot, so the text grows by one dot
            // every 500 ms tick.
            for (int i = 0; i < this.m_CurProgress; i++)
            {
                t += ".";
            }
            // Get size
            Graphics g = this.CreateGraphics();
            SizeF size = g.MeasureString(t, this.lblProgress.Font, this.lblProgress.Width, StringFormat.GenericDefault);
            // Check width
            if ((int)size.Width + 10 >= this.lblProgress.Width)
            {
                t = ".";
                this.m_CurProgress = 0;
            }
            // Dispose
            g.Dispose();
            // Show progress text
            this.lblProgress.Text = t;
            this.m_CurProgress++;
            this.Invalidate();
        }
        /// <summary>
        /// Current progress
        /// </summary>
        private int m_CurProgress;
        /// <summary>
        /// Cancel Clicked
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel event
            this.Cancel(this, new CancelEventArgs());
        }

        #endregion

        #region Static
        /// <summary>
        /// Lock object
        /// </summary>
        private static object LockObj = new object();

        /// <summary>
        /// Creates and gets the wait screen for lauching delayed
        /// </summary>
        public static void CreateDelayedWaitingScreen(Image img, string message, long dueTime)
        {
            CreateDelayedWaitingScreen(img, message, dueTime, null);
        }
        /// <summary>
        /// Creates and gets the wait screen for lauching delayed
        /// </summary>
        public static void CreateDelayedWaitingScreen(Image img, string message, long dueTime, CancelEventHandler cancel)
        {
            // Stop current Screen
            WaitScreen.HideLoadingScreen(true);

            // Create new loading message
            WaitScreen.m_DelayTime = dueTime;
            // These statics are set before the thread starts because the thread reads them. The
            // previous screen was fully stopped just above, so its thread no longer uses them.
            WaitScreen.m_Msg = message;
            WaitScreen.m_StopShowing = false;
            m_ThrShowWaitScreen = new Thread(new ParameterizedThreadStart(ShowLoadingMessage));
            // A background thread, so a screen still pending or shown does not keep the program
            // running once its main window has closed.
            m_ThrShowWaitScreen.IsBackground = true;
            m_ThrShowWaitScreen.Start(cancel);
        }
        /// <summary>
        /// Flag to stop showing the wait screen
        /// </summary>
        private static bool m_StopShowing = false;
        /// <summary>
        /// Gets or sets the message
        /// </summary>
        public static string Message
        {
            get { return m_Msg; }
            set 
            {
                // Returning early on an unchanged text skips taking the lock and posting a
                // redundant update to the screen thread.
                if (m_Msg == value)
                    return;
                lock (LockObj)
                {
                    m_Msg = value; 
                    // The text is always stored so that a screen created later after its delay
                    // picks it up. It is only pushed to the form while one exists and no hide has
                    // been requested.
                    if (m_LoadingMessage != null && !m_StopShowing)
                    {
                        m_LoadingMessage.Msg = value; 
                    }
                }
            }
        }
        /// <summary>
        /// Message for the wait screen
        /// </summary>
        private static string m_Msg = null;
        /// <summary>
        /// Checks whether the waiting screen is created
        /// </summary>
        public static bool IsWaitingScreenCreated()
        {
            lock (LockObj)
            {
                return m_ThrShowWaitScreen != null;
            }
        }
        /// <summary>
        /// Hides loading message
        /// </summary>
        public static void HideLoadingScreen()
        {
            // Hide loading screen
            HideLoadingScreen(false);
        }
        /// <summary>
        /// Hides loading screen
        /// </summary>
        /// <param name="waitTillHidden"></param>
        public static void HideLoadingScreen(bool waitTillHidden)
        {
            lock (LockObj)
            {
                if (m_ThrShowWaitScreen == null)
                    return;
                // Setting only the flag under the lock lets the screen thread notice it either
                // during its delay or in its pump loop. The thread then closes the window itself.
                m_StopShowing = true;
            }
            // Check to wait till hidden
            if (waitTillHidden)
            {
                try
                {
                    // This pumps the caller's messages while it waits, so the caller's own forms
                    // stay responsive until the screen thread has finished.
                    while (m_ThrShowWaitScreen != null)
                    {
                        if (!m_ThrShowWaitScreen.IsAlive)
                            break;
                        // Process inputs
                        Application.DoEvents();
                    }
                }
                catch
                {
                    // Ignored
                }
            }
        }
        /// <summary>
        /// Shows the loading message
        /// </summary>
        private static void ShowLoadingMessage(object cancelEvent)
        {
            try
            {
                long dueTime = 0;
                // dueTime counts elapsed seconds, so m_DelayTime is in whole seconds; a value of 3
                // shows the screen after about 3 seconds. Checking m_StopShowing each second lets
                // a hide during the delay end the thread before any window is created.
                while (WaitScreen.m_DelayTime > dueTime && !m_StopShowing)
                {
                    dueTime++;
                    Thread.Sleep(new TimeSpan(0, 0, 1));
                }
                // Lock till message finished hiding
                lock (LockObj)
                {
                    // Create new loading message
                    if (!m_StopShowing)
                    {
                        // The form is created inside the lock so that the static Message setter
                        // cannot push text to a half-built screen, and a hide requested just
                        // before this point skips creation entirely.
                        WaitScreen.m_LoadingMessage = new WaitScreen(WaitScreen.m_Msg, (CancelEventHandler)cancelEvent);
                        WaitScreen.m_LoadingMessage.TopMost = true;
                        WaitScreen.m_LoadingMessage.Show(GetWaitScreenWindowOwner());
                    }
                }
                // Wait
                while (!m_StopShowing)
                {
                    // The window was created on this thread, so this thread must keep pumping
                    // messages for it to paint, animate and take the cancel click until a hide is
                    // requested.
                    Application.DoEvents();
                }
                // Close
                if (WaitScreen.m_LoadingMessage != null && ! WaitScreen.m_LoadingMessage.IsDisposed)
                {
                    // The screen is hidden and disposed on its own creating thread, which Windows
                    // Forms requires for a window's handle.
                    WaitScreen.m_LoadingMessage.Hide();
                    WaitScreen.m_LoadingMessage.Dispose();
                    WaitScreen.m_LoadingMessage = null;
                }
            }
            catch
            {
                // Just ignore any exceptions
            }
            // Clearing the thread reference after the try ensures that it is cleared even when
            // showing failed. This is what ends the wait loop in HideLoadingScreen and makes
            // IsWaitingScreenCreated return false.
            WaitScreen.m_ThrShowWaitScreen = null;
        }
        /// <summary>
        /// Gets the wait screen window owner
        /// </summary>
        private static IWin32Window GetWaitScreenWindowOwner()
        {
            // Get opened forms
            FormCollection forms = Application.OpenForms;
            // The most recently opened form becomes the owner. With no open forms, the screen is
            // shown without an owner.
            if (forms.Count == 0)
                return null;
            return forms[forms.Count - 1];
        }
        #endregion

        #region Form Code

        /// <summary>
        /// Initialize
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitScreen));
            this.picImg = new System.Windows.Forms.PictureBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.pnlMsg = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.pnlCancel = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.pnlMsg.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.pnlCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // picImg
            // 
            resources.ApplyResources(this.picImg, "picImg");
            this.picImg.Name = "picImg";
            this.picImg.TabStop = false;
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // pnlMsg
            // 
            this.pnlMsg.Controls.Add(this.lblMsg);
            resources.ApplyResources(this.pnlMsg, "pnlMsg");
            this.pnlMsg.Name = "pnlMsg";
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Controls.Add(this.pnlMsg);
            this.pnlContent.Controls.Add(this.pnlProgress);
            this.pnlContent.Controls.Add(this.pnlCancel);
            this.pnlContent.Name = "pnlContent";
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.lblProgress);
            resources.ApplyResources(this.pnlProgress, "pnlProgress");
            this.pnlProgress.Name = "pnlProgress";
            // 
            // pnlCancel
            // 
            this.pnlCancel.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlCancel, "pnlCancel");
            this.pnlCancel.Name = "pnlCancel";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // WaitScreen
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.picImg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitScreen";
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.pnlMsg.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
