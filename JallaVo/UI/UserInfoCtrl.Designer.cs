namespace JallaVo.UI
{
    partial class UserInfoCtrl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserInfoCtrl));
            this.grpBoxUserInfo = new System.Windows.Forms.GroupBox();
            this.txtUserTitle = new System.Windows.Forms.TextBox();
            this.lblUserTitle = new System.Windows.Forms.Label();
            this.txtUserDepartment = new System.Windows.Forms.TextBox();
            this.lblUserDepartment = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.grpBoxAddressInfo = new System.Windows.Forms.GroupBox();
            this.cmbCountries = new System.Windows.Forms.ComboBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtZipCodeExtra = new System.Windows.Forms.TextBox();
            this.lblZipcodeExtra = new System.Windows.Forms.Label();
            this.txtZipcode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.txtPurchase1 = new System.Windows.Forms.TextBox();
            this.txtPurchase2 = new System.Windows.Forms.TextBox();
            this.txtPurchase3 = new System.Windows.Forms.TextBox();
            this.grpBoxUserContactInfo = new System.Windows.Forms.GroupBox();
            this.txtUserEmail = new System.Windows.Forms.TextBox();
            this.lblUserFax = new System.Windows.Forms.Label();
            this.lblUserPhone = new System.Windows.Forms.Label();
            this.lblUserEmail = new System.Windows.Forms.Label();
            this.txtUserPhone = new System.Windows.Forms.TextBox();
            this.txtUserFax = new System.Windows.Forms.TextBox();
            this.grpBoxContactInfo = new System.Windows.Forms.GroupBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.txtCompanyURL = new System.Windows.Forms.TextBox();
            this.lblCompanyURL = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblFax = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.grpBoxCompanyInfo = new System.Windows.Forms.GroupBox();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRegister = new System.Windows.Forms.Button();
            this.lblPurchaseKey = new System.Windows.Forms.Label();
            this.grpBoxDealerInfo = new System.Windows.Forms.GroupBox();
            this.chkUserWantsEmails = new System.Windows.Forms.CheckBox();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpBoxUserInfo.SuspendLayout();
            this.grpBoxAddressInfo.SuspendLayout();
            this.grpBoxUserContactInfo.SuspendLayout();
            this.grpBoxContactInfo.SuspendLayout();
            this.grpBoxCompanyInfo.SuspendLayout();
            this.grpBoxDealerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBoxUserInfo
            // 
            this.grpBoxUserInfo.AccessibleDescription = null;
            this.grpBoxUserInfo.AccessibleName = null;
            resources.ApplyResources(this.grpBoxUserInfo, "grpBoxUserInfo");
            this.grpBoxUserInfo.BackgroundImage = null;
            this.grpBoxUserInfo.Controls.Add(this.txtUserTitle);
            this.grpBoxUserInfo.Controls.Add(this.lblUserTitle);
            this.grpBoxUserInfo.Controls.Add(this.txtUserDepartment);
            this.grpBoxUserInfo.Controls.Add(this.lblUserDepartment);
            this.grpBoxUserInfo.Controls.Add(this.txtUserName);
            this.grpBoxUserInfo.Controls.Add(this.lblUserName);
            this.errProvider.SetError(this.grpBoxUserInfo, resources.GetString("grpBoxUserInfo.Error"));
            this.errProvider.SetIconAlignment(this.grpBoxUserInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBoxUserInfo.IconAlignment"))));
            this.errProvider.SetIconPadding(this.grpBoxUserInfo, ((int)(resources.GetObject("grpBoxUserInfo.IconPadding"))));
            this.grpBoxUserInfo.Name = "grpBoxUserInfo";
            this.grpBoxUserInfo.TabStop = false;
            this.toolTip.SetToolTip(this.grpBoxUserInfo, resources.GetString("grpBoxUserInfo.ToolTip"));
            // 
            // txtUserTitle
            // 
            this.txtUserTitle.AccessibleDescription = null;
            this.txtUserTitle.AccessibleName = null;
            resources.ApplyResources(this.txtUserTitle, "txtUserTitle");
            this.txtUserTitle.BackgroundImage = null;
            this.errProvider.SetError(this.txtUserTitle, resources.GetString("txtUserTitle.Error"));
            this.errProvider.SetIconAlignment(this.txtUserTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserTitle.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtUserTitle, ((int)(resources.GetObject("txtUserTitle.IconPadding"))));
            this.txtUserTitle.Name = "txtUserTitle";
            this.toolTip.SetToolTip(this.txtUserTitle, resources.GetString("txtUserTitle.ToolTip"));
            // 
            // lblUserTitle
            // 
            this.lblUserTitle.AccessibleDescription = null;
            this.lblUserTitle.AccessibleName = null;
            resources.ApplyResources(this.lblUserTitle, "lblUserTitle");
            this.errProvider.SetError(this.lblUserTitle, resources.GetString("lblUserTitle.Error"));
            this.errProvider.SetIconAlignment(this.lblUserTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUserTitle.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblUserTitle, ((int)(resources.GetObject("lblUserTitle.IconPadding"))));
            this.lblUserTitle.Name = "lblUserTitle";
            this.lblUserTitle.Tag = "";
            this.toolTip.SetToolTip(this.lblUserTitle, resources.GetString("lblUserTitle.ToolTip"));
            // 
            // txtUserDepartment
            // 
            this.txtUserDepartment.AccessibleDescription = null;
            this.txtUserDepartment.AccessibleName = null;
            resources.ApplyResources(this.txtUserDepartment, "txtUserDepartment");
            this.txtUserDepartment.BackgroundImage = null;
            this.errProvider.SetError(this.txtUserDepartment, resources.GetString("txtUserDepartment.Error"));
            this.errProvider.SetIconAlignment(this.txtUserDepartment, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserDepartment.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtUserDepartment, ((int)(resources.GetObject("txtUserDepartment.IconPadding"))));
            this.txtUserDepartment.Name = "txtUserDepartment";
            this.toolTip.SetToolTip(this.txtUserDepartment, resources.GetString("txtUserDepartment.ToolTip"));
            // 
            // lblUserDepartment
            // 
            this.lblUserDepartment.AccessibleDescription = null;
            this.lblUserDepartment.AccessibleName = null;
            resources.ApplyResources(this.lblUserDepartment, "lblUserDepartment");
            this.errProvider.SetError(this.lblUserDepartment, resources.GetString("lblUserDepartment.Error"));
            this.errProvider.SetIconAlignment(this.lblUserDepartment, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUserDepartment.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblUserDepartment, ((int)(resources.GetObject("lblUserDepartment.IconPadding"))));
            this.lblUserDepartment.Name = "lblUserDepartment";
            this.lblUserDepartment.Tag = "";
            this.toolTip.SetToolTip(this.lblUserDepartment, resources.GetString("lblUserDepartment.ToolTip"));
            // 
            // txtUserName
            // 
            this.txtUserName.AccessibleDescription = null;
            this.txtUserName.AccessibleName = null;
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.BackgroundImage = null;
            this.errProvider.SetError(this.txtUserName, resources.GetString("txtUserName.Error"));
            this.errProvider.SetIconAlignment(this.txtUserName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserName.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtUserName, ((int)(resources.GetObject("txtUserName.IconPadding"))));
            this.txtUserName.Name = "txtUserName";
            this.toolTip.SetToolTip(this.txtUserName, resources.GetString("txtUserName.ToolTip"));
            // 
            // lblUserName
            // 
            this.lblUserName.AccessibleDescription = null;
            this.lblUserName.AccessibleName = null;
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.errProvider.SetError(this.lblUserName, resources.GetString("lblUserName.Error"));
            this.errProvider.SetIconAlignment(this.lblUserName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUserName.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblUserName, ((int)(resources.GetObject("lblUserName.IconPadding"))));
            this.lblUserName.Name = "lblUserName";
            this.toolTip.SetToolTip(this.lblUserName, resources.GetString("lblUserName.ToolTip"));
            // 
            // grpBoxAddressInfo
            // 
            this.grpBoxAddressInfo.AccessibleDescription = null;
            this.grpBoxAddressInfo.AccessibleName = null;
            resources.ApplyResources(this.grpBoxAddressInfo, "grpBoxAddressInfo");
            this.grpBoxAddressInfo.BackgroundImage = null;
            this.grpBoxAddressInfo.Controls.Add(this.cmbCountries);
            this.grpBoxAddressInfo.Controls.Add(this.lblCountry);
            this.grpBoxAddressInfo.Controls.Add(this.txtAddress);
            this.grpBoxAddressInfo.Controls.Add(this.lblState);
            this.grpBoxAddressInfo.Controls.Add(this.lblCity);
            this.grpBoxAddressInfo.Controls.Add(this.label3);
            this.grpBoxAddressInfo.Controls.Add(this.txtZipCodeExtra);
            this.grpBoxAddressInfo.Controls.Add(this.lblZipcodeExtra);
            this.grpBoxAddressInfo.Controls.Add(this.txtZipcode);
            this.grpBoxAddressInfo.Controls.Add(this.label4);
            this.grpBoxAddressInfo.Controls.Add(this.txtState);
            this.grpBoxAddressInfo.Controls.Add(this.txtCity);
            this.errProvider.SetError(this.grpBoxAddressInfo, resources.GetString("grpBoxAddressInfo.Error"));
            this.errProvider.SetIconAlignment(this.grpBoxAddressInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBoxAddressInfo.IconAlignment"))));
            this.errProvider.SetIconPadding(this.grpBoxAddressInfo, ((int)(resources.GetObject("grpBoxAddressInfo.IconPadding"))));
            this.grpBoxAddressInfo.Name = "grpBoxAddressInfo";
            this.grpBoxAddressInfo.TabStop = false;
            this.toolTip.SetToolTip(this.grpBoxAddressInfo, resources.GetString("grpBoxAddressInfo.ToolTip"));
            // 
            // cmbCountries
            // 
            this.cmbCountries.AccessibleDescription = null;
            this.cmbCountries.AccessibleName = null;
            resources.ApplyResources(this.cmbCountries, "cmbCountries");
            this.cmbCountries.BackgroundImage = null;
            this.cmbCountries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errProvider.SetError(this.cmbCountries, resources.GetString("cmbCountries.Error"));
            this.cmbCountries.Font = null;
            this.errProvider.SetIconAlignment(this.cmbCountries, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbCountries.IconAlignment"))));
            this.errProvider.SetIconPadding(this.cmbCountries, ((int)(resources.GetObject("cmbCountries.IconPadding"))));
            this.cmbCountries.Name = "cmbCountries";
            this.toolTip.SetToolTip(this.cmbCountries, resources.GetString("cmbCountries.ToolTip"));
            this.cmbCountries.SelectedIndexChanged += new System.EventHandler(this.cmbCountries_SelectedIndexChanged);
            // 
            // lblCountry
            // 
            this.lblCountry.AccessibleDescription = null;
            this.lblCountry.AccessibleName = null;
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.errProvider.SetError(this.lblCountry, resources.GetString("lblCountry.Error"));
            this.errProvider.SetIconAlignment(this.lblCountry, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCountry.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblCountry, ((int)(resources.GetObject("lblCountry.IconPadding"))));
            this.lblCountry.Name = "lblCountry";
            this.toolTip.SetToolTip(this.lblCountry, resources.GetString("lblCountry.ToolTip"));
            // 
            // txtAddress
            // 
            this.txtAddress.AccessibleDescription = null;
            this.txtAddress.AccessibleName = null;
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.BackgroundImage = null;
            this.errProvider.SetError(this.txtAddress, resources.GetString("txtAddress.Error"));
            this.errProvider.SetIconAlignment(this.txtAddress, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtAddress.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtAddress, ((int)(resources.GetObject("txtAddress.IconPadding"))));
            this.txtAddress.Name = "txtAddress";
            this.toolTip.SetToolTip(this.txtAddress, resources.GetString("txtAddress.ToolTip"));
            // 
            // lblState
            // 
            this.lblState.AccessibleDescription = null;
            this.lblState.AccessibleName = null;
            resources.ApplyResources(this.lblState, "lblState");
            this.errProvider.SetError(this.lblState, resources.GetString("lblState.Error"));
            this.errProvider.SetIconAlignment(this.lblState, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblState.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblState, ((int)(resources.GetObject("lblState.IconPadding"))));
            this.lblState.Name = "lblState";
            this.toolTip.SetToolTip(this.lblState, resources.GetString("lblState.ToolTip"));
            // 
            // lblCity
            // 
            this.lblCity.AccessibleDescription = null;
            this.lblCity.AccessibleName = null;
            resources.ApplyResources(this.lblCity, "lblCity");
            this.errProvider.SetError(this.lblCity, resources.GetString("lblCity.Error"));
            this.errProvider.SetIconAlignment(this.lblCity, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCity.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblCity, ((int)(resources.GetObject("lblCity.IconPadding"))));
            this.lblCity.Name = "lblCity";
            this.toolTip.SetToolTip(this.lblCity, resources.GetString("lblCity.ToolTip"));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.errProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.errProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // txtZipCodeExtra
            // 
            this.txtZipCodeExtra.AccessibleDescription = null;
            this.txtZipCodeExtra.AccessibleName = null;
            resources.ApplyResources(this.txtZipCodeExtra, "txtZipCodeExtra");
            this.txtZipCodeExtra.BackgroundImage = null;
            this.errProvider.SetError(this.txtZipCodeExtra, resources.GetString("txtZipCodeExtra.Error"));
            this.errProvider.SetIconAlignment(this.txtZipCodeExtra, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtZipCodeExtra.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtZipCodeExtra, ((int)(resources.GetObject("txtZipCodeExtra.IconPadding"))));
            this.txtZipCodeExtra.Name = "txtZipCodeExtra";
            this.toolTip.SetToolTip(this.txtZipCodeExtra, resources.GetString("txtZipCodeExtra.ToolTip"));
            this.txtZipCodeExtra.Leave += new System.EventHandler(this.txtZipCodeExtra_Leave);
            // 
            // lblZipcodeExtra
            // 
            this.lblZipcodeExtra.AccessibleDescription = null;
            this.lblZipcodeExtra.AccessibleName = null;
            resources.ApplyResources(this.lblZipcodeExtra, "lblZipcodeExtra");
            this.errProvider.SetError(this.lblZipcodeExtra, resources.GetString("lblZipcodeExtra.Error"));
            this.errProvider.SetIconAlignment(this.lblZipcodeExtra, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblZipcodeExtra.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblZipcodeExtra, ((int)(resources.GetObject("lblZipcodeExtra.IconPadding"))));
            this.lblZipcodeExtra.Name = "lblZipcodeExtra";
            this.toolTip.SetToolTip(this.lblZipcodeExtra, resources.GetString("lblZipcodeExtra.ToolTip"));
            // 
            // txtZipcode
            // 
            this.txtZipcode.AccessibleDescription = null;
            this.txtZipcode.AccessibleName = null;
            resources.ApplyResources(this.txtZipcode, "txtZipcode");
            this.txtZipcode.BackgroundImage = null;
            this.errProvider.SetError(this.txtZipcode, resources.GetString("txtZipcode.Error"));
            this.errProvider.SetIconAlignment(this.txtZipcode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtZipcode.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtZipcode, ((int)(resources.GetObject("txtZipcode.IconPadding"))));
            this.txtZipcode.Name = "txtZipcode";
            this.toolTip.SetToolTip(this.txtZipcode, resources.GetString("txtZipcode.ToolTip"));
            this.txtZipcode.Leave += new System.EventHandler(this.txtZipcode_Leave);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.errProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.errProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // txtState
            // 
            this.txtState.AccessibleDescription = null;
            this.txtState.AccessibleName = null;
            resources.ApplyResources(this.txtState, "txtState");
            this.txtState.BackgroundImage = null;
            this.errProvider.SetError(this.txtState, resources.GetString("txtState.Error"));
            this.errProvider.SetIconAlignment(this.txtState, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtState.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtState, ((int)(resources.GetObject("txtState.IconPadding"))));
            this.txtState.Name = "txtState";
            this.toolTip.SetToolTip(this.txtState, resources.GetString("txtState.ToolTip"));
            // 
            // txtCity
            // 
            this.txtCity.AccessibleDescription = null;
            this.txtCity.AccessibleName = null;
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.BackgroundImage = null;
            this.errProvider.SetError(this.txtCity, resources.GetString("txtCity.Error"));
            this.errProvider.SetIconAlignment(this.txtCity, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCity.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtCity, ((int)(resources.GetObject("txtCity.IconPadding"))));
            this.txtCity.Name = "txtCity";
            this.toolTip.SetToolTip(this.txtCity, resources.GetString("txtCity.ToolTip"));
            // 
            // txtPurchase1
            // 
            this.txtPurchase1.AccessibleDescription = null;
            this.txtPurchase1.AccessibleName = null;
            resources.ApplyResources(this.txtPurchase1, "txtPurchase1");
            this.txtPurchase1.BackgroundImage = null;
            this.errProvider.SetError(this.txtPurchase1, resources.GetString("txtPurchase1.Error"));
            this.txtPurchase1.Font = null;
            this.errProvider.SetIconAlignment(this.txtPurchase1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPurchase1.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtPurchase1, ((int)(resources.GetObject("txtPurchase1.IconPadding"))));
            this.txtPurchase1.Name = "txtPurchase1";
            this.toolTip.SetToolTip(this.txtPurchase1, resources.GetString("txtPurchase1.ToolTip"));
            // 
            // txtPurchase2
            // 
            this.txtPurchase2.AccessibleDescription = null;
            this.txtPurchase2.AccessibleName = null;
            resources.ApplyResources(this.txtPurchase2, "txtPurchase2");
            this.txtPurchase2.BackgroundImage = null;
            this.errProvider.SetError(this.txtPurchase2, resources.GetString("txtPurchase2.Error"));
            this.txtPurchase2.Font = null;
            this.errProvider.SetIconAlignment(this.txtPurchase2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPurchase2.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtPurchase2, ((int)(resources.GetObject("txtPurchase2.IconPadding"))));
            this.txtPurchase2.Name = "txtPurchase2";
            this.toolTip.SetToolTip(this.txtPurchase2, resources.GetString("txtPurchase2.ToolTip"));
            // 
            // txtPurchase3
            // 
            this.txtPurchase3.AccessibleDescription = null;
            this.txtPurchase3.AccessibleName = null;
            resources.ApplyResources(this.txtPurchase3, "txtPurchase3");
            this.txtPurchase3.BackgroundImage = null;
            this.errProvider.SetError(this.txtPurchase3, resources.GetString("txtPurchase3.Error"));
            this.txtPurchase3.Font = null;
            this.errProvider.SetIconAlignment(this.txtPurchase3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPurchase3.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtPurchase3, ((int)(resources.GetObject("txtPurchase3.IconPadding"))));
            this.txtPurchase3.Name = "txtPurchase3";
            this.toolTip.SetToolTip(this.txtPurchase3, resources.GetString("txtPurchase3.ToolTip"));
            // 
            // grpBoxUserContactInfo
            // 
            this.grpBoxUserContactInfo.AccessibleDescription = null;
            this.grpBoxUserContactInfo.AccessibleName = null;
            resources.ApplyResources(this.grpBoxUserContactInfo, "grpBoxUserContactInfo");
            this.grpBoxUserContactInfo.BackgroundImage = null;
            this.grpBoxUserContactInfo.Controls.Add(this.txtUserEmail);
            this.grpBoxUserContactInfo.Controls.Add(this.lblUserFax);
            this.grpBoxUserContactInfo.Controls.Add(this.lblUserPhone);
            this.grpBoxUserContactInfo.Controls.Add(this.lblUserEmail);
            this.grpBoxUserContactInfo.Controls.Add(this.txtUserPhone);
            this.grpBoxUserContactInfo.Controls.Add(this.txtUserFax);
            this.errProvider.SetError(this.grpBoxUserContactInfo, resources.GetString("grpBoxUserContactInfo.Error"));
            this.errProvider.SetIconAlignment(this.grpBoxUserContactInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBoxUserContactInfo.IconAlignment"))));
            this.errProvider.SetIconPadding(this.grpBoxUserContactInfo, ((int)(resources.GetObject("grpBoxUserContactInfo.IconPadding"))));
            this.grpBoxUserContactInfo.Name = "grpBoxUserContactInfo";
            this.grpBoxUserContactInfo.TabStop = false;
            this.toolTip.SetToolTip(this.grpBoxUserContactInfo, resources.GetString("grpBoxUserContactInfo.ToolTip"));
            // 
            // txtUserEmail
            // 
            this.txtUserEmail.AccessibleDescription = null;
            this.txtUserEmail.AccessibleName = null;
            resources.ApplyResources(this.txtUserEmail, "txtUserEmail");
            this.txtUserEmail.BackgroundImage = null;
            this.errProvider.SetError(this.txtUserEmail, resources.GetString("txtUserEmail.Error"));
            this.errProvider.SetIconAlignment(this.txtUserEmail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserEmail.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtUserEmail, ((int)(resources.GetObject("txtUserEmail.IconPadding"))));
            this.txtUserEmail.Name = "txtUserEmail";
            this.toolTip.SetToolTip(this.txtUserEmail, resources.GetString("txtUserEmail.ToolTip"));
            this.txtUserEmail.Leave += new System.EventHandler(this.EmailTextBox_Leave);
            // 
            // lblUserFax
            // 
            this.lblUserFax.AccessibleDescription = null;
            this.lblUserFax.AccessibleName = null;
            resources.ApplyResources(this.lblUserFax, "lblUserFax");
            this.errProvider.SetError(this.lblUserFax, resources.GetString("lblUserFax.Error"));
            this.errProvider.SetIconAlignment(this.lblUserFax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUserFax.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblUserFax, ((int)(resources.GetObject("lblUserFax.IconPadding"))));
            this.lblUserFax.Name = "lblUserFax";
            this.toolTip.SetToolTip(this.lblUserFax, resources.GetString("lblUserFax.ToolTip"));
            // 
            // lblUserPhone
            // 
            this.lblUserPhone.AccessibleDescription = null;
            this.lblUserPhone.AccessibleName = null;
            resources.ApplyResources(this.lblUserPhone, "lblUserPhone");
            this.errProvider.SetError(this.lblUserPhone, resources.GetString("lblUserPhone.Error"));
            this.errProvider.SetIconAlignment(this.lblUserPhone, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUserPhone.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblUserPhone, ((int)(resources.GetObject("lblUserPhone.IconPadding"))));
            this.lblUserPhone.Name = "lblUserPhone";
            this.toolTip.SetToolTip(this.lblUserPhone, resources.GetString("lblUserPhone.ToolTip"));
            // 
            // lblUserEmail
            // 
            this.lblUserEmail.AccessibleDescription = null;
            this.lblUserEmail.AccessibleName = null;
            resources.ApplyResources(this.lblUserEmail, "lblUserEmail");
            this.errProvider.SetError(this.lblUserEmail, resources.GetString("lblUserEmail.Error"));
            this.errProvider.SetIconAlignment(this.lblUserEmail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUserEmail.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblUserEmail, ((int)(resources.GetObject("lblUserEmail.IconPadding"))));
            this.lblUserEmail.Name = "lblUserEmail";
            this.toolTip.SetToolTip(this.lblUserEmail, resources.GetString("lblUserEmail.ToolTip"));
            // 
            // txtUserPhone
            // 
            this.txtUserPhone.AccessibleDescription = null;
            this.txtUserPhone.AccessibleName = null;
            resources.ApplyResources(this.txtUserPhone, "txtUserPhone");
            this.txtUserPhone.BackgroundImage = null;
            this.errProvider.SetError(this.txtUserPhone, resources.GetString("txtUserPhone.Error"));
            this.errProvider.SetIconAlignment(this.txtUserPhone, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserPhone.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtUserPhone, ((int)(resources.GetObject("txtUserPhone.IconPadding"))));
            this.txtUserPhone.Name = "txtUserPhone";
            this.toolTip.SetToolTip(this.txtUserPhone, resources.GetString("txtUserPhone.ToolTip"));
            // 
            // txtUserFax
            // 
            this.txtUserFax.AccessibleDescription = null;
            this.txtUserFax.AccessibleName = null;
            resources.ApplyResources(this.txtUserFax, "txtUserFax");
            this.txtUserFax.BackgroundImage = null;
            this.errProvider.SetError(this.txtUserFax, resources.GetString("txtUserFax.Error"));
            this.errProvider.SetIconAlignment(this.txtUserFax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtUserFax.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtUserFax, ((int)(resources.GetObject("txtUserFax.IconPadding"))));
            this.txtUserFax.Name = "txtUserFax";
            this.toolTip.SetToolTip(this.txtUserFax, resources.GetString("txtUserFax.ToolTip"));
            // 
            // grpBoxContactInfo
            // 
            this.grpBoxContactInfo.AccessibleDescription = null;
            this.grpBoxContactInfo.AccessibleName = null;
            resources.ApplyResources(this.grpBoxContactInfo, "grpBoxContactInfo");
            this.grpBoxContactInfo.BackgroundImage = null;
            this.grpBoxContactInfo.Controls.Add(this.txtPhone);
            this.grpBoxContactInfo.Controls.Add(this.txtCompanyURL);
            this.grpBoxContactInfo.Controls.Add(this.lblCompanyURL);
            this.grpBoxContactInfo.Controls.Add(this.txtEmail);
            this.grpBoxContactInfo.Controls.Add(this.lblFax);
            this.grpBoxContactInfo.Controls.Add(this.lblPhone);
            this.grpBoxContactInfo.Controls.Add(this.lblEmail);
            this.grpBoxContactInfo.Controls.Add(this.txtFax);
            this.errProvider.SetError(this.grpBoxContactInfo, resources.GetString("grpBoxContactInfo.Error"));
            this.errProvider.SetIconAlignment(this.grpBoxContactInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBoxContactInfo.IconAlignment"))));
            this.errProvider.SetIconPadding(this.grpBoxContactInfo, ((int)(resources.GetObject("grpBoxContactInfo.IconPadding"))));
            this.grpBoxContactInfo.Name = "grpBoxContactInfo";
            this.grpBoxContactInfo.TabStop = false;
            this.toolTip.SetToolTip(this.grpBoxContactInfo, resources.GetString("grpBoxContactInfo.ToolTip"));
            // 
            // txtPhone
            // 
            this.txtPhone.AccessibleDescription = null;
            this.txtPhone.AccessibleName = null;
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.BackgroundImage = null;
            this.errProvider.SetError(this.txtPhone, resources.GetString("txtPhone.Error"));
            this.errProvider.SetIconAlignment(this.txtPhone, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPhone.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtPhone, ((int)(resources.GetObject("txtPhone.IconPadding"))));
            this.txtPhone.Name = "txtPhone";
            this.toolTip.SetToolTip(this.txtPhone, resources.GetString("txtPhone.ToolTip"));
            // 
            // txtCompanyURL
            // 
            this.txtCompanyURL.AccessibleDescription = null;
            this.txtCompanyURL.AccessibleName = null;
            resources.ApplyResources(this.txtCompanyURL, "txtCompanyURL");
            this.txtCompanyURL.BackgroundImage = null;
            this.errProvider.SetError(this.txtCompanyURL, resources.GetString("txtCompanyURL.Error"));
            this.errProvider.SetIconAlignment(this.txtCompanyURL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCompanyURL.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtCompanyURL, ((int)(resources.GetObject("txtCompanyURL.IconPadding"))));
            this.txtCompanyURL.Name = "txtCompanyURL";
            this.toolTip.SetToolTip(this.txtCompanyURL, resources.GetString("txtCompanyURL.ToolTip"));
            // 
            // lblCompanyURL
            // 
            this.lblCompanyURL.AccessibleDescription = null;
            this.lblCompanyURL.AccessibleName = null;
            resources.ApplyResources(this.lblCompanyURL, "lblCompanyURL");
            this.errProvider.SetError(this.lblCompanyURL, resources.GetString("lblCompanyURL.Error"));
            this.errProvider.SetIconAlignment(this.lblCompanyURL, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCompanyURL.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblCompanyURL, ((int)(resources.GetObject("lblCompanyURL.IconPadding"))));
            this.lblCompanyURL.Name = "lblCompanyURL";
            this.toolTip.SetToolTip(this.lblCompanyURL, resources.GetString("lblCompanyURL.ToolTip"));
            // 
            // txtEmail
            // 
            this.txtEmail.AccessibleDescription = null;
            this.txtEmail.AccessibleName = null;
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.BackgroundImage = null;
            this.errProvider.SetError(this.txtEmail, resources.GetString("txtEmail.Error"));
            this.errProvider.SetIconAlignment(this.txtEmail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtEmail.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtEmail, ((int)(resources.GetObject("txtEmail.IconPadding"))));
            this.txtEmail.Name = "txtEmail";
            this.toolTip.SetToolTip(this.txtEmail, resources.GetString("txtEmail.ToolTip"));
            this.txtEmail.Leave += new System.EventHandler(this.EmailTextBox_Leave);
            // 
            // lblFax
            // 
            this.lblFax.AccessibleDescription = null;
            this.lblFax.AccessibleName = null;
            resources.ApplyResources(this.lblFax, "lblFax");
            this.errProvider.SetError(this.lblFax, resources.GetString("lblFax.Error"));
            this.errProvider.SetIconAlignment(this.lblFax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFax.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblFax, ((int)(resources.GetObject("lblFax.IconPadding"))));
            this.lblFax.Name = "lblFax";
            this.toolTip.SetToolTip(this.lblFax, resources.GetString("lblFax.ToolTip"));
            // 
            // lblPhone
            // 
            this.lblPhone.AccessibleDescription = null;
            this.lblPhone.AccessibleName = null;
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.errProvider.SetError(this.lblPhone, resources.GetString("lblPhone.Error"));
            this.errProvider.SetIconAlignment(this.lblPhone, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPhone.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblPhone, ((int)(resources.GetObject("lblPhone.IconPadding"))));
            this.lblPhone.Name = "lblPhone";
            this.toolTip.SetToolTip(this.lblPhone, resources.GetString("lblPhone.ToolTip"));
            // 
            // lblEmail
            // 
            this.lblEmail.AccessibleDescription = null;
            this.lblEmail.AccessibleName = null;
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.errProvider.SetError(this.lblEmail, resources.GetString("lblEmail.Error"));
            this.errProvider.SetIconAlignment(this.lblEmail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblEmail.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblEmail, ((int)(resources.GetObject("lblEmail.IconPadding"))));
            this.lblEmail.Name = "lblEmail";
            this.toolTip.SetToolTip(this.lblEmail, resources.GetString("lblEmail.ToolTip"));
            // 
            // txtFax
            // 
            this.txtFax.AccessibleDescription = null;
            this.txtFax.AccessibleName = null;
            resources.ApplyResources(this.txtFax, "txtFax");
            this.txtFax.BackgroundImage = null;
            this.errProvider.SetError(this.txtFax, resources.GetString("txtFax.Error"));
            this.errProvider.SetIconAlignment(this.txtFax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtFax.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtFax, ((int)(resources.GetObject("txtFax.IconPadding"))));
            this.txtFax.Name = "txtFax";
            this.toolTip.SetToolTip(this.txtFax, resources.GetString("txtFax.ToolTip"));
            // 
            // grpBoxCompanyInfo
            // 
            this.grpBoxCompanyInfo.AccessibleDescription = null;
            this.grpBoxCompanyInfo.AccessibleName = null;
            resources.ApplyResources(this.grpBoxCompanyInfo, "grpBoxCompanyInfo");
            this.grpBoxCompanyInfo.BackgroundImage = null;
            this.grpBoxCompanyInfo.Controls.Add(this.txtCompanyName);
            this.grpBoxCompanyInfo.Controls.Add(this.label2);
            this.errProvider.SetError(this.grpBoxCompanyInfo, resources.GetString("grpBoxCompanyInfo.Error"));
            this.errProvider.SetIconAlignment(this.grpBoxCompanyInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBoxCompanyInfo.IconAlignment"))));
            this.errProvider.SetIconPadding(this.grpBoxCompanyInfo, ((int)(resources.GetObject("grpBoxCompanyInfo.IconPadding"))));
            this.grpBoxCompanyInfo.Name = "grpBoxCompanyInfo";
            this.grpBoxCompanyInfo.TabStop = false;
            this.toolTip.SetToolTip(this.grpBoxCompanyInfo, resources.GetString("grpBoxCompanyInfo.ToolTip"));
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.AccessibleDescription = null;
            this.txtCompanyName.AccessibleName = null;
            resources.ApplyResources(this.txtCompanyName, "txtCompanyName");
            this.txtCompanyName.BackgroundImage = null;
            this.errProvider.SetError(this.txtCompanyName, resources.GetString("txtCompanyName.Error"));
            this.errProvider.SetIconAlignment(this.txtCompanyName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCompanyName.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtCompanyName, ((int)(resources.GetObject("txtCompanyName.IconPadding"))));
            this.txtCompanyName.Name = "txtCompanyName";
            this.toolTip.SetToolTip(this.txtCompanyName, resources.GetString("txtCompanyName.ToolTip"));
            this.txtCompanyName.Leave += new System.EventHandler(this.txtCompanyName_Leave);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.errProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.errProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // btnRegister
            // 
            this.btnRegister.AccessibleDescription = null;
            this.btnRegister.AccessibleName = null;
            resources.ApplyResources(this.btnRegister, "btnRegister");
            this.btnRegister.BackgroundImage = null;
            this.errProvider.SetError(this.btnRegister, resources.GetString("btnRegister.Error"));
            this.btnRegister.Font = null;
            this.errProvider.SetIconAlignment(this.btnRegister, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnRegister.IconAlignment"))));
            this.errProvider.SetIconPadding(this.btnRegister, ((int)(resources.GetObject("btnRegister.IconPadding"))));
            this.btnRegister.Name = "btnRegister";
            this.toolTip.SetToolTip(this.btnRegister, resources.GetString("btnRegister.ToolTip"));
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // lblPurchaseKey
            // 
            this.lblPurchaseKey.AccessibleDescription = null;
            this.lblPurchaseKey.AccessibleName = null;
            resources.ApplyResources(this.lblPurchaseKey, "lblPurchaseKey");
            this.errProvider.SetError(this.lblPurchaseKey, resources.GetString("lblPurchaseKey.Error"));
            this.errProvider.SetIconAlignment(this.lblPurchaseKey, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPurchaseKey.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lblPurchaseKey, ((int)(resources.GetObject("lblPurchaseKey.IconPadding"))));
            this.lblPurchaseKey.Name = "lblPurchaseKey";
            this.toolTip.SetToolTip(this.lblPurchaseKey, resources.GetString("lblPurchaseKey.ToolTip"));
            // 
            // grpBoxDealerInfo
            // 
            this.grpBoxDealerInfo.AccessibleDescription = null;
            this.grpBoxDealerInfo.AccessibleName = null;
            resources.ApplyResources(this.grpBoxDealerInfo, "grpBoxDealerInfo");
            this.grpBoxDealerInfo.BackgroundImage = null;
            this.grpBoxDealerInfo.Controls.Add(this.txtPurchase1);
            this.grpBoxDealerInfo.Controls.Add(this.txtPurchase2);
            this.grpBoxDealerInfo.Controls.Add(this.lblPurchaseKey);
            this.grpBoxDealerInfo.Controls.Add(this.txtPurchase3);
            this.errProvider.SetError(this.grpBoxDealerInfo, resources.GetString("grpBoxDealerInfo.Error"));
            this.errProvider.SetIconAlignment(this.grpBoxDealerInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBoxDealerInfo.IconAlignment"))));
            this.errProvider.SetIconPadding(this.grpBoxDealerInfo, ((int)(resources.GetObject("grpBoxDealerInfo.IconPadding"))));
            this.grpBoxDealerInfo.Name = "grpBoxDealerInfo";
            this.grpBoxDealerInfo.TabStop = false;
            this.toolTip.SetToolTip(this.grpBoxDealerInfo, resources.GetString("grpBoxDealerInfo.ToolTip"));
            // 
            // chkUserWantsEmails
            // 
            this.chkUserWantsEmails.AccessibleDescription = null;
            this.chkUserWantsEmails.AccessibleName = null;
            resources.ApplyResources(this.chkUserWantsEmails, "chkUserWantsEmails");
            this.chkUserWantsEmails.BackgroundImage = null;
            this.errProvider.SetError(this.chkUserWantsEmails, resources.GetString("chkUserWantsEmails.Error"));
            this.chkUserWantsEmails.Font = null;
            this.errProvider.SetIconAlignment(this.chkUserWantsEmails, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkUserWantsEmails.IconAlignment"))));
            this.errProvider.SetIconPadding(this.chkUserWantsEmails, ((int)(resources.GetObject("chkUserWantsEmails.IconPadding"))));
            this.chkUserWantsEmails.Name = "chkUserWantsEmails";
            this.toolTip.SetToolTip(this.chkUserWantsEmails, resources.GetString("chkUserWantsEmails.ToolTip"));
            this.chkUserWantsEmails.UseVisualStyleBackColor = true;
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            resources.ApplyResources(this.errProvider, "errProvider");
            // 
            // UserInfoCtrl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.chkUserWantsEmails);
            this.Controls.Add(this.grpBoxDealerInfo);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.grpBoxAddressInfo);
            this.Controls.Add(this.grpBoxUserContactInfo);
            this.Controls.Add(this.grpBoxContactInfo);
            this.Controls.Add(this.grpBoxCompanyInfo);
            this.Controls.Add(this.grpBoxUserInfo);
            this.errProvider.SetError(this, resources.GetString("$this.Error"));
            this.Font = null;
            this.errProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "UserInfoCtrl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.grpBoxUserInfo.ResumeLayout(false);
            this.grpBoxUserInfo.PerformLayout();
            this.grpBoxAddressInfo.ResumeLayout(false);
            this.grpBoxAddressInfo.PerformLayout();
            this.grpBoxUserContactInfo.ResumeLayout(false);
            this.grpBoxUserContactInfo.PerformLayout();
            this.grpBoxContactInfo.ResumeLayout(false);
            this.grpBoxContactInfo.PerformLayout();
            this.grpBoxCompanyInfo.ResumeLayout(false);
            this.grpBoxCompanyInfo.PerformLayout();
            this.grpBoxDealerInfo.ResumeLayout(false);
            this.grpBoxDealerInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected internal System.Windows.Forms.TextBox txtUserTitle;
        protected internal System.Windows.Forms.Label lblUserTitle;
        protected internal System.Windows.Forms.TextBox txtUserDepartment;
        protected internal System.Windows.Forms.Label lblUserDepartment;
        protected internal System.Windows.Forms.TextBox txtUserName;
        protected internal System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.GroupBox grpBoxAddressInfo;
        protected internal System.Windows.Forms.TextBox txtAddress;
        protected internal System.Windows.Forms.Label lblState;
        protected internal System.Windows.Forms.Label lblCity;
        protected internal System.Windows.Forms.Label label3;
        protected internal System.Windows.Forms.Label lblCountry;
        protected internal System.Windows.Forms.TextBox txtZipCodeExtra;
        protected internal System.Windows.Forms.Label lblZipcodeExtra;
        protected internal System.Windows.Forms.TextBox txtZipcode;
        protected internal System.Windows.Forms.Label label4;
        protected internal System.Windows.Forms.TextBox txtState;
        protected internal System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.ToolTip toolTip;
        protected internal System.Windows.Forms.TextBox txtUserEmail;
        protected internal System.Windows.Forms.Label lblUserFax;
        protected internal System.Windows.Forms.Label lblUserPhone;
        protected internal System.Windows.Forms.Label lblUserEmail;
        protected internal System.Windows.Forms.TextBox txtUserPhone;
        protected internal System.Windows.Forms.TextBox txtUserFax;
        private System.Windows.Forms.GroupBox grpBoxContactInfo;
        protected internal System.Windows.Forms.TextBox txtCompanyURL;
        protected internal System.Windows.Forms.Label lblCompanyURL;
        protected internal System.Windows.Forms.TextBox txtEmail;
        protected internal System.Windows.Forms.Label lblFax;
        protected internal System.Windows.Forms.Label lblPhone;
        protected internal System.Windows.Forms.Label lblEmail;
        protected internal System.Windows.Forms.TextBox txtPhone;
        protected internal System.Windows.Forms.TextBox txtFax;
        protected internal System.Windows.Forms.TextBox txtCompanyName;
        protected internal System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbCountries;
        private System.Windows.Forms.GroupBox grpBoxUserInfo;
        private System.Windows.Forms.GroupBox grpBoxUserContactInfo;
        private System.Windows.Forms.GroupBox grpBoxCompanyInfo;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.ErrorProvider errProvider;
        private System.Windows.Forms.Label lblPurchaseKey;
        private System.Windows.Forms.TextBox txtPurchase1;
        private System.Windows.Forms.TextBox txtPurchase2;
        private System.Windows.Forms.TextBox txtPurchase3;
        private System.Windows.Forms.GroupBox grpBoxDealerInfo;
        private System.Windows.Forms.CheckBox chkUserWantsEmails;
    }
}
