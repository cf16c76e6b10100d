/*
 * Edits the URL, port, user name and password of a WebFileDestination held by the base control.
 * OnFileDestinationChanged fills the fields from that destination, or clears them when the base
 * holds none of that type. Save copies the fields back and ignores any other kind of destination.
 */
using System.Drawing;
using System.Windows.Forms;
using DorroTia;
using FileProcessor.Infrastructure.BaseImplementations.Forms;
using JallaVo.Logic;

namespace JallaVo.UI.FileDestinationOptions
{
    /// <summary>
    /// Options of a web destination: URL, port, user name and password.
    /// </summary>
    public class WebFileDestinationCtrl : ucBaseFileDestinationCtrl
    {
        private Label lblUrl;
        private TextBox txtUrl;
        private Label lblPort;
        private NumericUpDown numPort;
        private Label lblPortInfo;
        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblPassword;
        private TextBox txtPassword;

        public WebFileDestinationCtrl()
        {
            InitializeComponent();
            this.Title = ResLocator.GetResStr("Res_Internet");
        }

        private WebFileDestination WebFileDst
        {
            get { return this.FileDestination as WebFileDestination; }
        }

        protected override void OnFileDestinationChanged()
        {
            base.OnFileDestinationChanged();
            WebFileDestination dst = WebFileDst;
            this.txtUrl.Text = (dst == null) ? string.Empty : dst.DestinationURL;
            // NumericUpDown throws on a value outside its 0..65535 range, so a stored port of
            // 70000 is shown as 65535 and -1 as 0. Save then writes the clamped value back.
            this.numPort.Value = (dst == null) ? 0 : System.Math.Max(0, System.Math.Min(dst.Port, 65535));
            this.txtUserName.Text = (dst == null) ? string.Empty : dst.UserName;
            this.txtPassword.Text = (dst == null) ? string.Empty : dst.Password;
        }

        public override void Save()
        {
            base.Save();
            WebFileDestination dst = WebFileDst;
            if (dst == null)
                return;
            // Only the URL is trimmed; the user name and the password are stored exactly as typed,
            // blanks included.
            dst.DestinationURL = this.txtUrl.Text.Trim();
            // The control shows no decimal places, so the cast keeps the whole port, and 0 stays
            // 0, the value the label gives as the default port.
            dst.Port = (int)this.numPort.Value;
            dst.UserName = this.txtUserName.Text;
            dst.Password = this.txtPassword.Text;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblUrl = new Label();
            this.txtUrl = new TextBox();
            this.lblPort = new Label();
            this.numPort = new NumericUpDown();
            this.lblPortInfo = new Label();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new Point(12, 15);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Text = "URL:";
            // 
            // txtUrl
            // 
            this.txtUrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtUrl.Location = new Point(100, 12);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new Size(288, 20);
            this.txtUrl.TabIndex = 0;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(12, 41);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Port:";
            // 
            // numPort
            // 
            this.numPort.Location = new Point(100, 38);
            this.numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPort.Name = "numPort";
            this.numPort.Size = new Size(70, 20);
            this.numPort.TabIndex = 1;
            // 
            // lblPortInfo
            // 
            this.lblPortInfo.AutoSize = true;
            this.lblPortInfo.ForeColor = SystemColors.GrayText;
            this.lblPortInfo.Location = new Point(176, 41);
            this.lblPortInfo.Name = "lblPortInfo";
            this.lblPortInfo.Text = "(0 = default port)";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(12, 67);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name:";
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtUserName.Location = new Point(100, 64);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(288, 20);
            this.txtUserName.TabIndex = 2;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(12, 93);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPassword.Location = new Point(100, 90);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(288, 20);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // WebFileDestinationCtrl
            // 
            this.Controls.Add(this.lblUrl);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.lblPortInfo);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Name = "WebFileDestinationCtrl";
            this.Size = new Size(400, 122);
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
