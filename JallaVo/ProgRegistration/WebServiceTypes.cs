namespace JallaVo.ProgRegistration {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OPPRegistration.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSRegistration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSRequestActivationKey))]
    public partial class WSInstallationIdentity {
        
        private string activationNameField;
        
        private string hardwareIDField;
        
        private string computerNameField;
        
        private ProgramId progIdField;
        
        private string versionIDField;
        
        /// <remarks/>
        public string ActivationName {
            get {
                return this.activationNameField;
            }
            set {
                this.activationNameField = value;
            }
        }
        
        /// <remarks/>
        public string HardwareID {
            get {
                return this.hardwareIDField;
            }
            set {
                this.hardwareIDField = value;
            }
        }
        
        /// <remarks/>
        public string ComputerName {
            get {
                return this.computerNameField;
            }
            set {
                this.computerNameField = value;
            }
        }
        
        /// <remarks/>
        public ProgramId ProgId {
            get {
                return this.progIdField;
            }
            set {
                this.progIdField = value;
            }
        }
        
        /// <remarks/>
        public string VersionID {
            get {
                return this.versionIDField;
            }
            set {
                this.versionIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OPPRegistration.org/")]
    public partial class WSRegistration : WSInstallationIdentity {
        
        private string companyNameField;
        
        private string companyEmailField;
        
        private string companyFaxField;
        
        private string companyPhoneField;
        
        private string companyAddressField;
        
        private string companyCityField;
        
        private string companyZipCodeField;
        
        private string companyWebsiteField;
        
        private string companyCountryIsoCdeField;
        
        private string userNameField;
        
        private string userDepartmentField;
        
        private string userEmailField;
        
        private string userPhoneField;
        
        private string userFaxField;
        
        private bool isActivatedField;
        
        private string referenceCodeField;
        
        private System.DateTime tempStartField;
        
        private long tempDurationInTicksField;
        
        private bool wantsToReceiveEmailsField;
        
        /// <remarks/>
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyEmail {
            get {
                return this.companyEmailField;
            }
            set {
                this.companyEmailField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyFax {
            get {
                return this.companyFaxField;
            }
            set {
                this.companyFaxField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyPhone {
            get {
                return this.companyPhoneField;
            }
            set {
                this.companyPhoneField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyAddress {
            get {
                return this.companyAddressField;
            }
            set {
                this.companyAddressField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyCity {
            get {
                return this.companyCityField;
            }
            set {
                this.companyCityField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyZipCode {
            get {
                return this.companyZipCodeField;
            }
            set {
                this.companyZipCodeField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyWebsite {
            get {
                return this.companyWebsiteField;
            }
            set {
                this.companyWebsiteField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyCountryIsoCde {
            get {
                return this.companyCountryIsoCdeField;
            }
            set {
                this.companyCountryIsoCdeField = value;
            }
        }
        
        /// <remarks/>
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string UserDepartment {
            get {
                return this.userDepartmentField;
            }
            set {
                this.userDepartmentField = value;
            }
        }
        
        /// <remarks/>
        public string UserEmail {
            get {
                return this.userEmailField;
            }
            set {
                this.userEmailField = value;
            }
        }
        
        /// <remarks/>
        public string UserPhone {
            get {
                return this.userPhoneField;
            }
            set {
                this.userPhoneField = value;
            }
        }
        
        /// <remarks/>
        public string UserFax {
            get {
                return this.userFaxField;
            }
            set {
                this.userFaxField = value;
            }
        }
        
        /// <remarks/>
        public bool IsActivated {
            get {
                return this.isActivatedField;
            }
            set {
                this.isActivatedField = value;
            }
        }
        
        /// <remarks/>
        public string ReferenceCode {
            get {
                return this.referenceCodeField;
            }
            set {
                this.referenceCodeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TempStart {
            get {
                return this.tempStartField;
            }
            set {
                this.tempStartField = value;
            }
        }
        
        /// <remarks/>
        public long TempDurationInTicks {
            get {
                return this.tempDurationInTicksField;
            }
            set {
                this.tempDurationInTicksField = value;
            }
        }
        
        /// <remarks/>
        public bool WantsToReceiveEmails {
            get {
                return this.wantsToReceiveEmailsField;
            }
            set {
                this.wantsToReceiveEmailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OPPRegistration.org/")]
    public partial class WSRequestActivationKey : WSInstallationIdentity {
        
        private string referenceCodeField;
        
        /// <remarks/>
        public string ReferenceCode {
            get {
                return this.referenceCodeField;
            }
            set {
                this.referenceCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OPPRegistration.org/")]
    public partial class WSActivationKey {
        
        private string activationNameField;
        
        private int hardwareIDField;
        
        private string activationKeyField;
        
        /// <remarks/>
        public string ActivationName {
            get {
                return this.activationNameField;
            }
            set {
                this.activationNameField = value;
            }
        }
        
        /// <remarks/>
        public int HardwareID {
            get {
                return this.hardwareIDField;
            }
            set {
                this.hardwareIDField = value;
            }
        }
        
        /// <remarks/>
        public string ActivationKey {
            get {
                return this.activationKeyField;
            }
            set {
                this.activationKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OPPRegistration.org/")]
    public partial class WSNotifyUsageResult {
        
        private bool successField;
        
        private bool isActivationRevokedField;
        
        /// <remarks/>
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public bool IsActivationRevoked {
            get {
                return this.isActivationRevokedField;
            }
            set {
                this.isActivationRevokedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OPPRegistration.org/")]
    public partial class WSRevokeResult {
        
        private bool revokedField;
        
        private string reasonNotField;
        
        /// <remarks/>
        public bool Revoked {
            get {
                return this.revokedField;
            }
            set {
                this.revokedField = value;
            }
        }
        
        /// <remarks/>
        public string ReasonNot {
            get {
                return this.reasonNotField;
            }
            set {
                this.reasonNotField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OPPRegistration.org/")]
    public partial class WSXtraOPPFiles {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OPPRegistration.org/")]
    public partial class WSActivationTemplate {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://OPPRegistration.org/")]
    public enum ProgramId {
        
        /// <remarks/>
        PrintJobLauncher,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void RegisterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetActivationKeyCompletedEventHandler(object sender, GetActivationKeyCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetActivationKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetActivationKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public WSActivationKey Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((WSActivationKey)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetActivationKeyForPCCompletedEventHandler(object sender, GetActivationKeyForPCCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetActivationKeyForPCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetActivationKeyForPCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public WSActivationKey Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((WSActivationKey)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetActivationKeyExCompletedEventHandler(object sender, GetActivationKeyExCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetActivationKeyExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetActivationKeyExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public WSActivationKey Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((WSActivationKey)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void SetActivationKeyUsedCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void NotifyUsageCompletedEventHandler(object sender, NotifyUsageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class NotifyUsageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal NotifyUsageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void NotifyUsageExCompletedEventHandler(object sender, NotifyUsageExCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class NotifyUsageExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal NotifyUsageExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public WSNotifyUsageResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((WSNotifyUsageResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void RevokeActivationCompletedEventHandler(object sender, RevokeActivationCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RevokeActivationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RevokeActivationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public WSRevokeResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((WSRevokeResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void GetExtraFilesIfChangedCompletedEventHandler(object sender, GetExtraFilesIfChangedCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetExtraFilesIfChangedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetExtraFilesIfChangedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public WSXtraOPPFiles Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((WSXtraOPPFiles)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void CreateWebshopActivationTemplateCompletedEventHandler(object sender, CreateWebshopActivationTemplateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CreateWebshopActivationTemplateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CreateWebshopActivationTemplateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void IsAliveCompletedEventHandler(object sender, IsAliveCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsAliveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsAliveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
}
