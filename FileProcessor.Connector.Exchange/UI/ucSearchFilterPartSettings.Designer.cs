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
            this.lblFilterProperty = new System.Windows.Forms.Label();
            this.lblFilterType = new System.Windows.Forms.Label();
            this.lblInverseInfo = new System.Windows.Forms.Label();
            this.cmbFilterType = new System.Windows.Forms.ComboBox();
            this.lblFilterText = new System.Windows.Forms.Label();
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
            // lblFilterProperty
            // 
            resources.ApplyResources(this.lblFilterProperty, "lblFilterProperty");
            this.lblFilterProperty.Name = "lblFilterProperty";
            // 
            // lblFilterType
            // 
            resources.ApplyResources(this.lblFilterType, "lblFilterType");
            this.lblFilterType.Name = "lblFilterType";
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
            // lblFilterText
            // 
            resources.ApplyResources(this.lblFilterText, "lblFilterText");
            this.lblFilterText.Name = "lblFilterText";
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
            this.Controls.Add(this.lblFilterText);
            this.Controls.Add(this.lblInverseInfo);
            this.Controls.Add(this.lblFilterType);
            this.Controls.Add(this.lblFilterProperty);
            this.Controls.Add(this.txtFilterText);
            this.Controls.Add(this.chkNotInverse);
            this.Name = "ucSearchFilterPartSettings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkNotInverse;
        private System.Windows.Forms.TextBox txtFilterText;
        private System.Windows.Forms.Label lblFilterProperty;
        private System.Windows.Forms.Label lblFilterType;
        private System.Windows.Forms.Label lblInverseInfo;
        private System.Windows.Forms.ComboBox cmbFilterType;
        private System.Windows.Forms.Label lblFilterText;
        private System.Windows.Forms.ComboBox cmbFilterProperty;
    }
}
