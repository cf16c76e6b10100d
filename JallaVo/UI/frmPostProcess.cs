using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FileProcessor.Infrastructure.SharedContracts;
using MileNex.Serialization;
using JallaVo.Logic;
using DorroTia;

namespace JallaVo.UI
{
    public class frmPostProcess : frmBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlMoveFilePostAction;
        private JallaVo.UI.FileDestinationOptions.FileDestinationChanger fdcMoveFileLocation;
        private System.Windows.Forms.ComboBox cmbPostPrintAction;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtFilterString;
        private System.Windows.Forms.Label lblRegex;
        private System.Windows.Forms.ComboBox cmbFilterType;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel pnlRegexFilter;
        private System.Windows.Forms.Panel pnlMaskFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMaskFilter;

        public frmPostProcess()
        {
            InitializeComponent();
            Init();
        }

        #region Private Properties

        private PostProcess _Process;
        #region PostProcess property
        public PostProcess PostProcess
        {
            get
            {
                return _Process;
            }
            set
            {
                if (Equals(value, _Process))
                {
                    return;
                }
                _Process = value;
                ShowSelectedProcess();
            }
        }
        #endregion PostProcess property

        #region SelectedPostProcessAction property
        private PostProcessActionType SelectedPostProcessAction
        {
            get
            {

                if (cmbPostPrintAction.SelectedItem == null)
                {
                    return PostProcessActionType.DeleteFile;
                }

                return (PostProcessActionType) ((ListItem) cmbPostPrintAction.SelectedItem).Value;
            }
            set
            {
                cmbPostPrintAction.SelectedItem = new ListItem("", value);
            }
        }
        #endregion SelectedPostProcessAction property

        #region SelectedFilterType property
        private PostProcessFilterType SelectedFilterType
        {
            get
            {
                if (cmbFilterType.SelectedItem == null)
                {
                    return PostProcessFilterType.AllFiles;
                }

                return (PostProcessFilterType) ((ListItem) cmbFilterType.SelectedItem).Value;
            }
            set
            {
                cmbFilterType.SelectedItem = new ListItem("", value);
            }
        }
        #endregion SelectedFilterType property

        #endregion Private Properties


        private void Init()
        {
            //Init the file destination location
            fdcMoveFileLocation.DestinationTypeVisible = true;
            fdcMoveFileLocation.DestinationExampleVisible = true;
            fdcMoveFileLocation.CustomTypesFilter = (x) => x.CanWrite;

            //Init the action types available
#if DEBUG
            const bool debugMode = true;
#else
            const bool debugMode = false;
#endif

            cmbPostPrintAction.Items.Clear();
            cmbPostPrintAction.Items.Add(new ListItem("Delete File", PostProcessActionType.DeleteFile));
            cmbPostPrintAction.Items.Add(new ListItem("Move File", PostProcessActionType.MoveFile)); 
            if (debugMode)
            cmbPostPrintAction.Items.Add(new ListItem("Do Nothing", PostProcessActionType.Nothing));//ONLY DEBUG

            cmbFilterType.Items.Clear();
            cmbFilterType.Items.Add(new ListItem("All Files (don't filter)", PostProcessFilterType.AllFiles)); 
            cmbFilterType.Items.Add(new ListItem("Use Mask", PostProcessFilterType.Mask)); 
            cmbFilterType.Items.Add(new ListItem("Use Regular Expression", PostProcessFilterType.Regex));

            ShowSelectedProcess();
        }

        private void ShowSelectedProcess()
        {
            groupBox1.Enabled = groupBox2.Enabled = (PostProcess != null);

            if (PostProcess == null)
            {
                return;
            }

            SelectedPostProcessAction = PostProcess.Action.ActionType;
            fdcMoveFileLocation.FileDestination = SerializationHelpers.DeepCopyObject(PostProcess.Action.NewLocation) as FileDestination;

            SelectedFilterType = PostProcess.Filter.FilterType;
            if (SelectedFilterType == PostProcessFilterType.Mask)
            {
                txtMaskFilter.Text = PostProcess.Filter.FilterString;
            }
            else if (SelectedFilterType == PostProcessFilterType.Regex)
            {
                txtFilterString.Text = PostProcess.Filter.FilterString;
            }
        }

        private void Save()
        {
            if (PostProcess == null)
            {
                return;
            }

            PostProcess.Action.ActionType = SelectedPostProcessAction;
            PostProcess.Action.NewLocation = fdcMoveFileLocation.FileDestination;

            PostProcess.Filter.FilterType = SelectedFilterType;
            if (SelectedFilterType == PostProcessFilterType.Mask)
            {
                PostProcess.Filter.FilterString = txtMaskFilter.Text;
            }
            else if (SelectedFilterType == PostProcessFilterType.Regex)
            {
                PostProcess.Filter.FilterString = txtFilterString.Text;
            }
        }

        private void ShowSelectedFilterType()
        {
            pnlMaskFilter.Visible = (SelectedFilterType == PostProcessFilterType.Mask);
            pnlRegexFilter.Visible = (SelectedFilterType == PostProcessFilterType.Regex);
        }

        private void ShowSelectedActionType()
        {
            pnlMoveFilePostAction.Enabled = (SelectedPostProcessAction == PostProcessActionType.MoveFile);
        }

        #region Event handlers

        private void cmbPostPrintAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedActionType();
        }

        private void cmbFilterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedFilterType();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Save();
            DialogResult = DialogResult.OK;

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

            Close();
        }

        #endregion Event handlers

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPostProcess));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlMaskFilter = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMaskFilter = new System.Windows.Forms.TextBox();
            this.pnlRegexFilter = new System.Windows.Forms.Panel();
            this.lblRegex = new System.Windows.Forms.Label();
            this.txtFilterString = new System.Windows.Forms.TextBox();
            this.cmbFilterType = new System.Windows.Forms.ComboBox();
            this.pnlMoveFilePostAction = new System.Windows.Forms.Panel();
            this.fdcMoveFileLocation = new JallaVo.UI.FileDestinationOptions.FileDestinationChanger();
            this.cmbPostPrintAction = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.pnlMaskFilter.SuspendLayout();
            this.pnlRegexFilter.SuspendLayout();
            this.pnlMoveFilePostAction.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.pnlMaskFilter);
            this.groupBox1.Controls.Add(this.pnlRegexFilter);
            this.groupBox1.Controls.Add(this.cmbFilterType);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // pnlMaskFilter
            // 
            resources.ApplyResources(this.pnlMaskFilter, "pnlMaskFilter");
            this.pnlMaskFilter.Controls.Add(this.label1);
            this.pnlMaskFilter.Controls.Add(this.txtMaskFilter);
            this.pnlMaskFilter.Name = "pnlMaskFilter";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtMaskFilter
            // 
            resources.ApplyResources(this.txtMaskFilter, "txtMaskFilter");
            this.txtMaskFilter.Name = "txtMaskFilter";
            // 
            // pnlRegexFilter
            // 
            resources.ApplyResources(this.pnlRegexFilter, "pnlRegexFilter");
            this.pnlRegexFilter.Controls.Add(this.lblRegex);
            this.pnlRegexFilter.Controls.Add(this.txtFilterString);
            this.pnlRegexFilter.Name = "pnlRegexFilter";
            // 
            // lblRegex
            // 
            resources.ApplyResources(this.lblRegex, "lblRegex");
            this.lblRegex.Name = "lblRegex";
            // 
            // txtFilterString
            // 
            resources.ApplyResources(this.txtFilterString, "txtFilterString");
            this.txtFilterString.Name = "txtFilterString";
            // 
            // cmbFilterType
            // 
            resources.ApplyResources(this.cmbFilterType, "cmbFilterType");
            this.cmbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilterType.FormattingEnabled = true;
            this.cmbFilterType.Name = "cmbFilterType";
            this.cmbFilterType.SelectedIndexChanged += new System.EventHandler(this.cmbFilterType_SelectedIndexChanged);
            // 
            // pnlMoveFilePostAction
            // 
            resources.ApplyResources(this.pnlMoveFilePostAction, "pnlMoveFilePostAction");
            this.pnlMoveFilePostAction.Controls.Add(this.fdcMoveFileLocation);
            this.pnlMoveFilePostAction.Name = "pnlMoveFilePostAction";
            // 
            // fdcMoveFileLocation
            // 
            resources.ApplyResources(this.fdcMoveFileLocation, "fdcMoveFileLocation");
            this.fdcMoveFileLocation.DestinationExampleVisible = false;
            this.fdcMoveFileLocation.DestinationTypeVisible = false;
            this.fdcMoveFileLocation.Name = "fdcMoveFileLocation";
            // 
            // cmbPostPrintAction
            // 
            resources.ApplyResources(this.cmbPostPrintAction, "cmbPostPrintAction");
            this.cmbPostPrintAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPostPrintAction.FormattingEnabled = true;
            this.cmbPostPrintAction.Name = "cmbPostPrintAction";
            this.cmbPostPrintAction.SelectedIndexChanged += new System.EventHandler(this.cmbPostPrintAction_SelectedIndexChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.cmbPostPrintAction);
            this.groupBox2.Controls.Add(this.pnlMoveFilePostAction);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // frmPostProcess
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPostProcess";
            this.groupBox1.ResumeLayout(false);
            this.pnlMaskFilter.ResumeLayout(false);
            this.pnlMaskFilter.PerformLayout();
            this.pnlRegexFilter.ResumeLayout(false);
            this.pnlRegexFilter.PerformLayout();
            this.pnlMoveFilePostAction.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
