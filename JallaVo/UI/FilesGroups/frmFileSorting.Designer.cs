namespace JallaVo.UI.FilesGroups
{
	partial class frmFileSorting
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileSorting));
			this.chkEnableSorting = new System.Windows.Forms.CheckBox();
			this.cmbSorting = new System.Windows.Forms.ComboBox();
			this.grpSortDir = new System.Windows.Forms.GroupBox();
			this.grpSortType = new System.Windows.Forms.GroupBox();
			this.pnlSortRegexName = new System.Windows.Forms.Panel();
			this.btnEditSortNameRegex = new System.Windows.Forms.Button();
			this.txtSortRegexName = new System.Windows.Forms.TextBox();
			this.rdbtnSortRegexName = new System.Windows.Forms.RadioButton();
			this.rdbtnSortModifyDate = new System.Windows.Forms.RadioButton();
			this.rdbtnSortSize = new System.Windows.Forms.RadioButton();
			this.rdbtnSortName = new System.Windows.Forms.RadioButton();
			this.pnlSorting = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.errProv = new System.Windows.Forms.ErrorProvider(this.components);
			this.grpSortDir.SuspendLayout();
			this.grpSortType.SuspendLayout();
			this.pnlSortRegexName.SuspendLayout();
			this.pnlSorting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errProv)).BeginInit();
			this.SuspendLayout();
			// 
			// chkEnableSorting
			// 
			resources.ApplyResources(this.chkEnableSorting, "chkEnableSorting");
			this.errProv.SetError(this.chkEnableSorting, resources.GetString("chkEnableSorting.Error"));
			this.errProv.SetIconAlignment(this.chkEnableSorting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkEnableSorting.IconAlignment"))));
			this.errProv.SetIconPadding(this.chkEnableSorting, ((int)(resources.GetObject("chkEnableSorting.IconPadding"))));
			this.chkEnableSorting.Name = "chkEnableSorting";
			this.chkEnableSorting.UseVisualStyleBackColor = true;
			this.chkEnableSorting.CheckedChanged += new System.EventHandler(this.chkEnableSorting_CheckedChanged);
			// 
			// cmbSorting
			// 
			resources.ApplyResources(this.cmbSorting, "cmbSorting");
			this.cmbSorting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.errProv.SetError(this.cmbSorting, resources.GetString("cmbSorting.Error"));
			this.cmbSorting.FormattingEnabled = true;
			this.errProv.SetIconAlignment(this.cmbSorting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbSorting.IconAlignment"))));
			this.errProv.SetIconPadding(this.cmbSorting, ((int)(resources.GetObject("cmbSorting.IconPadding"))));
			this.cmbSorting.Name = "cmbSorting";
			this.cmbSorting.Validating += new System.ComponentModel.CancelEventHandler(this.cmbSorting_Validating);
			this.cmbSorting.Validated += new System.EventHandler(this.cmbSorting_Validated);
			// 
			// grpSortDir
			// 
			resources.ApplyResources(this.grpSortDir, "grpSortDir");
			this.grpSortDir.Controls.Add(this.cmbSorting);
			this.errProv.SetError(this.grpSortDir, resources.GetString("grpSortDir.Error"));
			this.errProv.SetIconAlignment(this.grpSortDir, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpSortDir.IconAlignment"))));
			this.errProv.SetIconPadding(this.grpSortDir, ((int)(resources.GetObject("grpSortDir.IconPadding"))));
			this.grpSortDir.Name = "grpSortDir";
			this.grpSortDir.TabStop = false;
			// 
			// grpSortType
			// 
			resources.ApplyResources(this.grpSortType, "grpSortType");
			this.grpSortType.Controls.Add(this.pnlSortRegexName);
			this.grpSortType.Controls.Add(this.rdbtnSortRegexName);
			this.grpSortType.Controls.Add(this.rdbtnSortModifyDate);
			this.grpSortType.Controls.Add(this.rdbtnSortSize);
			this.grpSortType.Controls.Add(this.rdbtnSortName);
			this.errProv.SetError(this.grpSortType, resources.GetString("grpSortType.Error"));
			this.errProv.SetIconAlignment(this.grpSortType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpSortType.IconAlignment"))));
			this.errProv.SetIconPadding(this.grpSortType, ((int)(resources.GetObject("grpSortType.IconPadding"))));
			this.grpSortType.Name = "grpSortType";
			this.grpSortType.TabStop = false;
			// 
			// pnlSortRegexName
			// 
			resources.ApplyResources(this.pnlSortRegexName, "pnlSortRegexName");
			this.pnlSortRegexName.Controls.Add(this.btnEditSortNameRegex);
			this.pnlSortRegexName.Controls.Add(this.txtSortRegexName);
			this.errProv.SetError(this.pnlSortRegexName, resources.GetString("pnlSortRegexName.Error"));
			this.errProv.SetIconAlignment(this.pnlSortRegexName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlSortRegexName.IconAlignment"))));
			this.errProv.SetIconPadding(this.pnlSortRegexName, ((int)(resources.GetObject("pnlSortRegexName.IconPadding"))));
			this.pnlSortRegexName.Name = "pnlSortRegexName";
			// 
			// btnEditSortNameRegex
			// 
			resources.ApplyResources(this.btnEditSortNameRegex, "btnEditSortNameRegex");
			this.errProv.SetError(this.btnEditSortNameRegex, resources.GetString("btnEditSortNameRegex.Error"));
			this.errProv.SetIconAlignment(this.btnEditSortNameRegex, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnEditSortNameRegex.IconAlignment"))));
			this.errProv.SetIconPadding(this.btnEditSortNameRegex, ((int)(resources.GetObject("btnEditSortNameRegex.IconPadding"))));
			this.btnEditSortNameRegex.Name = "btnEditSortNameRegex";
			this.btnEditSortNameRegex.UseVisualStyleBackColor = true;
			this.btnEditSortNameRegex.Click += new System.EventHandler(this.btnEditSortNameRegex_Click);
			// 
			// txtSortRegexName
			// 
			resources.ApplyResources(this.txtSortRegexName, "txtSortRegexName");
			this.errProv.SetError(this.txtSortRegexName, resources.GetString("txtSortRegexName.Error"));
			this.errProv.SetIconAlignment(this.txtSortRegexName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtSortRegexName.IconAlignment"))));
			this.errProv.SetIconPadding(this.txtSortRegexName, ((int)(resources.GetObject("txtSortRegexName.IconPadding"))));
			this.txtSortRegexName.Name = "txtSortRegexName";
			this.txtSortRegexName.Validating += new System.ComponentModel.CancelEventHandler(this.txtSortRegexName_Validating);
			this.txtSortRegexName.Validated += new System.EventHandler(this.txtSortRegexName_Validated);
			// 
			// rdbtnSortRegexName
			// 
			resources.ApplyResources(this.rdbtnSortRegexName, "rdbtnSortRegexName");
			this.errProv.SetError(this.rdbtnSortRegexName, resources.GetString("rdbtnSortRegexName.Error"));
			this.errProv.SetIconAlignment(this.rdbtnSortRegexName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbtnSortRegexName.IconAlignment"))));
			this.errProv.SetIconPadding(this.rdbtnSortRegexName, ((int)(resources.GetObject("rdbtnSortRegexName.IconPadding"))));
			this.rdbtnSortRegexName.Name = "rdbtnSortRegexName";
			this.rdbtnSortRegexName.UseVisualStyleBackColor = true;
			this.rdbtnSortRegexName.CheckedChanged += new System.EventHandler(this.rdbtnSortRegexName_CheckedChanged);
			// 
			// rdbtnSortModifyDate
			// 
			resources.ApplyResources(this.rdbtnSortModifyDate, "rdbtnSortModifyDate");
			this.errProv.SetError(this.rdbtnSortModifyDate, resources.GetString("rdbtnSortModifyDate.Error"));
			this.errProv.SetIconAlignment(this.rdbtnSortModifyDate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbtnSortModifyDate.IconAlignment"))));
			this.errProv.SetIconPadding(this.rdbtnSortModifyDate, ((int)(resources.GetObject("rdbtnSortModifyDate.IconPadding"))));
			this.rdbtnSortModifyDate.Name = "rdbtnSortModifyDate";
			this.rdbtnSortModifyDate.UseVisualStyleBackColor = true;
			// 
			// rdbtnSortSize
			// 
			resources.ApplyResources(this.rdbtnSortSize, "rdbtnSortSize");
			this.errProv.SetError(this.rdbtnSortSize, resources.GetString("rdbtnSortSize.Error"));
			this.errProv.SetIconAlignment(this.rdbtnSortSize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbtnSortSize.IconAlignment"))));
			this.errProv.SetIconPadding(this.rdbtnSortSize, ((int)(resources.GetObject("rdbtnSortSize.IconPadding"))));
			this.rdbtnSortSize.Name = "rdbtnSortSize";
			this.rdbtnSortSize.UseVisualStyleBackColor = true;
			// 
			// rdbtnSortName
			// 
			resources.ApplyResources(this.rdbtnSortName, "rdbtnSortName");
			this.rdbtnSortName.Checked = true;
			this.errProv.SetError(this.rdbtnSortName, resources.GetString("rdbtnSortName.Error"));
			this.errProv.SetIconAlignment(this.rdbtnSortName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbtnSortName.IconAlignment"))));
			this.errProv.SetIconPadding(this.rdbtnSortName, ((int)(resources.GetObject("rdbtnSortName.IconPadding"))));
			this.rdbtnSortName.Name = "rdbtnSortName";
			this.rdbtnSortName.TabStop = true;
			this.rdbtnSortName.UseVisualStyleBackColor = true;
			// 
			// pnlSorting
			// 
			resources.ApplyResources(this.pnlSorting, "pnlSorting");
			this.pnlSorting.Controls.Add(this.grpSortType);
			this.pnlSorting.Controls.Add(this.grpSortDir);
			this.errProv.SetError(this.pnlSorting, resources.GetString("pnlSorting.Error"));
			this.errProv.SetIconAlignment(this.pnlSorting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlSorting.IconAlignment"))));
			this.errProv.SetIconPadding(this.pnlSorting, ((int)(resources.GetObject("pnlSorting.IconPadding"))));
			this.pnlSorting.Name = "pnlSorting";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.errProv.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
			this.errProv.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
			this.errProv.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.errProv.SetError(this.btnOK, resources.GetString("btnOK.Error"));
			this.errProv.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
			this.errProv.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.errProv.SetError(this.groupBox3, resources.GetString("groupBox3.Error"));
			this.errProv.SetIconAlignment(this.groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
			this.errProv.SetIconPadding(this.groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// errProv
			// 
			this.errProv.ContainerControl = this;
			resources.ApplyResources(this.errProv, "errProv");
			// 
			// frmFileSorting
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pnlSorting);
			this.Controls.Add(this.chkEnableSorting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmFileSorting";
			this.grpSortDir.ResumeLayout(false);
			this.grpSortType.ResumeLayout(false);
			this.grpSortType.PerformLayout();
			this.pnlSortRegexName.ResumeLayout(false);
			this.pnlSortRegexName.PerformLayout();
			this.pnlSorting.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errProv)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.CheckBox chkEnableSorting;
		private System.Windows.Forms.ComboBox cmbSorting;
		private System.Windows.Forms.GroupBox grpSortDir;
		private System.Windows.Forms.GroupBox grpSortType;
		private System.Windows.Forms.RadioButton rdbtnSortRegexName;
		private System.Windows.Forms.RadioButton rdbtnSortModifyDate;
		private System.Windows.Forms.RadioButton rdbtnSortSize;
		private System.Windows.Forms.RadioButton rdbtnSortName;
		private System.Windows.Forms.Panel pnlSorting;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel pnlSortRegexName;
		private System.Windows.Forms.TextBox txtSortRegexName;
		private System.Windows.Forms.ErrorProvider errProv;
		private System.Windows.Forms.Button btnEditSortNameRegex;
	}
}
