namespace JallaVo.UI
{
	partial class RegistrationMethodFrm
	{
		private System.Windows.Forms.Button btnEmailReg;
		private System.Windows.Forms.Button btnPrintReg;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bntCancel;
		private System.Windows.Forms.GroupBox grp;
		private System.Windows.Forms.Button btnRegThroughWS;
		private System.Windows.Forms.ErrorProvider errProv;
		private System.Windows.Forms.FlowLayoutPanel pnlRegMethods;
		private System.Windows.Forms.Button btnSaveRegistration;
		private System.Windows.Forms.LinkLabel lnllblEditCnSettings;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationMethodFrm));
			this.btnEmailReg = new System.Windows.Forms.Button();
			this.btnPrintReg = new System.Windows.Forms.Button();
			this.bntCancel = new System.Windows.Forms.Button();
			this.grp = new System.Windows.Forms.GroupBox();
			this.btnRegThroughWS = new System.Windows.Forms.Button();
			this.errProv = new System.Windows.Forms.ErrorProvider(this.components);
			this.pnlRegMethods = new System.Windows.Forms.FlowLayoutPanel();
			this.lnllblEditCnSettings = new System.Windows.Forms.LinkLabel();
			this.btnSaveRegistration = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errProv)).BeginInit();
			this.pnlRegMethods.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnEmailReg
			// 
			this.btnEmailReg.AccessibleDescription = null;
			this.btnEmailReg.AccessibleName = null;
			resources.ApplyResources(this.btnEmailReg, "btnEmailReg");
			this.btnEmailReg.BackgroundImage = null;
			this.errProv.SetError(this.btnEmailReg, resources.GetString("btnEmailReg.Error"));
			this.btnEmailReg.Font = null;
			this.errProv.SetIconAlignment(this.btnEmailReg, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnEmailReg.IconAlignment"))));
			this.errProv.SetIconPadding(this.btnEmailReg, ((int)(resources.GetObject("btnEmailReg.IconPadding"))));
			this.btnEmailReg.Name = "btnEmailReg";
			this.btnEmailReg.Click += new System.EventHandler(this.btnEmailReg_Click);
			// 
			// btnPrintReg
			// 
			this.btnPrintReg.AccessibleDescription = null;
			this.btnPrintReg.AccessibleName = null;
			resources.ApplyResources(this.btnPrintReg, "btnPrintReg");
			this.btnPrintReg.BackgroundImage = null;
			this.errProv.SetError(this.btnPrintReg, resources.GetString("btnPrintReg.Error"));
			this.btnPrintReg.Font = null;
			this.errProv.SetIconAlignment(this.btnPrintReg, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPrintReg.IconAlignment"))));
			this.errProv.SetIconPadding(this.btnPrintReg, ((int)(resources.GetObject("btnPrintReg.IconPadding"))));
			this.btnPrintReg.Name = "btnPrintReg";
			this.btnPrintReg.Tag = "";
			this.btnPrintReg.Click += new System.EventHandler(this.btnPrintReg_Click);
			// 
			// bntCancel
			// 
			this.bntCancel.AccessibleDescription = null;
			this.bntCancel.AccessibleName = null;
			resources.ApplyResources(this.bntCancel, "bntCancel");
			this.bntCancel.BackgroundImage = null;
			this.bntCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.errProv.SetError(this.bntCancel, resources.GetString("bntCancel.Error"));
			this.bntCancel.Font = null;
			this.errProv.SetIconAlignment(this.bntCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bntCancel.IconAlignment"))));
			this.errProv.SetIconPadding(this.bntCancel, ((int)(resources.GetObject("bntCancel.IconPadding"))));
			this.bntCancel.Name = "bntCancel";
			this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
			// 
			// grp
			// 
			this.grp.AccessibleDescription = null;
			this.grp.AccessibleName = null;
			resources.ApplyResources(this.grp, "grp");
			this.grp.BackgroundImage = null;
			this.errProv.SetError(this.grp, resources.GetString("grp.Error"));
			this.grp.Font = null;
			this.errProv.SetIconAlignment(this.grp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grp.IconAlignment"))));
			this.errProv.SetIconPadding(this.grp, ((int)(resources.GetObject("grp.IconPadding"))));
			this.grp.Name = "grp";
			this.grp.TabStop = false;
			// 
			// btnRegThroughWS
			// 
			this.btnRegThroughWS.AccessibleDescription = null;
			this.btnRegThroughWS.AccessibleName = null;
			resources.ApplyResources(this.btnRegThroughWS, "btnRegThroughWS");
			this.btnRegThroughWS.BackgroundImage = null;
			this.errProv.SetError(this.btnRegThroughWS, resources.GetString("btnRegThroughWS.Error"));
			this.btnRegThroughWS.Font = null;
			this.errProv.SetIconAlignment(this.btnRegThroughWS, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnRegThroughWS.IconAlignment"))));
			this.errProv.SetIconPadding(this.btnRegThroughWS, ((int)(resources.GetObject("btnRegThroughWS.IconPadding"))));
			this.btnRegThroughWS.Name = "btnRegThroughWS";
			this.btnRegThroughWS.Click += new System.EventHandler(this.btnRegThroughWS_Click);
			// 
			// errProv
			// 
			this.errProv.ContainerControl = this;
			resources.ApplyResources(this.errProv, "errProv");
			// 
			// pnlRegMethods
			// 
			this.pnlRegMethods.AccessibleDescription = null;
			this.pnlRegMethods.AccessibleName = null;
			resources.ApplyResources(this.pnlRegMethods, "pnlRegMethods");
			this.pnlRegMethods.BackgroundImage = null;
			this.pnlRegMethods.Controls.Add(this.btnRegThroughWS);
			this.pnlRegMethods.Controls.Add(this.lnllblEditCnSettings);
			this.pnlRegMethods.Controls.Add(this.btnPrintReg);
			this.pnlRegMethods.Controls.Add(this.btnEmailReg);
			this.pnlRegMethods.Controls.Add(this.btnSaveRegistration);
			this.errProv.SetError(this.pnlRegMethods, resources.GetString("pnlRegMethods.Error"));
			this.pnlRegMethods.Font = null;
			this.errProv.SetIconAlignment(this.pnlRegMethods, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlRegMethods.IconAlignment"))));
			this.errProv.SetIconPadding(this.pnlRegMethods, ((int)(resources.GetObject("pnlRegMethods.IconPadding"))));
			this.pnlRegMethods.Name = "pnlRegMethods";
			// 
			// lnllblEditCnSettings
			// 
			this.lnllblEditCnSettings.AccessibleDescription = null;
			this.lnllblEditCnSettings.AccessibleName = null;
			resources.ApplyResources(this.lnllblEditCnSettings, "lnllblEditCnSettings");
			this.errProv.SetError(this.lnllblEditCnSettings, resources.GetString("lnllblEditCnSettings.Error"));
			this.lnllblEditCnSettings.Font = null;
			this.errProv.SetIconAlignment(this.lnllblEditCnSettings, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lnllblEditCnSettings.IconAlignment"))));
			this.errProv.SetIconPadding(this.lnllblEditCnSettings, ((int)(resources.GetObject("lnllblEditCnSettings.IconPadding"))));
			this.lnllblEditCnSettings.Name = "lnllblEditCnSettings";
			this.lnllblEditCnSettings.TabStop = true;
			this.lnllblEditCnSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnllblEditCnSettings_LinkClicked);
			// 
			// btnSaveRegistration
			// 
			this.btnSaveRegistration.AccessibleDescription = null;
			this.btnSaveRegistration.AccessibleName = null;
			resources.ApplyResources(this.btnSaveRegistration, "btnSaveRegistration");
			this.btnSaveRegistration.BackgroundImage = null;
			this.errProv.SetError(this.btnSaveRegistration, resources.GetString("btnSaveRegistration.Error"));
			this.btnSaveRegistration.Font = null;
			this.errProv.SetIconAlignment(this.btnSaveRegistration, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnSaveRegistration.IconAlignment"))));
			this.errProv.SetIconPadding(this.btnSaveRegistration, ((int)(resources.GetObject("btnSaveRegistration.IconPadding"))));
			this.btnSaveRegistration.Name = "btnSaveRegistration";
			this.btnSaveRegistration.Click += new System.EventHandler(this.btnSaveRegistration_Click);
			// 
			// RegistrationMethodFrm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.bntCancel;
			this.Controls.Add(this.pnlRegMethods);
			this.Controls.Add(this.grp);
			this.Controls.Add(this.bntCancel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegistrationMethodFrm";
			((System.ComponentModel.ISupportInitialize)(this.errProv)).EndInit();
			this.pnlRegMethods.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
