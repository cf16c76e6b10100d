/*
 * Adds a remote folder and an active-mode flag to the web destination options for an FTP
 * destination. OnFileDestinationChanged lets the base fill its fields first and then fills these
 * two. Save stores the base fields first and then these two. When the destination is not an
 * FTPFileDestination, the fields are cleared on load and nothing extra is saved.
 */
using System.Drawing;
using System.Windows.Forms;
using DorroTia;

namespace JallaVo.UI.FileDestinationOptions
{
    /// <summary>
    /// Options of an FTP destination: the web options (host or URL, port, user name, password)
    /// plus the remote folder and the transfer mode.
    /// </summary>
    public class FTPFileDestinationCtrl : WebFileDestinationCtrl
    {
        private Label lblRemotePath;
        private TextBox txtRemotePath;
        private CheckBox chkActiveMode;

        public FTPFileDestinationCtrl()
        {
            InitializeComponent();
            this.Title = "FTP";
        }

        private FTPFileDestination FtpFileDst
        {
            // The cast gives null for any other destination type, and both callers check for it.
            get { return this.FileDestination as FTPFileDestination; }
        }

        protected override void OnFileDestinationChanged()
        {
            base.OnFileDestinationChanged();
            FTPFileDestination dst = FtpFileDst;
            this.txtRemotePath.Text = (dst == null) ? string.Empty : dst.RemotePath;
            this.chkActiveMode.Checked = (dst != null) && dst.ActiveMode;
        }

        public override void Save()
        {
            base.Save();
            FTPFileDestination dst = FtpFileDst;
            if (dst == null)
                return;
            dst.RemotePath = this.txtRemotePath.Text.Trim();
            dst.ActiveMode = this.chkActiveMode.Checked;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblRemotePath = new Label();
            this.txtRemotePath = new TextBox();
            this.chkActiveMode = new CheckBox();
            this.SuspendLayout();
            // 
            // lblRemotePath
            // 
            this.lblRemotePath.AutoSize = true;
            this.lblRemotePath.Location = new Point(12, 119);
            this.lblRemotePath.Name = "lblRemotePath";
            this.lblRemotePath.Text = "Remote folder:";
            // 
            // txtRemotePath
            // 
            this.txtRemotePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtRemotePath.Location = new Point(100, 116);
            this.txtRemotePath.Name = "txtRemotePath";
            this.txtRemotePath.Size = new Size(288, 20);
            this.txtRemotePath.TabIndex = 4;
            // 
            // chkActiveMode
            // 
            this.chkActiveMode.AutoSize = true;
            this.chkActiveMode.Location = new Point(100, 142);
            this.chkActiveMode.Name = "chkActiveMode";
            this.chkActiveMode.TabIndex = 5;
            this.chkActiveMode.Text = "Active mode (instead of passive)";
            this.chkActiveMode.UseVisualStyleBackColor = true;
            // 
            // FTPFileDestinationCtrl
            // 
            this.Controls.Add(this.lblRemotePath);
            this.Controls.Add(this.txtRemotePath);
            this.Controls.Add(this.chkActiveMode);
            this.Name = "FTPFileDestinationCtrl";
            this.Size = new Size(400, 174);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
