namespace JallaVo.UI
{
    partial class frmFileLocation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private JallaVo.UI.FileDestinationOptions.FileDestinationChanger fileDestinationChanger;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileLocation));
            this.fileDestinationChanger = new JallaVo.UI.FileDestinationOptions.FileDestinationChanger();
            this.grpFileLocation = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMask = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtParamsEdtrRenameFormat = new JallaVo.UI.CustomControls.TextParamsEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.grpRenameFiles = new System.Windows.Forms.GroupBox();
            this.chkRenameFiles = new System.Windows.Forms.CheckBox();
            this.tbCtrlMain = new System.Windows.Forms.TabControl();
            this.tbPageLocation = new System.Windows.Forms.TabPage();
            this.chkDontPrintFiles = new System.Windows.Forms.CheckBox();
            this.tbPagePrintCfg = new System.Windows.Forms.TabPage();
            this.ucPrinterOptions = new ucBasePrinterOptions();
            this.tabPageFilesGroup = new System.Windows.Forms.TabPage();
            this.filesGroupEditor = new JallaVo.UI.FilesGroups.FilesGroupEditor();
            this.grpFileLocation.SuspendLayout();
            this.grpRenameFiles.SuspendLayout();
            this.tbCtrlMain.SuspendLayout();
            this.tbPageLocation.SuspendLayout();
            this.tbPagePrintCfg.SuspendLayout();
            this.tabPageFilesGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileDestinationChanger
            // 
            resources.ApplyResources(this.fileDestinationChanger, "fileDestinationChanger");
            this.fileDestinationChanger.Name = "fileDestinationChanger";
            // 
            // grpFileLocation
            // 
            resources.ApplyResources(this.grpFileLocation, "grpFileLocation");
            this.grpFileLocation.Controls.Add(this.label1);
            this.grpFileLocation.Controls.Add(this.txtMask);
            this.grpFileLocation.Controls.Add(this.fileDestinationChanger);
            this.grpFileLocation.Name = "grpFileLocation";
            this.grpFileLocation.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtMask
            // 
            resources.ApplyResources(this.txtMask, "txtMask");
            this.txtMask.Name = "txtMask";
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
            // txtParamsEdtrRenameFormat
            // 
            resources.ApplyResources(this.txtParamsEdtrRenameFormat, "txtParamsEdtrRenameFormat");
            this.txtParamsEdtrRenameFormat.ExpandedValue = "";
            this.txtParamsEdtrRenameFormat.Name = "txtParamsEdtrRenameFormat";
            this.txtParamsEdtrRenameFormat.ParamBtnWidth = 76;
            this.txtParamsEdtrRenameFormat.Value = null;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // grpRenameFiles
            // 
            resources.ApplyResources(this.grpRenameFiles, "grpRenameFiles");
            this.grpRenameFiles.Controls.Add(this.label2);
            this.grpRenameFiles.Controls.Add(this.txtParamsEdtrRenameFormat);
            this.grpRenameFiles.Name = "grpRenameFiles";
            this.grpRenameFiles.TabStop = false;
            // 
            // chkRenameFiles
            // 
            resources.ApplyResources(this.chkRenameFiles, "chkRenameFiles");
            this.chkRenameFiles.Name = "chkRenameFiles";
            this.chkRenameFiles.UseVisualStyleBackColor = true;
            this.chkRenameFiles.CheckedChanged += new System.EventHandler(this.chkRenameFiles_CheckedChanged);
            // 
            // tbCtrlMain
            // 
            resources.ApplyResources(this.tbCtrlMain, "tbCtrlMain");
            this.tbCtrlMain.Controls.Add(this.tbPageLocation);
            this.tbCtrlMain.Controls.Add(this.tbPagePrintCfg);
            this.tbCtrlMain.Controls.Add(this.tabPageFilesGroup);
            this.tbCtrlMain.Name = "tbCtrlMain";
            this.tbCtrlMain.SelectedIndex = 0;
            // 
            // tbPageLocation
            // 
            resources.ApplyResources(this.tbPageLocation, "tbPageLocation");
            this.tbPageLocation.Controls.Add(this.chkDontPrintFiles);
            this.tbPageLocation.Controls.Add(this.grpFileLocation);
            this.tbPageLocation.Controls.Add(this.chkRenameFiles);
            this.tbPageLocation.Controls.Add(this.grpRenameFiles);
            this.tbPageLocation.Name = "tbPageLocation";
            this.tbPageLocation.UseVisualStyleBackColor = true;
            // 
            // chkDontPrintFiles
            // 
            resources.ApplyResources(this.chkDontPrintFiles, "chkDontPrintFiles");
            this.chkDontPrintFiles.Name = "chkDontPrintFiles";
            this.chkDontPrintFiles.UseVisualStyleBackColor = true;
            this.chkDontPrintFiles.CheckedChanged += new System.EventHandler(this.chkDontPrintFiles_CheckedChanged);
            // 
            // tbPagePrintCfg
            // 
            resources.ApplyResources(this.tbPagePrintCfg, "tbPagePrintCfg");
            this.tbPagePrintCfg.Controls.Add(this.ucPrinterOptions);
            this.tbPagePrintCfg.Name = "tbPagePrintCfg";
            this.tbPagePrintCfg.UseVisualStyleBackColor = true;
            // 
            // ucPrinterOptions
            // 
            resources.ApplyResources(this.ucPrinterOptions, "ucPrinterOptions");
            this.ucPrinterOptions.Name = "ucPrinterOptions";
            // 
            // tabPageFilesGroup
            // 
            resources.ApplyResources(this.tabPageFilesGroup, "tabPageFilesGroup");
            this.tabPageFilesGroup.Controls.Add(this.filesGroupEditor);
            this.tabPageFilesGroup.Name = "tabPageFilesGroup";
            this.tabPageFilesGroup.UseVisualStyleBackColor = true;
            // 
            // filesGroupEditor
            // 
            resources.ApplyResources(this.filesGroupEditor, "filesGroupEditor");
            this.filesGroupEditor.Name = "filesGroupEditor";
            // 
            // frmFileLocation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbCtrlMain);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmFileLocation";
            this.grpFileLocation.ResumeLayout(false);
            this.grpFileLocation.PerformLayout();
            this.grpRenameFiles.ResumeLayout(false);
            this.grpRenameFiles.PerformLayout();
            this.tbCtrlMain.ResumeLayout(false);
            this.tbPageLocation.ResumeLayout(false);
            this.tbPageLocation.PerformLayout();
            this.tbPagePrintCfg.ResumeLayout(false);
            this.tabPageFilesGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpFileLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMask;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private CustomControls.TextParamsEditor txtParamsEdtrRenameFormat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpRenameFiles;
        private System.Windows.Forms.CheckBox chkRenameFiles;
        private System.Windows.Forms.TabControl tbCtrlMain;
        private System.Windows.Forms.TabPage tbPageLocation;
        private System.Windows.Forms.TabPage tbPagePrintCfg;
        private ucBasePrinterOptions ucPrinterOptions;
        private System.Windows.Forms.TabPage tabPageFilesGroup;
        private FilesGroups.FilesGroupEditor filesGroupEditor;
        private System.Windows.Forms.CheckBox chkDontPrintFiles;
    }
}
