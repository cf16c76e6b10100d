namespace FileProcessor.Connector.Exchange.UI
{
    internal partial class ucSearchFilterPartCollectionSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSearchFilterPartCollectionSettings));
            this.lblLogicalOperator = new System.Windows.Forms.Label();
            this.cmbLogicalOperator = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblLogicalOperator
            // 
            resources.ApplyResources(this.lblLogicalOperator, "lblLogicalOperator");
            this.lblLogicalOperator.Name = "lblLogicalOperator";
            // 
            // cmbLogicalOperator
            // 
            resources.ApplyResources(this.cmbLogicalOperator, "cmbLogicalOperator");
            this.cmbLogicalOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicalOperator.FormattingEnabled = true;
            this.cmbLogicalOperator.Name = "cmbLogicalOperator";
            // 
            // ucSearchFilterPartCollectionSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbLogicalOperator);
            this.Controls.Add(this.lblLogicalOperator);
            this.Name = "ucSearchFilterPartCollectionSettings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblLogicalOperator;
        private System.Windows.Forms.ComboBox cmbLogicalOperator;
    }
}
