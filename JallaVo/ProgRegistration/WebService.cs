namespace JallaVo.ProgRegistration {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceSoap", Namespace="http://OPPRegistration.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSInstallationIdentity))]
    public partial class WebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RegisterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetActivationKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetActivationKeyForPCOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetActivationKeyExOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetActivationKeyUsedOperationCompleted;
        
        private System.Threading.SendOrPostCallback NotifyUsageOperationCompleted;
        
        private System.Threading.SendOrPostCallback NotifyUsageExOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevokeActivationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExtraFilesIfChangedOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateWebshopActivationTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsAliveOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks>JALLAVO_WEBSERVICE_URL, when set, replaces the service's address (for a stand-in of it).</remarks>
        public WebService() {
            this.Url = System.Environment.GetEnvironmentVariable("JALLAVO_WEBSERVICE_URL") ?? "http://registration.vendor.example/webservice.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event RegisterCompletedEventHandler RegisterCompleted;
        
        /// <remarks/>
        public event GetActivationKeyCompletedEventHandler GetActivationKeyCompleted;
        
        /// <remarks/>
        public event GetActivationKeyForPCCompletedEventHandler GetActivationKeyForPCCompleted;
        
        /// <remarks/>
        public event GetActivationKeyExCompletedEventHandler GetActivationKeyExCompleted;
        
        /// <remarks/>
        public event SetActivationKeyUsedCompletedEventHandler SetActivationKeyUsedCompleted;
        
        /// <remarks/>
        public event NotifyUsageCompletedEventHandler NotifyUsageCompleted;
        
        /// <remarks/>
        public event NotifyUsageExCompletedEventHandler NotifyUsageExCompleted;
        
        /// <remarks/>
        public event RevokeActivationCompletedEventHandler RevokeActivationCompleted;
        
        /// <remarks/>
        public event GetExtraFilesIfChangedCompletedEventHandler GetExtraFilesIfChangedCompleted;
        
        /// <remarks/>
        public event CreateWebshopActivationTemplateCompletedEventHandler CreateWebshopActivationTemplateCompleted;
        
        /// <remarks/>
        public event IsAliveCompletedEventHandler IsAliveCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/Register", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Register(WSRegistration r) {
            this.Invoke("Register", new object[] {
                        r});
        }
        
        /// <remarks/>
        public void RegisterAsync(WSRegistration r) {
            this.RegisterAsync(r, null);
        }
        
        /// <remarks/>
        public void RegisterAsync(WSRegistration r, object userState) {
            if ((this.RegisterOperationCompleted == null)) {
                this.RegisterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterOperationCompleted);
            }
            this.InvokeAsync("Register", new object[] {
                        r}, this.RegisterOperationCompleted, userState);
        }
        
        private void OnRegisterOperationCompleted(object arg) {
            if ((this.RegisterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/GetActivationKey", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSActivationKey GetActivationKey(string activationName, int hardwareID, string reference) {
            object[] results = this.Invoke("GetActivationKey", new object[] {
                        activationName,
                        hardwareID,
                        reference});
            return ((WSActivationKey)(results[0]));
        }
        
        /// <remarks/>
        public void GetActivationKeyAsync(string activationName, int hardwareID, string reference) {
            this.GetActivationKeyAsync(activationName, hardwareID, reference, null);
        }
        
        /// <remarks/>
        public void GetActivationKeyAsync(string activationName, int hardwareID, string reference, object userState) {
            if ((this.GetActivationKeyOperationCompleted == null)) {
                this.GetActivationKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetActivationKeyOperationCompleted);
            }
            this.InvokeAsync("GetActivationKey", new object[] {
                        activationName,
                        hardwareID,
                        reference}, this.GetActivationKeyOperationCompleted, userState);
        }
        
        private void OnGetActivationKeyOperationCompleted(object arg) {
            if ((this.GetActivationKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetActivationKeyCompleted(this, new GetActivationKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/GetActivationKeyForPC", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSActivationKey GetActivationKeyForPC(string activationName, int hardwareID, string computerName, string reference) {
            object[] results = this.Invoke("GetActivationKeyForPC", new object[] {
                        activationName,
                        hardwareID,
                        computerName,
                        reference});
            return ((WSActivationKey)(results[0]));
        }
        
        /// <remarks/>
        public void GetActivationKeyForPCAsync(string activationName, int hardwareID, string computerName, string reference) {
            this.GetActivationKeyForPCAsync(activationName, hardwareID, computerName, reference, null);
        }
        
        /// <remarks/>
        public void GetActivationKeyForPCAsync(string activationName, int hardwareID, string computerName, string reference, object userState) {
            if ((this.GetActivationKeyForPCOperationCompleted == null)) {
                this.GetActivationKeyForPCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetActivationKeyForPCOperationCompleted);
            }
            this.InvokeAsync("GetActivationKeyForPC", new object[] {
                        activationName,
                        hardwareID,
                        computerName,
                        reference}, this.GetActivationKeyForPCOperationCompleted, userState);
        }
        
        private void OnGetActivationKeyForPCOperationCompleted(object arg) {
            if ((this.GetActivationKeyForPCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetActivationKeyForPCCompleted(this, new GetActivationKeyForPCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/GetActivationKeyEx", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSActivationKey GetActivationKeyEx(WSRequestActivationKey rak) {
            object[] results = this.Invoke("GetActivationKeyEx", new object[] {
                        rak});
            return ((WSActivationKey)(results[0]));
        }
        
        /// <remarks/>
        public void GetActivationKeyExAsync(WSRequestActivationKey rak) {
            this.GetActivationKeyExAsync(rak, null);
        }
        
        /// <remarks/>
        public void GetActivationKeyExAsync(WSRequestActivationKey rak, object userState) {
            if ((this.GetActivationKeyExOperationCompleted == null)) {
                this.GetActivationKeyExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetActivationKeyExOperationCompleted);
            }
            this.InvokeAsync("GetActivationKeyEx", new object[] {
                        rak}, this.GetActivationKeyExOperationCompleted, userState);
        }
        
        private void OnGetActivationKeyExOperationCompleted(object arg) {
            if ((this.GetActivationKeyExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetActivationKeyExCompleted(this, new GetActivationKeyExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/SetActivationKeyUsed", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetActivationKeyUsed(WSActivationKey key) {
            this.Invoke("SetActivationKeyUsed", new object[] {
                        key});
        }
        
        /// <remarks/>
        public void SetActivationKeyUsedAsync(WSActivationKey key) {
            this.SetActivationKeyUsedAsync(key, null);
        }
        
        /// <remarks/>
        public void SetActivationKeyUsedAsync(WSActivationKey key, object userState) {
            if ((this.SetActivationKeyUsedOperationCompleted == null)) {
                this.SetActivationKeyUsedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetActivationKeyUsedOperationCompleted);
            }
            this.InvokeAsync("SetActivationKeyUsed", new object[] {
                        key}, this.SetActivationKeyUsedOperationCompleted, userState);
        }
        
        private void OnSetActivationKeyUsedOperationCompleted(object arg) {
            if ((this.SetActivationKeyUsedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetActivationKeyUsedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/NotifyUsage", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool NotifyUsage(WSRegistration r) {
            object[] results = this.Invoke("NotifyUsage", new object[] {
                        r});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void NotifyUsageAsync(WSRegistration r) {
            this.NotifyUsageAsync(r, null);
        }
        
        /// <remarks/>
        public void NotifyUsageAsync(WSRegistration r, object userState) {
            if ((this.NotifyUsageOperationCompleted == null)) {
                this.NotifyUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNotifyUsageOperationCompleted);
            }
            this.InvokeAsync("NotifyUsage", new object[] {
                        r}, this.NotifyUsageOperationCompleted, userState);
        }
        
        private void OnNotifyUsageOperationCompleted(object arg) {
            if ((this.NotifyUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NotifyUsageCompleted(this, new NotifyUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/NotifyUsageEx", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSNotifyUsageResult NotifyUsageEx(WSRegistration r) {
            object[] results = this.Invoke("NotifyUsageEx", new object[] {
                        r});
            return ((WSNotifyUsageResult)(results[0]));
        }
        
        /// <remarks/>
        public void NotifyUsageExAsync(WSRegistration r) {
            this.NotifyUsageExAsync(r, null);
        }
        
        /// <remarks/>
        public void NotifyUsageExAsync(WSRegistration r, object userState) {
            if ((this.NotifyUsageExOperationCompleted == null)) {
                this.NotifyUsageExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNotifyUsageExOperationCompleted);
            }
            this.InvokeAsync("NotifyUsageEx", new object[] {
                        r}, this.NotifyUsageExOperationCompleted, userState);
        }
        
        private void OnNotifyUsageExOperationCompleted(object arg) {
            if ((this.NotifyUsageExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NotifyUsageExCompleted(this, new NotifyUsageExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/RevokeActivation", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSRevokeResult RevokeActivation(WSRegistration r) {
            object[] results = this.Invoke("RevokeActivation", new object[] {
                        r});
            return ((WSRevokeResult)(results[0]));
        }
        
        /// <remarks/>
        public void RevokeActivationAsync(WSRegistration r) {
            this.RevokeActivationAsync(r, null);
        }
        
        /// <remarks/>
        public void RevokeActivationAsync(WSRegistration r, object userState) {
            if ((this.RevokeActivationOperationCompleted == null)) {
                this.RevokeActivationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevokeActivationOperationCompleted);
            }
            this.InvokeAsync("RevokeActivation", new object[] {
                        r}, this.RevokeActivationOperationCompleted, userState);
        }
        
        private void OnRevokeActivationOperationCompleted(object arg) {
            if ((this.RevokeActivationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RevokeActivationCompleted(this, new RevokeActivationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/GetExtraFilesIfChanged", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WSXtraOPPFiles GetExtraFilesIfChanged(WSRegistration r, WSXtraOPPFiles xtraFileIds) {
            object[] results = this.Invoke("GetExtraFilesIfChanged", new object[] {
                        r,
                        xtraFileIds});
            return ((WSXtraOPPFiles)(results[0]));
        }
        
        /// <remarks/>
        public void GetExtraFilesIfChangedAsync(WSRegistration r, WSXtraOPPFiles xtraFileIds) {
            this.GetExtraFilesIfChangedAsync(r, xtraFileIds, null);
        }
        
        /// <remarks/>
        public void GetExtraFilesIfChangedAsync(WSRegistration r, WSXtraOPPFiles xtraFileIds, object userState) {
            if ((this.GetExtraFilesIfChangedOperationCompleted == null)) {
                this.GetExtraFilesIfChangedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExtraFilesIfChangedOperationCompleted);
            }
            this.InvokeAsync("GetExtraFilesIfChanged", new object[] {
                        r,
                        xtraFileIds}, this.GetExtraFilesIfChangedOperationCompleted, userState);
        }
        
        private void OnGetExtraFilesIfChangedOperationCompleted(object arg) {
            if ((this.GetExtraFilesIfChangedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExtraFilesIfChangedCompleted(this, new GetExtraFilesIfChangedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/CreateWebshopActivationTemplate", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateWebshopActivationTemplate(WSActivationTemplate template, string userEmail) {
            object[] results = this.Invoke("CreateWebshopActivationTemplate", new object[] {
                        template,
                        userEmail});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateWebshopActivationTemplateAsync(WSActivationTemplate template, string userEmail) {
            this.CreateWebshopActivationTemplateAsync(template, userEmail, null);
        }
        
        /// <remarks/>
        public void CreateWebshopActivationTemplateAsync(WSActivationTemplate template, string userEmail, object userState) {
            if ((this.CreateWebshopActivationTemplateOperationCompleted == null)) {
                this.CreateWebshopActivationTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateWebshopActivationTemplateOperationCompleted);
            }
            this.InvokeAsync("CreateWebshopActivationTemplate", new object[] {
                        template,
                        userEmail}, this.CreateWebshopActivationTemplateOperationCompleted, userState);
        }
        
        private void OnCreateWebshopActivationTemplateOperationCompleted(object arg) {
            if ((this.CreateWebshopActivationTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateWebshopActivationTemplateCompleted(this, new CreateWebshopActivationTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://OPPRegistration.org/IsAlive", RequestNamespace="http://OPPRegistration.org/", ResponseNamespace="http://OPPRegistration.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsAlive() {
            object[] results = this.Invoke("IsAlive", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsAliveAsync() {
            this.IsAliveAsync(null);
        }
        
        /// <remarks/>
        public void IsAliveAsync(object userState) {
            if ((this.IsAliveOperationCompleted == null)) {
                this.IsAliveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsAliveOperationCompleted);
            }
            this.InvokeAsync("IsAlive", new object[0], this.IsAliveOperationCompleted, userState);
        }
        
        private void OnIsAliveOperationCompleted(object arg) {
            if ((this.IsAliveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsAliveCompleted(this, new IsAliveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
