namespace JallaVo.UI
{
    partial class About
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                m_BoldFont.Dispose();
                m_NormalFont.Dispose();
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.btnClose = new System.Windows.Forms.Button();
            this.txtGeneralInfo = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbBorderGeneral = new System.Windows.Forms.ListBox();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtGeneralInfo
            // 
            resources.ApplyResources(this.txtGeneralInfo, "txtGeneralInfo");
            this.txtGeneralInfo.BackColor = System.Drawing.SystemColors.Control;
            this.txtGeneralInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGeneralInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtGeneralInfo.Name = "txtGeneralInfo";
            this.txtGeneralInfo.ReadOnly = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lbBorderGeneral
            // 
            resources.ApplyResources(this.lbBorderGeneral, "lbBorderGeneral");
            this.lbBorderGeneral.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbBorderGeneral.FormattingEnabled = true;
            this.lbBorderGeneral.Name = "lbBorderGeneral";
            // 
            // picHeader
            // 
            resources.ApplyResources(this.picHeader, "picHeader");
            this.picHeader.Name = "picHeader";
            this.picHeader.TabStop = false;
            this.picHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.picHeader_Paint);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // About
            // 
            this.AcceptButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnClose;
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.picHeader);
            this.Controls.Add(this.txtGeneralInfo);
            this.Controls.Add(this.lbBorderGeneral);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "About";
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.RichTextBox txtGeneralInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lbBorderGeneral;
        private System.Windows.Forms.PictureBox picHeader;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
