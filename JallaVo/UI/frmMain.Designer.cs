using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using JallaVo.UI;
using JallaVo.Logic;
using JallaVo.Properties;
using JallaVo.UI.CustomControls;
using MileNex;

namespace JallaVo.UI {
	public partial class frmMain : frmBase {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnManualOneTimeStart;
		private ucLogEntriesViewer logEntriesViewer;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuExit;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuOptions;
		private ToolStripMenuItem mnuLanguage;
		private ProgressBar progProcess;
		private Label lblProgInfo;
		private Label label1;
		private Label label2;
		private TextBox txtPrevCheckTime;
		private ElevatedPanel elevatedPanel1;
		private NotifyIcon notifyIcon;
		private ContextMenuStrip cMnuNotify;
		private ToolStripMenuItem mnuNotifyOptions;
		private ToolStripMenuItem mnuNotifyExit;
		private ToolStripMenuItem mnuNotifyHideShowMain;
		private Panel pnlGeneralInfo;
		private Panel pnlTimeInfo;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem mnuHelp;
		private ToolStripMenuItem mnuAbout;
		private Button btnStartStop;
		private FlowLayoutPanel flowpnlStartStop;
		private ToolStripMenuItem mnuStartChecking;
		private ToolStripMenuItem mnuStopChecking;
		private ToolStripSeparator toolStripSeparator2;
		private TextBox txtScheduled;
		private Label label4;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem mnuNotifyActivation;
		private ToolStripMenuItem mnuNotifyAbout;
		private ToolStripMenuItem mnuActivation;
		private ToolStripMenuItem mnuUserInfo;
		private ToolStripMenuItem mnuShowLog;
		private ToolStripSeparator toolStripSeparator4;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			FileProcessor = null;
			scheduler = null;
			if( disposing && (components != null) ) {
				FPActivation.Instance.ActivatedVersionChanged -= Instance_ActivatedVersionChanged;
				components.Dispose();
				// Mono's NotifyIcon does not join the container it is given, and its finalizer
				// fails once the X connection is gone.
				notifyIcon.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.txtPrevCheckTime = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblProgInfo = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.progProcess = new System.Windows.Forms.ProgressBar();
			this.logEntriesViewer = new JallaVo.UI.ucLogEntriesViewer();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStartChecking = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStopChecking = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuActivation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUserInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShowLog = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.elevatedPanel1 = new JallaVo.UI.CustomControls.ElevatedPanel();
			this.pnlGeneralInfo = new System.Windows.Forms.Panel();
			this.pnlTimeInfo = new System.Windows.Forms.Panel();
			this.txtScheduled = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnManualOneTimeStart = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.cMnuNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuNotifyHideShowMain = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNotifyOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuNotifyActivation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNotifyAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuNotifyExit = new System.Windows.Forms.ToolStripMenuItem();
			this.btnStartStop = new System.Windows.Forms.Button();
			this.flowpnlStartStop = new System.Windows.Forms.FlowLayoutPanel();
			this.menuStrip1.SuspendLayout();
			this.elevatedPanel1.SuspendLayout();
			this.pnlGeneralInfo.SuspendLayout();
			this.pnlTimeInfo.SuspendLayout();
			this.cMnuNotify.SuspendLayout();
			this.flowpnlStartStop.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtPrevCheckTime
			// 
			resources.ApplyResources(this.txtPrevCheckTime, "txtPrevCheckTime");
			this.txtPrevCheckTime.Name = "txtPrevCheckTime";
			this.txtPrevCheckTime.ReadOnly = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			// 
			// lblProgInfo
			// 
			resources.ApplyResources(this.lblProgInfo, "lblProgInfo");
			this.lblProgInfo.Name = "lblProgInfo";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// progProcess
			// 
			resources.ApplyResources(this.progProcess, "progProcess");
			this.progProcess.Name = "progProcess";
			// 
			// logEntriesViewer
			// 
			resources.ApplyResources(this.logEntriesViewer, "logEntriesViewer");
			this.logEntriesViewer.Name = "logEntriesViewer";
			// 
			// menuStrip1
			// 
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuHelp});
			this.menuStrip1.Name = "menuStrip1";
			// 
			// mnuFile
			// 
			resources.ApplyResources(this.mnuFile, "mnuFile");
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStartChecking,
            this.mnuStopChecking,
            this.toolStripSeparator2,
            this.mnuExit});
			this.mnuFile.Name = "mnuFile";
			// 
			// mnuStartChecking
			// 
			resources.ApplyResources(this.mnuStartChecking, "mnuStartChecking");
			this.mnuStartChecking.Image = global::JallaVo.Properties.Resources.start;
			this.mnuStartChecking.Name = "mnuStartChecking";
			this.mnuStartChecking.Click += new System.EventHandler(this.mnuStartChecking_Click);
			// 
			// mnuStopChecking
			// 
			resources.ApplyResources(this.mnuStopChecking, "mnuStopChecking");
			this.mnuStopChecking.Image = global::JallaVo.Properties.Resources.stop;
			this.mnuStopChecking.Name = "mnuStopChecking";
			this.mnuStopChecking.Click += new System.EventHandler(this.mnuStopChecking_Click);
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// mnuExit
			// 
			resources.ApplyResources(this.mnuExit, "mnuExit");
			this.mnuExit.Image = global::JallaVo.Properties.Resources.exit;
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuEdit
			// 
			resources.ApplyResources(this.mnuEdit, "mnuEdit");
			this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOptions,
            this.mnuActivation,
            this.mnuUserInfo,
            this.mnuLanguage});
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.DropDownOpening += new System.EventHandler(this.mnuEdit_DropDownOpening);
			// 
			// mnuOptions
			// 
			resources.ApplyResources(this.mnuOptions, "mnuOptions");
			this.mnuOptions.Image = global::JallaVo.Properties.Resources.options;
			this.mnuOptions.Name = "mnuOptions";
			this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
			// 
			// mnuActivation
			// 
			resources.ApplyResources(this.mnuActivation, "mnuActivation");
			this.mnuActivation.Name = "mnuActivation";
			this.mnuActivation.Click += new System.EventHandler(this.mnuActivation_Click);
			// 
			// mnuUserInfo
			// 
			resources.ApplyResources(this.mnuUserInfo, "mnuUserInfo");
			this.mnuUserInfo.Name = "mnuUserInfo";
			this.mnuUserInfo.Click += new System.EventHandler(this.mnuUserInfo_Click);
			// 
			// mnuLanguage
			// 
			resources.ApplyResources(this.mnuLanguage, "mnuLanguage");
			this.mnuLanguage.Name = "mnuLanguage";
			// 
			// mnuHelp
			// 
			resources.ApplyResources(this.mnuHelp, "mnuHelp");
			this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowLog,
            this.toolStripSeparator4,
            this.mnuAbout});
			this.mnuHelp.Name = "mnuHelp";
			// 
			// mnuShowLog
			// 
			resources.ApplyResources(this.mnuShowLog, "mnuShowLog");
			this.mnuShowLog.Name = "mnuShowLog";
			this.mnuShowLog.Click += new System.EventHandler(this.mnuShowLog_Click);
			// 
			// toolStripSeparator4
			// 
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// mnuAbout
			// 
			resources.ApplyResources(this.mnuAbout, "mnuAbout");
			this.mnuAbout.Name = "mnuAbout";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// elevatedPanel1
			// 
			resources.ApplyResources(this.elevatedPanel1, "elevatedPanel1");
			this.elevatedPanel1.Controls.Add(this.pnlGeneralInfo);
			this.elevatedPanel1.Controls.Add(this.pnlTimeInfo);
			this.elevatedPanel1.Name = "elevatedPanel1";
			// 
			// pnlGeneralInfo
			// 
			resources.ApplyResources(this.pnlGeneralInfo, "pnlGeneralInfo");
			this.pnlGeneralInfo.BackColor = System.Drawing.Color.Transparent;
			this.pnlGeneralInfo.Controls.Add(this.logEntriesViewer);
			this.pnlGeneralInfo.Controls.Add(this.progProcess);
			this.pnlGeneralInfo.Controls.Add(this.lblProgInfo);
			this.pnlGeneralInfo.Controls.Add(this.label1);
			this.pnlGeneralInfo.Name = "pnlGeneralInfo";
			// 
			// pnlTimeInfo
			// 
			resources.ApplyResources(this.pnlTimeInfo, "pnlTimeInfo");
			this.pnlTimeInfo.BackColor = System.Drawing.Color.Transparent;
			this.pnlTimeInfo.Controls.Add(this.txtScheduled);
			this.pnlTimeInfo.Controls.Add(this.label4);
			this.pnlTimeInfo.Controls.Add(this.txtPrevCheckTime);
			this.pnlTimeInfo.Controls.Add(this.label2);
			this.pnlTimeInfo.Name = "pnlTimeInfo";
			// 
			// txtScheduled
			// 
			resources.ApplyResources(this.txtScheduled, "txtScheduled");
			this.txtScheduled.Name = "txtScheduled";
			this.txtScheduled.ReadOnly = true;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Name = "label4";
			// 
			// btnManualOneTimeStart
			// 
			resources.ApplyResources(this.btnManualOneTimeStart, "btnManualOneTimeStart");
			this.btnManualOneTimeStart.Image = global::JallaVo.Properties.Resources.start;
			this.btnManualOneTimeStart.Name = "btnManualOneTimeStart";
			this.btnManualOneTimeStart.UseVisualStyleBackColor = true;
			this.btnManualOneTimeStart.Click += new System.EventHandler(this.btnStartFileProcess_Click);
			// 
			// btnExit
			// 
			resources.ApplyResources(this.btnExit, "btnExit");
			this.btnExit.Image = global::JallaVo.Properties.Resources.exit;
			this.btnExit.Name = "btnExit";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// notifyIcon
			// 
			resources.ApplyResources(this.notifyIcon, "notifyIcon");
			this.notifyIcon.ContextMenuStrip = this.cMnuNotify;
			this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
			// 
			// cMnuNotify
			// 
			resources.ApplyResources(this.cMnuNotify, "cMnuNotify");
			this.cMnuNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNotifyHideShowMain,
            this.mnuNotifyOptions,
            this.toolStripSeparator3,
            this.mnuNotifyActivation,
            this.mnuNotifyAbout,
            this.toolStripSeparator1,
            this.mnuNotifyExit});
			this.cMnuNotify.Name = "cMnuNotify";
			this.cMnuNotify.Opening += new System.ComponentModel.CancelEventHandler(this.cMnuNotify_Opening);
			// 
			// mnuNotifyHideShowMain
			// 
			resources.ApplyResources(this.mnuNotifyHideShowMain, "mnuNotifyHideShowMain");
			this.mnuNotifyHideShowMain.Name = "mnuNotifyHideShowMain";
			this.mnuNotifyHideShowMain.Click += new System.EventHandler(this.mnuNotifyHideShowMain_Click);
			// 
			// mnuNotifyOptions
			// 
			resources.ApplyResources(this.mnuNotifyOptions, "mnuNotifyOptions");
			this.mnuNotifyOptions.Image = global::JallaVo.Properties.Resources.options;
			this.mnuNotifyOptions.Name = "mnuNotifyOptions";
			this.mnuNotifyOptions.Click += new System.EventHandler(this.mnuNotifyOptions_Click);
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// mnuNotifyActivation
			// 
			resources.ApplyResources(this.mnuNotifyActivation, "mnuNotifyActivation");
			this.mnuNotifyActivation.Name = "mnuNotifyActivation";
			this.mnuNotifyActivation.Click += new System.EventHandler(this.mnuNotifyActivation_Click);
			// 
			// mnuNotifyAbout
			// 
			resources.ApplyResources(this.mnuNotifyAbout, "mnuNotifyAbout");
			this.mnuNotifyAbout.Name = "mnuNotifyAbout";
			this.mnuNotifyAbout.Click += new System.EventHandler(this.mnuNotifyAbout_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// mnuNotifyExit
			// 
			resources.ApplyResources(this.mnuNotifyExit, "mnuNotifyExit");
			this.mnuNotifyExit.Image = global::JallaVo.Properties.Resources.exit;
			this.mnuNotifyExit.Name = "mnuNotifyExit";
			this.mnuNotifyExit.Click += new System.EventHandler(this.mnuNotifyExit_Click);
			// 
			// btnStartStop
			// 
			resources.ApplyResources(this.btnStartStop, "btnStartStop");
			this.btnStartStop.Image = global::JallaVo.Properties.Resources.start;
			this.btnStartStop.Name = "btnStartStop";
			this.btnStartStop.UseVisualStyleBackColor = true;
			this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
			// 
			// flowpnlStartStop
			// 
			resources.ApplyResources(this.flowpnlStartStop, "flowpnlStartStop");
			this.flowpnlStartStop.Controls.Add(this.btnStartStop);
			this.flowpnlStartStop.Controls.Add(this.btnManualOneTimeStart);
			this.flowpnlStartStop.Name = "flowpnlStartStop";
			// 
			// frmMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.flowpnlStartStop);
			this.Controls.Add(this.elevatedPanel1);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmMain";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.elevatedPanel1.ResumeLayout(false);
			this.pnlGeneralInfo.ResumeLayout(false);
			this.pnlGeneralInfo.PerformLayout();
			this.pnlTimeInfo.ResumeLayout(false);
			this.pnlTimeInfo.PerformLayout();
			this.cMnuNotify.ResumeLayout(false);
			this.flowpnlStartStop.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
