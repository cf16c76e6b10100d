namespace FileProcessor.Connector.Exchange.UI
{
    internal partial class ucSearchFilterPartSettings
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSearchFilterPartSettings));
            this.chkNotInverse = new System.Windows.Forms.CheckBox();
            this.txtFilterText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblInverseInfo = new System.Windows.Forms.Label();
            this.cmbFilterType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbFilterProperty = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // chkNotInverse
            // 
            resources.ApplyResources(this.chkNotInverse, "chkNotInverse");
            this.chkNotInverse.Name = "chkNotInverse";
            this.chkNotInverse.UseVisualStyleBackColor = true;
            this.chkNotInverse.CheckedChanged += new System.EventHandler(this.chkNotInverse_CheckedChanged);
            // 
            // txtFilterText
            // 
            resources.ApplyResources(this.txtFilterText, "txtFilterText");
            this.txtFilterText.Name = "txtFilterText";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblInverseInfo
            // 
            resources.ApplyResources(this.lblInverseInfo, "lblInverseInfo");
            this.lblInverseInfo.Name = "lblInverseInfo";
            // 
            // cmbFilterType
            // 
            resources.ApplyResources(this.cmbFilterType, "cmbFilterType");
            this.cmbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilterType.FormattingEnabled = true;
            this.cmbFilterType.Name = "cmbFilterType";
            this.cmbFilterType.SelectedValueChanged += new System.EventHandler(this.cmbFilterType_SelectedValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbFilterProperty
            // 
            resources.ApplyResources(this.cmbFilterProperty, "cmbFilterProperty");
            this.cmbFilterProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilterProperty.FormattingEnabled = true;
            this.cmbFilterProperty.Name = "cmbFilterProperty";
            // 
            // ucSearchFilterPartSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbFilterProperty);
            this.Controls.Add(this.cmbFilterType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblInverseInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFilterText);
            this.Controls.Add(this.chkNotInverse);
            this.Name = "ucSearchFilterPartSettings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkNotInverse;
        private System.Windows.Forms.TextBox txtFilterText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblInverseInfo;
        private System.Windows.Forms.ComboBox cmbFilterType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbFilterProperty;
    }
}
