/*
 * Shows a read-only location and asks for a user name and password, both prefilled from the
 * constructor's arguments. The caller reads them back through UserName and Password after the
 * dialog closes, and OK or Cancel close it through their DialogResult values.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JallaVo.UI
{
    /// <summary>
    /// Asks the user name and password needed to reach a location.
    /// </summary>
    public class frmPathCredentials : frmBase
    {
        private Label lblInfo;
        private TextBox txtLocation;
        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public frmPathCredentials(string location, string user, string password)
        {
            InitializeComponent();

            // The location is for display only: its box is read-only and kept out of the tab
            // order.
            this.txtLocation.Text = location;
            this.UserName = user;
            this.Password = password;
        }

        public string UserName
        {
            get { return this.txtUserName.Text; }
            set { this.txtUserName.Text = value; }
        }

        public string Password
        {
            get { return this.txtPassword.Text; }
            set { this.txtPassword.Text = value; }
        }

        protected override void OnShown(System.EventArgs e)
        {
            // Focus is set here, after the form is shown, because a control can't take focus
            // before its form is visible.
            base.OnShown(e);
            // The name is asked first unless one is known already.
            if (this.txtUserName.TextLength > 0)
                this.txtPassword.Focus();
            else
                this.txtUserName.Focus();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.txtLocation = new TextBox();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "Credentials are needed to access this location:";
            // 
            // txtLocation
            // 
            this.txtLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtLocation.Location = new Point(12, 32);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new Size(346, 20);
            this.txtLocation.TabStop = false;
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
            this.txtUserName.Size = new Size(258, 20);
            this.txtUserName.TabIndex = 0;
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
            this.txtPassword.Size = new Size(258, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(202, 126);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(283, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmPathCredentials
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(370, 161);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPathCredentials";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Credentials";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
