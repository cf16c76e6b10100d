namespace JallaVo.UI
{
    partial class frmExpirationRemainder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExpirationRemainder));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblFullActivated = new System.Windows.Forms.Label();
            this.lblExpired = new System.Windows.Forms.Label();
            this.lblRemainingTime = new System.Windows.Forms.Label();
            this.btnContinueExit = new System.Windows.Forms.Button();
            this.btnActivate = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblFullActivated);
            this.groupBox1.Controls.Add(this.lblExpired);
            this.groupBox1.Controls.Add(this.lblRemainingTime);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblFullActivated
            // 
            resources.ApplyResources(this.lblFullActivated, "lblFullActivated");
            this.lblFullActivated.Name = "lblFullActivated";
            // 
            // lblExpired
            // 
            resources.ApplyResources(this.lblExpired, "lblExpired");
            this.lblExpired.ForeColor = System.Drawing.Color.Red;
            this.lblExpired.Name = "lblExpired";
            // 
            // lblRemainingTime
            // 
            resources.ApplyResources(this.lblRemainingTime, "lblRemainingTime");
            this.lblRemainingTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblRemainingTime.Name = "lblRemainingTime";
            // 
            // btnContinueExit
            // 
            resources.ApplyResources(this.btnContinueExit, "btnContinueExit");
            this.btnContinueExit.Name = "btnContinueExit";
            this.btnContinueExit.UseVisualStyleBackColor = true;
            this.btnContinueExit.Click += new System.EventHandler(this.btnContinueExit_Click);
            // 
            // btnActivate
            // 
            resources.ApplyResources(this.btnActivate, "btnActivate");
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // frmExpirationRemainder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnContinueExit);
            this.Controls.Add(this.btnActivate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExpirationRemainder";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblRemainingTime;
        private System.Windows.Forms.Button btnContinueExit;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Label lblExpired;
        private System.Windows.Forms.Label lblFullActivated;
    }
}
