using JallaVo.Logic;

namespace JallaVo.UI
{
	partial class RegistrationInfoFrm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnRegister;
		private UserInfoCtrl userInfoCtrl;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.GroupBox groupBox1;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationInfoFrm));
			this.userInfoCtrl = new UserInfoCtrl();
			this.btnRegister = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// userInfoCtrl
			// 
			this.userInfoCtrl.CanRegister = false;
			resources.ApplyResources(this.userInfoCtrl, "userInfoCtrl");
			this.userInfoCtrl.Name = "userInfoCtrl";
			// 
			// btnRegister
			// 
			resources.ApplyResources(this.btnRegister, "btnRegister");
			this.btnRegister.Name = "btnRegister";
			this.toolTip.SetToolTip(this.btnRegister, string.Format(resources.GetString("btnRegister.ToolTip"), GlobalVariables.CompanyName));
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// RegistrationInfoFrm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.userInfoCtrl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegistrationInfoFrm";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
