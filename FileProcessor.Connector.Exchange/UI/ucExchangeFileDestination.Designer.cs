namespace FileProcessor.Connector.Exchange.UI
{
    partial class ucExchangeFileDestination
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucExchangeFileDestination));
            this.groupBoxAccount = new System.Windows.Forms.GroupBox();
            this.txtImpersonatedUserSMTPAddress = new System.Windows.Forms.TextBox();
            this.lblImpersonatedUser = new System.Windows.Forms.Label();
            this.cmbExchangeFolder = new System.Windows.Forms.ComboBox();
            this.lblExchangeFolder = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.txtAutodiscoverUrl = new System.Windows.Forms.TextBox();
            this.lblAutodiscoverUrl = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.cmbExchangeVersion = new System.Windows.Forms.ComboBox();
            this.lblExchangeVersion = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.groupBoxMailFilter = new System.Windows.Forms.GroupBox();
            this.ucSearchFilterSettings1 = new ucSearchFilterSettings();
            this.groupBoxAttachments = new System.Windows.Forms.GroupBox();
            this.chkGetAttachments = new System.Windows.Forms.CheckBox();
            this.lblAttFilterRegex = new System.Windows.Forms.Label();
            this.chkGetOnlyAttachments = new System.Windows.Forms.CheckBox();
            this.txtAttachmentsFilter = new System.Windows.Forms.TextBox();
            this.chkFilterAttachments = new System.Windows.Forms.CheckBox();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxAccount.SuspendLayout();
            this.groupBoxMailFilter.SuspendLayout();
            this.groupBoxAttachments.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAccount
            // 
            resources.ApplyResources(this.groupBoxAccount, "groupBoxAccount");
            this.groupBoxAccount.Controls.Add(this.txtImpersonatedUserSMTPAddress);
            this.groupBoxAccount.Controls.Add(this.lblImpersonatedUser);
            this.groupBoxAccount.Controls.Add(this.cmbExchangeFolder);
            this.groupBoxAccount.Controls.Add(this.lblExchangeFolder);
            this.groupBoxAccount.Controls.Add(this.txtEmailAddress);
            this.groupBoxAccount.Controls.Add(this.lblEmailAddress);
            this.groupBoxAccount.Controls.Add(this.txtAutodiscoverUrl);
            this.groupBoxAccount.Controls.Add(this.lblAutodiscoverUrl);
            this.groupBoxAccount.Controls.Add(this.txtDomain);
            this.groupBoxAccount.Controls.Add(this.lblDomain);
            this.groupBoxAccount.Controls.Add(this.cmbExchangeVersion);
            this.groupBoxAccount.Controls.Add(this.lblExchangeVersion);
            this.groupBoxAccount.Controls.Add(this.txtPassword);
            this.groupBoxAccount.Controls.Add(this.txtUserName);
            this.groupBoxAccount.Controls.Add(this.lblPassword);
            this.groupBoxAccount.Controls.Add(this.lblUsername);
            this.groupBoxAccount.Name = "groupBoxAccount";
            this.groupBoxAccount.TabStop = false;
            this.toolTipInfo.SetToolTip(this.groupBoxAccount, resources.GetString("groupBoxAccount.ToolTip"));
            // 
            // txtImpersonatedUserSMTPAddress
            // 
            resources.ApplyResources(this.txtImpersonatedUserSMTPAddress, "txtImpersonatedUserSMTPAddress");
            this.txtImpersonatedUserSMTPAddress.Name = "txtImpersonatedUserSMTPAddress";
            this.toolTipInfo.SetToolTip(this.txtImpersonatedUserSMTPAddress, resources.GetString("txtImpersonatedUserSMTPAddress.ToolTip"));
            // 
            // lblImpersonatedUser
            // 
            resources.ApplyResources(this.lblImpersonatedUser, "lblImpersonatedUser");
            this.lblImpersonatedUser.Name = "lblImpersonatedUser";
            this.toolTipInfo.SetToolTip(this.lblImpersonatedUser, resources.GetString("lblImpersonatedUser.ToolTip"));
            // 
            // cmbExchangeFolder
            // 
            resources.ApplyResources(this.cmbExchangeFolder, "cmbExchangeFolder");
            this.cmbExchangeFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExchangeFolder.FormattingEnabled = true;
            this.cmbExchangeFolder.Name = "cmbExchangeFolder";
            this.toolTipInfo.SetToolTip(this.cmbExchangeFolder, resources.GetString("cmbExchangeFolder.ToolTip"));
            // 
            // lblExchangeFolder
            // 
            resources.ApplyResources(this.lblExchangeFolder, "lblExchangeFolder");
            this.lblExchangeFolder.Name = "lblExchangeFolder";
            this.toolTipInfo.SetToolTip(this.lblExchangeFolder, resources.GetString("lblExchangeFolder.ToolTip"));
            // 
            // txtEmailAddress
            // 
            resources.ApplyResources(this.txtEmailAddress, "txtEmailAddress");
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.toolTipInfo.SetToolTip(this.txtEmailAddress, resources.GetString("txtEmailAddress.ToolTip"));
            // 
            // lblEmailAddress
            // 
            resources.ApplyResources(this.lblEmailAddress, "lblEmailAddress");
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.toolTipInfo.SetToolTip(this.lblEmailAddress, resources.GetString("lblEmailAddress.ToolTip"));
            // 
            // txtAutodiscoverUrl
            // 
            resources.ApplyResources(this.txtAutodiscoverUrl, "txtAutodiscoverUrl");
            this.txtAutodiscoverUrl.Name = "txtAutodiscoverUrl";
            this.toolTipInfo.SetToolTip(this.txtAutodiscoverUrl, resources.GetString("txtAutodiscoverUrl.ToolTip"));
            // 
            // lblAutodiscoverUrl
            // 
            resources.ApplyResources(this.lblAutodiscoverUrl, "lblAutodiscoverUrl");
            this.lblAutodiscoverUrl.Name = "lblAutodiscoverUrl";
            this.toolTipInfo.SetToolTip(this.lblAutodiscoverUrl, resources.GetString("lblAutodiscoverUrl.ToolTip"));
            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.Name = "txtDomain";
            this.toolTipInfo.SetToolTip(this.txtDomain, resources.GetString("txtDomain.ToolTip"));
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            this.toolTipInfo.SetToolTip(this.lblDomain, resources.GetString("lblDomain.ToolTip"));
            // 
            // cmbExchangeVersion
            // 
            resources.ApplyResources(this.cmbExchangeVersion, "cmbExchangeVersion");
            this.cmbExchangeVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExchangeVersion.FormattingEnabled = true;
            this.cmbExchangeVersion.Name = "cmbExchangeVersion";
            this.toolTipInfo.SetToolTip(this.cmbExchangeVersion, resources.GetString("cmbExchangeVersion.ToolTip"));
            // 
            // lblExchangeVersion
            // 
            resources.ApplyResources(this.lblExchangeVersion, "lblExchangeVersion");
            this.lblExchangeVersion.Name = "lblExchangeVersion";
            this.toolTipInfo.SetToolTip(this.lblExchangeVersion, resources.GetString("lblExchangeVersion.ToolTip"));
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.toolTipInfo.SetToolTip(this.txtPassword, resources.GetString("txtPassword.ToolTip"));
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.toolTipInfo.SetToolTip(this.txtUserName, resources.GetString("txtUserName.ToolTip"));
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            this.toolTipInfo.SetToolTip(this.lblPassword, resources.GetString("lblPassword.ToolTip"));
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            this.toolTipInfo.SetToolTip(this.lblUsername, resources.GetString("lblUsername.ToolTip"));
            // 
            // groupBoxMailFilter
            // 
            resources.ApplyResources(this.groupBoxMailFilter, "groupBoxMailFilter");
            this.groupBoxMailFilter.Controls.Add(this.ucSearchFilterSettings1);
            this.groupBoxMailFilter.Name = "groupBoxMailFilter";
            this.groupBoxMailFilter.TabStop = false;
            this.toolTipInfo.SetToolTip(this.groupBoxMailFilter, resources.GetString("groupBoxMailFilter.ToolTip"));
            // 
            // ucSearchFilterSettings1
            // 
            resources.ApplyResources(this.ucSearchFilterSettings1, "ucSearchFilterSettings1");
            this.ucSearchFilterSettings1.Name = "ucSearchFilterSettings1";
            this.toolTipInfo.SetToolTip(this.ucSearchFilterSettings1, resources.GetString("ucSearchFilterSettings1.ToolTip"));
            // 
            // groupBoxAttachments
            // 
            resources.ApplyResources(this.groupBoxAttachments, "groupBoxAttachments");
            this.groupBoxAttachments.Controls.Add(this.chkGetAttachments);
            this.groupBoxAttachments.Controls.Add(this.lblAttFilterRegex);
            this.groupBoxAttachments.Controls.Add(this.chkGetOnlyAttachments);
            this.groupBoxAttachments.Controls.Add(this.txtAttachmentsFilter);
            this.groupBoxAttachments.Controls.Add(this.chkFilterAttachments);
            this.groupBoxAttachments.Name = "groupBoxAttachments";
            this.groupBoxAttachments.TabStop = false;
            this.toolTipInfo.SetToolTip(this.groupBoxAttachments, resources.GetString("groupBoxAttachments.ToolTip"));
            // 
            // chkGetAttachments
            // 
            resources.ApplyResources(this.chkGetAttachments, "chkGetAttachments");
            this.chkGetAttachments.Name = "chkGetAttachments";
            this.toolTipInfo.SetToolTip(this.chkGetAttachments, resources.GetString("chkGetAttachments.ToolTip"));
            this.chkGetAttachments.UseVisualStyleBackColor = true;
            this.chkGetAttachments.CheckedChanged += new System.EventHandler(this.chkGetAttachments_CheckedChanged);
            // 
            // lblAttFilterRegex
            // 
            resources.ApplyResources(this.lblAttFilterRegex, "lblAttFilterRegex");
            this.lblAttFilterRegex.Name = "lblAttFilterRegex";
            this.toolTipInfo.SetToolTip(this.lblAttFilterRegex, resources.GetString("lblAttFilterRegex.ToolTip"));
            // 
            // chkGetOnlyAttachments
            // 
            resources.ApplyResources(this.chkGetOnlyAttachments, "chkGetOnlyAttachments");
            this.chkGetOnlyAttachments.Name = "chkGetOnlyAttachments";
            this.toolTipInfo.SetToolTip(this.chkGetOnlyAttachments, resources.GetString("chkGetOnlyAttachments.ToolTip"));
            this.chkGetOnlyAttachments.UseVisualStyleBackColor = true;
            // 
            // txtAttachmentsFilter
            // 
            resources.ApplyResources(this.txtAttachmentsFilter, "txtAttachmentsFilter");
            this.txtAttachmentsFilter.Name = "txtAttachmentsFilter";
            this.toolTipInfo.SetToolTip(this.txtAttachmentsFilter, resources.GetString("txtAttachmentsFilter.ToolTip"));
            // 
            // chkFilterAttachments
            // 
            resources.ApplyResources(this.chkFilterAttachments, "chkFilterAttachments");
            this.chkFilterAttachments.Name = "chkFilterAttachments";
            this.toolTipInfo.SetToolTip(this.chkFilterAttachments, resources.GetString("chkFilterAttachments.ToolTip"));
            this.chkFilterAttachments.UseVisualStyleBackColor = true;
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.IsBalloon = true;
            this.toolTipInfo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipInfo.ToolTipTitle = "Info";
            // 
            // ucExchangeFileDestination
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxAttachments);
            this.Controls.Add(this.groupBoxAccount);
            this.Controls.Add(this.groupBoxMailFilter);
            this.Name = "ucExchangeFileDestination";
            this.Title = "Microsoft Exchange Options";
            this.toolTipInfo.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupBoxAccount.ResumeLayout(false);
            this.groupBoxAccount.PerformLayout();
            this.groupBoxMailFilter.ResumeLayout(false);
            this.groupBoxAttachments.ResumeLayout(false);
            this.groupBoxAttachments.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxAccount;
        private System.Windows.Forms.ComboBox cmbExchangeVersion;
        private System.Windows.Forms.Label lblExchangeVersion;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.GroupBox groupBoxMailFilter;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.TextBox txtAutodiscoverUrl;
        private System.Windows.Forms.Label lblAutodiscoverUrl;
        private System.Windows.Forms.TextBox txtEmailAddress;
        private System.Windows.Forms.Label lblEmailAddress;
        private ucSearchFilterSettings ucSearchFilterSettings1;
        private System.Windows.Forms.GroupBox groupBoxAttachments;
        private System.Windows.Forms.Label lblAttFilterRegex;
        private System.Windows.Forms.CheckBox chkGetOnlyAttachments;
        private System.Windows.Forms.TextBox txtAttachmentsFilter;
        private System.Windows.Forms.CheckBox chkFilterAttachments;
        private System.Windows.Forms.CheckBox chkGetAttachments;
        private System.Windows.Forms.ComboBox cmbExchangeFolder;
        private System.Windows.Forms.Label lblExchangeFolder;
        private System.Windows.Forms.ToolTip toolTipInfo;
        private System.Windows.Forms.TextBox txtImpersonatedUserSMTPAddress;
        private System.Windows.Forms.Label lblImpersonatedUser;
    }
}
