namespace JallaVo.UI
{
    partial class HttpProxyEditor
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HttpProxyEditor));
            this.txtHttpUrl = new System.Windows.Forms.TextBox();
            this.pnlUseCredentials = new System.Windows.Forms.Panel();
            this.chkUseCredentials = new System.Windows.Forms.CheckBox();
            this.grpCredentials = new System.Windows.Forms.GroupBox();
            this.pnlHttpCredentials = new System.Windows.Forms.Panel();
            this.txtHttpUserName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHttpPassword = new System.Windows.Forms.TextBox();
            this.txtProxyExceptions = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numHttpPort = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.errProv = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlAddress = new System.Windows.Forms.Panel();
            this.pnlExcludeList = new System.Windows.Forms.Panel();
            this.pnlUseCredentials.SuspendLayout();
            this.grpCredentials.SuspendLayout();
            this.pnlHttpCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHttpPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProv)).BeginInit();
            this.pnlAddress.SuspendLayout();
            this.pnlExcludeList.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtHttpUrl
            // 
            this.txtHttpUrl.AccessibleDescription = null;
            this.txtHttpUrl.AccessibleName = null;
            resources.ApplyResources(this.txtHttpUrl, "txtHttpUrl");
            this.txtHttpUrl.BackgroundImage = null;
            this.errProv.SetError(this.txtHttpUrl, resources.GetString("txtHttpUrl.Error"));
            this.txtHttpUrl.Font = null;
            this.errProv.SetIconAlignment(this.txtHttpUrl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtHttpUrl.IconAlignment"))));
            this.errProv.SetIconPadding(this.txtHttpUrl, ((int)(resources.GetObject("txtHttpUrl.IconPadding"))));
            this.txtHttpUrl.Name = "txtHttpUrl";
            // 
            // pnlUseCredentials
            // 
            this.pnlUseCredentials.AccessibleDescription = null;
            this.pnlUseCredentials.AccessibleName = null;
            resources.ApplyResources(this.pnlUseCredentials, "pnlUseCredentials");
            this.pnlUseCredentials.BackgroundImage = null;
            this.pnlUseCredentials.Controls.Add(this.chkUseCredentials);
            this.pnlUseCredentials.Controls.Add(this.grpCredentials);
            this.errProv.SetError(this.pnlUseCredentials, resources.GetString("pnlUseCredentials.Error"));
            this.pnlUseCredentials.Font = null;
            this.errProv.SetIconAlignment(this.pnlUseCredentials, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlUseCredentials.IconAlignment"))));
            this.errProv.SetIconPadding(this.pnlUseCredentials, ((int)(resources.GetObject("pnlUseCredentials.IconPadding"))));
            this.pnlUseCredentials.Name = "pnlUseCredentials";
            // 
            // chkUseCredentials
            // 
            this.chkUseCredentials.AccessibleDescription = null;
            this.chkUseCredentials.AccessibleName = null;
            resources.ApplyResources(this.chkUseCredentials, "chkUseCredentials");
            this.chkUseCredentials.BackgroundImage = null;
            this.errProv.SetError(this.chkUseCredentials, resources.GetString("chkUseCredentials.Error"));
            this.chkUseCredentials.Font = null;
            this.errProv.SetIconAlignment(this.chkUseCredentials, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkUseCredentials.IconAlignment"))));
            this.errProv.SetIconPadding(this.chkUseCredentials, ((int)(resources.GetObject("chkUseCredentials.IconPadding"))));
            this.chkUseCredentials.Name = "chkUseCredentials";
            this.chkUseCredentials.UseVisualStyleBackColor = true;
            this.chkUseCredentials.CheckedChanged += new System.EventHandler(this.chkUseCredentials_CheckedChanged);
            // 
            // grpCredentials
            // 
            this.grpCredentials.AccessibleDescription = null;
            this.grpCredentials.AccessibleName = null;
            resources.ApplyResources(this.grpCredentials, "grpCredentials");
            this.grpCredentials.BackgroundImage = null;
            this.grpCredentials.Controls.Add(this.pnlHttpCredentials);
            this.errProv.SetError(this.grpCredentials, resources.GetString("grpCredentials.Error"));
            this.grpCredentials.Font = null;
            this.errProv.SetIconAlignment(this.grpCredentials, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCredentials.IconAlignment"))));
            this.errProv.SetIconPadding(this.grpCredentials, ((int)(resources.GetObject("grpCredentials.IconPadding"))));
            this.grpCredentials.Name = "grpCredentials";
            this.grpCredentials.TabStop = false;
            // 
            // pnlHttpCredentials
            // 
            this.pnlHttpCredentials.AccessibleDescription = null;
            this.pnlHttpCredentials.AccessibleName = null;
            resources.ApplyResources(this.pnlHttpCredentials, "pnlHttpCredentials");
            this.pnlHttpCredentials.BackgroundImage = null;
            this.pnlHttpCredentials.Controls.Add(this.txtHttpUserName);
            this.pnlHttpCredentials.Controls.Add(this.label3);
            this.pnlHttpCredentials.Controls.Add(this.label4);
            this.pnlHttpCredentials.Controls.Add(this.txtHttpPassword);
            this.errProv.SetError(this.pnlHttpCredentials, resources.GetString("pnlHttpCredentials.Error"));
            this.pnlHttpCredentials.Font = null;
            this.errProv.SetIconAlignment(this.pnlHttpCredentials, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlHttpCredentials.IconAlignment"))));
            this.errProv.SetIconPadding(this.pnlHttpCredentials, ((int)(resources.GetObject("pnlHttpCredentials.IconPadding"))));
            this.pnlHttpCredentials.Name = "pnlHttpCredentials";
            // 
            // txtHttpUserName
            // 
            this.txtHttpUserName.AccessibleDescription = null;
            this.txtHttpUserName.AccessibleName = null;
            resources.ApplyResources(this.txtHttpUserName, "txtHttpUserName");
            this.txtHttpUserName.BackgroundImage = null;
            this.errProv.SetError(this.txtHttpUserName, resources.GetString("txtHttpUserName.Error"));
            this.txtHttpUserName.Font = null;
            this.errProv.SetIconAlignment(this.txtHttpUserName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtHttpUserName.IconAlignment"))));
            this.errProv.SetIconPadding(this.txtHttpUserName, ((int)(resources.GetObject("txtHttpUserName.IconPadding"))));
            this.txtHttpUserName.Name = "txtHttpUserName";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.errProv.SetError(this.label3, resources.GetString("label3.Error"));
            this.label3.Font = null;
            this.errProv.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errProv.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.errProv.SetError(this.label4, resources.GetString("label4.Error"));
            this.label4.Font = null;
            this.errProv.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errProv.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            // 
            // txtHttpPassword
            // 
            this.txtHttpPassword.AccessibleDescription = null;
            this.txtHttpPassword.AccessibleName = null;
            resources.ApplyResources(this.txtHttpPassword, "txtHttpPassword");
            this.txtHttpPassword.BackgroundImage = null;
            this.errProv.SetError(this.txtHttpPassword, resources.GetString("txtHttpPassword.Error"));
            this.txtHttpPassword.Font = null;
            this.errProv.SetIconAlignment(this.txtHttpPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtHttpPassword.IconAlignment"))));
            this.errProv.SetIconPadding(this.txtHttpPassword, ((int)(resources.GetObject("txtHttpPassword.IconPadding"))));
            this.txtHttpPassword.Name = "txtHttpPassword";
            // 
            // txtProxyExceptions
            // 
            this.txtProxyExceptions.AccessibleDescription = null;
            this.txtProxyExceptions.AccessibleName = null;
            resources.ApplyResources(this.txtProxyExceptions, "txtProxyExceptions");
            this.txtProxyExceptions.BackgroundImage = null;
            this.errProv.SetError(this.txtProxyExceptions, resources.GetString("txtProxyExceptions.Error"));
            this.txtProxyExceptions.Font = null;
            this.errProv.SetIconAlignment(this.txtProxyExceptions, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtProxyExceptions.IconAlignment"))));
            this.errProv.SetIconPadding(this.txtProxyExceptions, ((int)(resources.GetObject("txtProxyExceptions.IconPadding"))));
            this.txtProxyExceptions.Name = "txtProxyExceptions";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.errProv.SetError(this.label5, resources.GetString("label5.Error"));
            this.label5.Font = null;
            this.errProv.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errProv.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.errProv.SetError(this.label6, resources.GetString("label6.Error"));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.errProv.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.errProv.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.errProv.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.Font = null;
            this.errProv.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errProv.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // numHttpPort
            // 
            this.numHttpPort.AccessibleDescription = null;
            this.numHttpPort.AccessibleName = null;
            resources.ApplyResources(this.numHttpPort, "numHttpPort");
            this.errProv.SetError(this.numHttpPort, resources.GetString("numHttpPort.Error"));
            this.numHttpPort.Font = null;
            this.errProv.SetIconAlignment(this.numHttpPort, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numHttpPort.IconAlignment"))));
            this.errProv.SetIconPadding(this.numHttpPort, ((int)(resources.GetObject("numHttpPort.IconPadding"))));
            this.numHttpPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numHttpPort.Name = "numHttpPort";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.errProv.SetError(this.label2, resources.GetString("label2.Error"));
            this.label2.Font = null;
            this.errProv.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errProv.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            // 
            // errProv
            // 
            this.errProv.ContainerControl = this;
            resources.ApplyResources(this.errProv, "errProv");
            // 
            // pnlAddress
            // 
            this.pnlAddress.AccessibleDescription = null;
            this.pnlAddress.AccessibleName = null;
            resources.ApplyResources(this.pnlAddress, "pnlAddress");
            this.pnlAddress.BackgroundImage = null;
            this.pnlAddress.Controls.Add(this.txtHttpUrl);
            this.pnlAddress.Controls.Add(this.numHttpPort);
            this.pnlAddress.Controls.Add(this.label2);
            this.pnlAddress.Controls.Add(this.label1);
            this.errProv.SetError(this.pnlAddress, resources.GetString("pnlAddress.Error"));
            this.pnlAddress.Font = null;
            this.errProv.SetIconAlignment(this.pnlAddress, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlAddress.IconAlignment"))));
            this.errProv.SetIconPadding(this.pnlAddress, ((int)(resources.GetObject("pnlAddress.IconPadding"))));
            this.pnlAddress.Name = "pnlAddress";
            // 
            // pnlExcludeList
            // 
            this.pnlExcludeList.AccessibleDescription = null;
            this.pnlExcludeList.AccessibleName = null;
            resources.ApplyResources(this.pnlExcludeList, "pnlExcludeList");
            this.pnlExcludeList.BackgroundImage = null;
            this.pnlExcludeList.Controls.Add(this.label5);
            this.pnlExcludeList.Controls.Add(this.label6);
            this.pnlExcludeList.Controls.Add(this.txtProxyExceptions);
            this.errProv.SetError(this.pnlExcludeList, resources.GetString("pnlExcludeList.Error"));
            this.pnlExcludeList.Font = null;
            this.errProv.SetIconAlignment(this.pnlExcludeList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlExcludeList.IconAlignment"))));
            this.errProv.SetIconPadding(this.pnlExcludeList, ((int)(resources.GetObject("pnlExcludeList.IconPadding"))));
            this.pnlExcludeList.Name = "pnlExcludeList";
            // 
            // HttpProxyEditor
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pnlExcludeList);
            this.Controls.Add(this.pnlUseCredentials);
            this.Controls.Add(this.pnlAddress);
            this.errProv.SetError(this, resources.GetString("$this.Error"));
            this.Font = null;
            this.errProv.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errProv.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "HttpProxyEditor";
            this.pnlUseCredentials.ResumeLayout(false);
            this.pnlUseCredentials.PerformLayout();
            this.grpCredentials.ResumeLayout(false);
            this.pnlHttpCredentials.ResumeLayout(false);
            this.pnlHttpCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHttpPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProv)).EndInit();
            this.pnlAddress.ResumeLayout(false);
            this.pnlAddress.PerformLayout();
            this.pnlExcludeList.ResumeLayout(false);
            this.pnlExcludeList.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtHttpUrl;
        private System.Windows.Forms.TextBox txtHttpPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHttpUserName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkUseCredentials;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numHttpPort;
        private System.Windows.Forms.Panel pnlHttpCredentials;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtProxyExceptions;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ErrorProvider errProv;
        private System.Windows.Forms.GroupBox grpCredentials;
        private System.Windows.Forms.Panel pnlUseCredentials;
        private System.Windows.Forms.Panel pnlAddress;
        private System.Windows.Forms.Panel pnlExcludeList;
    }
}
