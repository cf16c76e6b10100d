/*
 * Shows the program's activation state and lets the user activate it with a typed key, an online
 * key request or an activation file, or revoke it. The constructor subscribes to
 * FPActivation.Instance.ActivatedVersionChanged and Dispose removes that handler. Every state
 * change reaches ShowState on the UI thread through that event. The buttons never call ShowState
 * themselves, so the label and the revoke button follow the event. Each button reports its outcome
 * in a message box, and exceptions are logged and shown as messages rather than passed on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GenericLicense;
using JallaVo.Logic;
using MileNex;

namespace JallaVo.UI
{
    /// <summary>
    /// Content of the activation dialog: shows the activation state and activates the program with
    /// a key typed in, a key asked from the web service or an activation file; an active
    /// activation can be revoked.
    /// </summary>
    public class ActivationCtrl : UserControl
    {
        private GroupBox grpState;
        private Label lblState;
        private GroupBox grpKey;
        private Label lblName;
        private TextBox txtName;
        private Label lblKey;
        private TextBox txtKey;
        private Button btnActivate;
        private Button btnGetKeyOnline;
        private Button btnLoadFile;
        private Button btnRevoke;

        public ActivationCtrl()
        {
            InitializeComponent();

            // In the designer the FPActivation singleton is not touched, so no handler is added
            // and the name box stays empty.
            if (!this.IsRealDesignerMode())
            {
                FPActivation.Instance.ActivatedVersionChanged += Activation_ActivatedVersionChanged;

                // Prefill the name with the stored activation name, falling back to the company
                // name when the stored one is null or empty.
                this.txtName.Text = string.IsNullOrEmpty(FPActivation.Instance.ActivationName)
                    ? UserInfo.Instance.CompanyName
                    : FPActivation.Instance.ActivationName;
                ShowState();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The event source holds a reference to this handler; without removing it, the
                // handler would keep running after disposal and keep the control reachable.
                FPActivation.Instance.ActivatedVersionChanged -= Activation_ActivatedVersionChanged;
            }
            base.Dispose(disposing);
        }

        private void ShowState()
        {
            FPActivation act = FPActivation.Instance;

            // The title line is always shown. Name and number lines are added only when activated,
            // and the remaining time only during a trial or temporary activation.
            string state = ResLocator.GetResStr("Res_ActivatedVersion") + ": " + act.Title;
            if (act.IsActivated)
            {
                state += Environment.NewLine + ResLocator.GetResStr("Res_ActivationName") + ": " + act.ActivationName
                    + Environment.NewLine + ResLocator.GetResStr("Res_ActivationNumber") + ": " + act.Number.Formated;
            }
            if (act.IsInTrialOrTempActivated)
            {
                // Negative remaining ticks are clamped, so -5000 ticks becomes TimeSpan.Zero and
                // an expired period shows zero instead of a negative span.
                state += Environment.NewLine + ResLocator.GetResStr("Res_TimeRemainingCaption") + ": "
                    + DateStrings.FormatTimeSpan(new TimeSpan(Math.Max(0, act.RemainingTimeInTicks)));
            }
            this.lblState.Text = state;

            // Revoking is offered only while an activation is active.
            this.btnRevoke.Enabled = act.IsActivated;
        }

        private void ShowMessage(string msg, bool ok)
        {
            MessageBox.Show(this, msg, GlobalVariables.ProgramName, MessageBoxButtons.OK,
                ok ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        private void Activation_ActivatedVersionChanged(object sender, EventArgs e)
        {
            // The change can come from another thread (usage notifier, key checker).
            if (this.IsDisposed)
                return;
            // BeginInvoke queues ShowState without blocking the thread that raised the event.
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(ShowState));
            else
                ShowState();
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            // An empty key is never passed on: for the licence it would mean "start the trial".
            if (this.txtKey.Text.Trim().Length == 0)
            {
                ShowMessage(ResLocator.GetResStr("Res_Err_MustBeFilledIn"), false);
                return;
            }
            try
            {
                // Success needs both the call's true result and IsActivated afterwards; a key the
                // call accepts that leaves the program unactivated still reports as invalid.
                bool ok = FPActivation.Instance.SetActivationNumber(new SerialNumber(this.txtKey.Text), this.txtName.Text.Trim())
                    && FPActivation.Instance.IsActivated;
                ShowMessage(ResLocator.GetResStr(ok ? "Res_RegKeyValid" : "Res_RegKeyInValid"), ok);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowMessage(ResLocator.GetResStr("Res_RegKeyInValid") + Environment.NewLine + ex.Message, false);
            }
        }

        private void btnGetKeyOnline_Click(object sender, EventArgs e)
        {
            // The online check runs synchronously on the UI thread; finally restores the cursor
            // even when the check throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                // The checker reports the result to the user itself.
                Exception ex;
                // Only a failed check that produced an exception is logged; a failure without one
                // is not.
                if (!ActivationKeyChecker.Checker.CheckForActivationKey(true, out ex) && ex != null)
                    ExceptionHandler.LogException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // Both the filter's description and its pattern are built from ActExtension, so
                // only files with that extension are listed.
                ofd.Filter = "(*" + BinaryOPPRegistrationWS.ActExtension + ")|*" + BinaryOPPRegistrationWS.ActExtension;
                if (ofd.ShowDialog(this) != DialogResult.OK)
                    return;

                try
                {
                    // Cancelling the file dialog returns before this, so nothing is read and no
                    // message is shown.
                    bool ok = BinaryOPPRegistrationWS.ReadActivation(ofd.FileName);
                    ShowMessage(ResLocator.GetResStr(ok ? "Res_RegKeyValid" : "Res_RegKeyInValid"), ok);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogException(ex);
                    ShowMessage(ResLocator.GetResStr("Res_Err_InvalidFile") + Environment.NewLine + ex.Message, false);
                }
            }
        }

        private void btnRevoke_Click(object sender, EventArgs e)
        {
            // Button2 (No) is the default, so pressing Enter does not revoke.
            if (MessageBox.Show(this, ResLocator.GetResStr("Res_ConfirmRevokeLicense"), GlobalVariables.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            try
            {
                // No success message is shown here; only a failure shows the exception message.
                FPActivation.Instance.Revoke(true);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowMessage(ex.Message, false);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The state box is on top with the key box below it, and Get key online, Load activation
        /// file and Revoke sit in one row underneath. Only the name, key and Activate controls live
        /// inside the key box.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpState = new GroupBox();
            this.lblState = new Label();
            this.grpKey = new GroupBox();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblKey = new Label();
            this.txtKey = new TextBox();
            this.btnActivate = new Button();
            this.btnGetKeyOnline = new Button();
            this.btnLoadFile = new Button();
            this.btnRevoke = new Button();
            this.grpState.SuspendLayout();
            this.grpKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpState
            // 
            this.grpState.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grpState.Controls.Add(this.lblState);
            this.grpState.Location = new Point(12, 8);
            this.grpState.Name = "grpState";
            this.grpState.Size = new Size(436, 86);
            this.grpState.TabStop = false;
            this.grpState.Text = "Activation";
            // 
            // lblState
            // 
            this.lblState.Dock = DockStyle.Fill;
            this.lblState.Name = "lblState";
            this.lblState.Padding = new Padding(3);
            // 
            // grpKey
            // 
            this.grpKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grpKey.Controls.Add(this.lblName);
            this.grpKey.Controls.Add(this.txtName);
            this.grpKey.Controls.Add(this.lblKey);
            this.grpKey.Controls.Add(this.txtKey);
            this.grpKey.Controls.Add(this.btnActivate);
            this.grpKey.Location = new Point(12, 100);
            this.grpKey.Name = "grpKey";
            this.grpKey.Size = new Size(436, 108);
            this.grpKey.TabStop = false;
            this.grpKey.Text = "Activation key";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(9, 25);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Activation name:";
            // 
            // txtName
            // 
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.Location = new Point(110, 22);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(317, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Location = new Point(9, 51);
            this.lblKey.Name = "lblKey";
            this.lblKey.Text = "Activation key:";
            // 
            // txtKey
            // 
            this.txtKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtKey.Location = new Point(110, 48);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new Size(317, 20);
            this.txtKey.TabIndex = 1;
            // 
            // btnActivate
            // 
            this.btnActivate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnActivate.Location = new Point(327, 75);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new Size(100, 23);
            this.btnActivate.TabIndex = 2;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            // 
            // btnGetKeyOnline
            // 
            this.btnGetKeyOnline.Location = new Point(12, 218);
            this.btnGetKeyOnline.Name = "btnGetKeyOnline";
            this.btnGetKeyOnline.Size = new Size(140, 23);
            this.btnGetKeyOnline.TabIndex = 3;
            this.btnGetKeyOnline.Text = "Get key online";
            this.btnGetKeyOnline.UseVisualStyleBackColor = true;
            this.btnGetKeyOnline.Click += new EventHandler(this.btnGetKeyOnline_Click);
            // 
            // btnLoadFile
            // 
            this.btnLoadFile.Location = new Point(160, 218);
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.Size = new Size(140, 23);
            this.btnLoadFile.TabIndex = 4;
            this.btnLoadFile.Text = "Load activation file...";
            this.btnLoadFile.UseVisualStyleBackColor = true;
            this.btnLoadFile.Click += new EventHandler(this.btnLoadFile_Click);
            // 
            // btnRevoke
            // 
            this.btnRevoke.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnRevoke.Location = new Point(348, 218);
            this.btnRevoke.Name = "btnRevoke";
            this.btnRevoke.Size = new Size(100, 23);
            this.btnRevoke.TabIndex = 5;
            this.btnRevoke.Text = "Revoke...";
            this.btnRevoke.UseVisualStyleBackColor = true;
            this.btnRevoke.Click += new EventHandler(this.btnRevoke_Click);
            // 
            // ActivationCtrl
            // 
            this.Controls.Add(this.grpState);
            this.Controls.Add(this.grpKey);
            this.Controls.Add(this.btnGetKeyOnline);
            this.Controls.Add(this.btnLoadFile);
            this.Controls.Add(this.btnRevoke);
            this.Name = "ActivationCtrl";
            this.Size = new Size(460, 320);
            this.grpState.ResumeLayout(false);
            this.grpKey.ResumeLayout(false);
            this.grpKey.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
