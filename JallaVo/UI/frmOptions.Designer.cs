namespace JallaVo.UI
{
    partial class frmOptions
    {
        System.ComponentModel.IContainer components = null;
        System.Windows.Forms.TabControl tabControl1;
        System.Windows.Forms.TabPage tabPage1;
        System.Windows.Forms.TabPage tbPageScheduleInfo;
        System.Windows.Forms.Button btnCancel;
        System.Windows.Forms.Button btnOK;
        System.Windows.Forms.TabPage tbPageMisc;
        System.Windows.Forms.GroupBox grpFileLocations;
        System.Windows.Forms.GroupBox groupBox1;
        System.Windows.Forms.Label lblPaSucceededFiles;
        System.Windows.Forms.ComboBox cmbPrinters;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label5;
        JallaVo.UI.FileDestinationOptions.FileDestinationChanger fdcTempLocation;
        JallaVo.UI.CustomControls.ucFileLocations ucFileLocations;
        ucScheduleCfgEditor ucScheduleCfgEditor;
		System.Windows.Forms.Label lblPaFailedFiles;
		System.Windows.Forms.Label label4;
		System.Windows.Forms.NumericUpDown numDelayTime;
		System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkPrintUnkownFilesSelf;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtExtsToPrintSelf;
        private System.Windows.Forms.Label lblExtsToPrintSelf;
        private System.Windows.Forms.CheckBox chkForceAdobeForPdf;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnRestoreOptionsFrom;
        private System.Windows.Forms.Button btnSaveOptionsTo;
        private System.Windows.Forms.SaveFileDialog sfdOptions;
        private System.Windows.Forms.OpenFileDialog ofdOptions;
        private System.Windows.Forms.TextBox txtPaSucceededFiles;
        private System.Windows.Forms.TextBox txtPaFailedFiles;
        private System.Windows.Forms.Button btnEditPaFailedFiles;
        private System.Windows.Forms.Button btnEditPaSucceededFiles;
        private System.Windows.Forms.CheckBox chkLimitToOneInstance;
        private System.Windows.Forms.ErrorProvider errProv;
        private System.Windows.Forms.LinkLabel lnklblResetExtsToPrintSelf;
        private System.Windows.Forms.LinkLabel lnkBackupSettings;
        private System.Windows.Forms.LinkLabel lnkRestoreSettings;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnEditPaFailedFiles = new System.Windows.Forms.Button();
            this.btnEditPaSucceededFiles = new System.Windows.Forms.Button();
            this.txtPaFailedFiles = new System.Windows.Forms.TextBox();
            this.txtPaSucceededFiles = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numDelayTime = new System.Windows.Forms.NumericUpDown();
            this.lblPaFailedFiles = new System.Windows.Forms.Label();
            this.lblPaSucceededFiles = new System.Windows.Forms.Label();
            this.cmbPrinters = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpFileLocations = new System.Windows.Forms.GroupBox();
            this.ucFileLocations = new JallaVo.UI.CustomControls.ucFileLocations();
            this.tbPageScheduleInfo = new System.Windows.Forms.TabPage();
            this.ucScheduleCfgEditor = new ucScheduleCfgEditor();
            this.tbPageMisc = new System.Windows.Forms.TabPage();
            this.lnkBackupSettings = new System.Windows.Forms.LinkLabel();
            this.lnkRestoreSettings = new System.Windows.Forms.LinkLabel();
            this.lnklblResetExtsToPrintSelf = new System.Windows.Forms.LinkLabel();
            this.chkLimitToOneInstance = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnRestoreOptionsFrom = new System.Windows.Forms.Button();
            this.btnSaveOptionsTo = new System.Windows.Forms.Button();
            this.chkForceAdobeForPdf = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtExtsToPrintSelf = new System.Windows.Forms.TextBox();
            this.lblExtsToPrintSelf = new System.Windows.Forms.Label();
            this.chkPrintUnkownFilesSelf = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.fdcTempLocation = new JallaVo.UI.FileDestinationOptions.FileDestinationChanger();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.sfdOptions = new System.Windows.Forms.SaveFileDialog();
            this.ofdOptions = new System.Windows.Forms.OpenFileDialog();
            this.errProv = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDelayTime)).BeginInit();
            this.grpFileLocations.SuspendLayout();
            this.tbPageScheduleInfo.SuspendLayout();
            this.tbPageMisc.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProv)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tbPageScheduleInfo);
            this.tabControl1.Controls.Add(this.tbPageMisc);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.grpFileLocations);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnEditPaFailedFiles);
            this.groupBox1.Controls.Add(this.btnEditPaSucceededFiles);
            this.groupBox1.Controls.Add(this.txtPaFailedFiles);
            this.groupBox1.Controls.Add(this.txtPaSucceededFiles);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numDelayTime);
            this.groupBox1.Controls.Add(this.lblPaFailedFiles);
            this.groupBox1.Controls.Add(this.lblPaSucceededFiles);
            this.groupBox1.Controls.Add(this.cmbPrinters);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnEditPaFailedFiles
            // 
            resources.ApplyResources(this.btnEditPaFailedFiles, "btnEditPaFailedFiles");
            this.btnEditPaFailedFiles.Name = "btnEditPaFailedFiles";
            this.btnEditPaFailedFiles.UseVisualStyleBackColor = true;
            this.btnEditPaFailedFiles.Click += new System.EventHandler(this.btnEditPoFailedFiles_Click);
            // 
            // btnEditPaSucceededFiles
            // 
            resources.ApplyResources(this.btnEditPaSucceededFiles, "btnEditPaSucceededFiles");
            this.btnEditPaSucceededFiles.Name = "btnEditPaSucceededFiles";
            this.btnEditPaSucceededFiles.UseVisualStyleBackColor = true;
            this.btnEditPaSucceededFiles.Click += new System.EventHandler(this.btnEditPoSucceededFiles_Click);
            // 
            // txtPaFailedFiles
            // 
            resources.ApplyResources(this.txtPaFailedFiles, "txtPaFailedFiles");
            this.txtPaFailedFiles.Name = "txtPaFailedFiles";
            this.txtPaFailedFiles.ReadOnly = true;
            // 
            // txtPaSucceededFiles
            // 
            resources.ApplyResources(this.txtPaSucceededFiles, "txtPaSucceededFiles");
            this.txtPaSucceededFiles.Name = "txtPaSucceededFiles";
            this.txtPaSucceededFiles.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numDelayTime
            // 
            resources.ApplyResources(this.numDelayTime, "numDelayTime");
            this.numDelayTime.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numDelayTime.Name = "numDelayTime";
            // 
            // lblPaFailedFiles
            // 
            resources.ApplyResources(this.lblPaFailedFiles, "lblPaFailedFiles");
            this.lblPaFailedFiles.Name = "lblPaFailedFiles";
            // 
            // lblPaSucceededFiles
            // 
            resources.ApplyResources(this.lblPaSucceededFiles, "lblPaSucceededFiles");
            this.lblPaSucceededFiles.Name = "lblPaSucceededFiles";
            // 
            // cmbPrinters
            // 
            this.cmbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinters.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPrinters, "cmbPrinters");
            this.cmbPrinters.Name = "cmbPrinters";
            this.cmbPrinters.SelectedIndexChanged += new System.EventHandler(this.cmbPrinters_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // grpFileLocations
            // 
            resources.ApplyResources(this.grpFileLocations, "grpFileLocations");
            this.grpFileLocations.Controls.Add(this.ucFileLocations);
            this.grpFileLocations.Name = "grpFileLocations";
            this.grpFileLocations.TabStop = false;
            // 
            // ucFileLocations
            // 
            this.ucFileLocations.FileLocations = null;
            resources.ApplyResources(this.ucFileLocations, "ucFileLocations");
            this.ucFileLocations.Name = "ucFileLocations";
            this.ucFileLocations.PrinterName = null;
            // 
            // tbPageScheduleInfo
            // 
            this.tbPageScheduleInfo.Controls.Add(this.ucScheduleCfgEditor);
            resources.ApplyResources(this.tbPageScheduleInfo, "tbPageScheduleInfo");
            this.tbPageScheduleInfo.Name = "tbPageScheduleInfo";
            this.tbPageScheduleInfo.UseVisualStyleBackColor = true;
            // 
            // ucScheduleCfgEditor
            // 
            this.ucScheduleCfgEditor.Cfg = null;
            resources.ApplyResources(this.ucScheduleCfgEditor, "ucScheduleCfgEditor");
            this.ucScheduleCfgEditor.Name = "ucScheduleCfgEditor";
            // 
            // tbPageMisc
            // 
            this.tbPageMisc.Controls.Add(this.lnkBackupSettings);
            this.tbPageMisc.Controls.Add(this.lnkRestoreSettings);
            this.tbPageMisc.Controls.Add(this.lnklblResetExtsToPrintSelf);
            this.tbPageMisc.Controls.Add(this.chkLimitToOneInstance);
            this.tbPageMisc.Controls.Add(this.groupBox2);
            this.tbPageMisc.Controls.Add(this.chkForceAdobeForPdf);
            this.tbPageMisc.Controls.Add(this.label8);
            this.tbPageMisc.Controls.Add(this.txtExtsToPrintSelf);
            this.tbPageMisc.Controls.Add(this.lblExtsToPrintSelf);
            this.tbPageMisc.Controls.Add(this.chkPrintUnkownFilesSelf);
            this.tbPageMisc.Controls.Add(this.label5);
            this.tbPageMisc.Controls.Add(this.fdcTempLocation);
            resources.ApplyResources(this.tbPageMisc, "tbPageMisc");
            this.tbPageMisc.Name = "tbPageMisc";
            this.tbPageMisc.UseVisualStyleBackColor = true;
            // 
            // lnkBackupSettings
            // 
            resources.ApplyResources(this.lnkBackupSettings, "lnkBackupSettings");
            this.lnkBackupSettings.Name = "lnkBackupSettings";
            this.lnkBackupSettings.TabStop = true;
            this.lnkBackupSettings.Click += new System.EventHandler(this.btnSaveOptionsTo_Click);
            // 
            // lnkRestoreSettings
            // 
            resources.ApplyResources(this.lnkRestoreSettings, "lnkRestoreSettings");
            this.lnkRestoreSettings.Name = "lnkRestoreSettings";
            this.lnkRestoreSettings.TabStop = true;
            this.lnkRestoreSettings.Click += new System.EventHandler(this.btnRestoreOptionsFrom_Click);
            // 
            // lnklblResetExtsToPrintSelf
            // 
            resources.ApplyResources(this.lnklblResetExtsToPrintSelf, "lnklblResetExtsToPrintSelf");
            this.lnklblResetExtsToPrintSelf.Name = "lnklblResetExtsToPrintSelf";
            this.lnklblResetExtsToPrintSelf.CausesValidation = false;
            this.lnklblResetExtsToPrintSelf.TabStop = true;
            this.lnklblResetExtsToPrintSelf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblResetExtsToPrintSelf_LinkClicked);
            // 
            // chkLimitToOneInstance
            // 
            resources.ApplyResources(this.chkLimitToOneInstance, "chkLimitToOneInstance");
            this.chkLimitToOneInstance.Name = "chkLimitToOneInstance";
            this.chkLimitToOneInstance.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.btnRestoreOptionsFrom);
            this.groupBox2.Controls.Add(this.btnSaveOptionsTo);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // btnRestoreOptionsFrom
            // 
            resources.ApplyResources(this.btnRestoreOptionsFrom, "btnRestoreOptionsFrom");
            this.btnRestoreOptionsFrom.Name = "btnRestoreOptionsFrom";
            this.btnRestoreOptionsFrom.UseVisualStyleBackColor = true;
            this.btnRestoreOptionsFrom.Click += new System.EventHandler(this.btnRestoreOptionsFrom_Click);
            // 
            // btnSaveOptionsTo
            // 
            resources.ApplyResources(this.btnSaveOptionsTo, "btnSaveOptionsTo");
            this.btnSaveOptionsTo.Name = "btnSaveOptionsTo";
            this.btnSaveOptionsTo.UseVisualStyleBackColor = true;
            this.btnSaveOptionsTo.Click += new System.EventHandler(this.btnSaveOptionsTo_Click);
            // 
            // chkForceAdobeForPdf
            // 
            resources.ApplyResources(this.chkForceAdobeForPdf, "chkForceAdobeForPdf");
            this.chkForceAdobeForPdf.Name = "chkForceAdobeForPdf";
            this.chkForceAdobeForPdf.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Name = "label8";
            // 
            // txtExtsToPrintSelf
            // 
            resources.ApplyResources(this.txtExtsToPrintSelf, "txtExtsToPrintSelf");
            this.txtExtsToPrintSelf.Name = "txtExtsToPrintSelf";
            this.txtExtsToPrintSelf.Validating += new System.ComponentModel.CancelEventHandler(this.txtExtsToPrintSelf_Validating);
            // 
            // lblExtsToPrintSelf
            // 
            resources.ApplyResources(this.lblExtsToPrintSelf, "lblExtsToPrintSelf");
            this.lblExtsToPrintSelf.Name = "lblExtsToPrintSelf";
            // 
            // chkPrintUnkownFilesSelf
            // 
            resources.ApplyResources(this.chkPrintUnkownFilesSelf, "chkPrintUnkownFilesSelf");
            this.chkPrintUnkownFilesSelf.Name = "chkPrintUnkownFilesSelf";
            this.chkPrintUnkownFilesSelf.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // fdcTempLocation
            // 
            this.fdcTempLocation.DestinationExampleVisible = false;
            this.fdcTempLocation.DestinationTypeVisible = false;
            resources.ApplyResources(this.fdcTempLocation, "fdcTempLocation");
            this.fdcTempLocation.Name = "fdcTempLocation";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errProv
            // 
            this.errProv.ContainerControl = this;
            // 
            // frmOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmOptions";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDelayTime)).EndInit();
            this.grpFileLocations.ResumeLayout(false);
            this.tbPageScheduleInfo.ResumeLayout(false);
            this.tbPageMisc.ResumeLayout(false);
            this.tbPageMisc.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
