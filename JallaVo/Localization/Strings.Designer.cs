namespace JallaVo.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JallaVo.Localization.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Res_ActivatedVersion {
            get {
                return ResourceManager.GetString("Res_ActivatedVersion", resourceCulture);
            }
        }

		internal static string Res_ActivationName {
            get {
                return ResourceManager.GetString("Res_ActivationName", resourceCulture);
            }
        }
        
        internal static string Res_ActivationNumber {
            get {
                return ResourceManager.GetString("Res_ActivationNumber", resourceCulture);
            }
        }
        
        internal static string Res_And {
            get {
                return ResourceManager.GetString("Res_And", resourceCulture);
            }
        }
        
        internal static string RES_AskForRestart {
            get {
                return ResourceManager.GetString("RES_AskForRestart", resourceCulture);
            }
        }
        
        internal static string Res_Btn_Close {
            get {
                return ResourceManager.GetString("Res_Btn_Close", resourceCulture);
            }
        }
        
        internal static string Res_ConfirmRevokeLicense {
            get {
                return ResourceManager.GetString("Res_ConfirmRevokeLicense", resourceCulture);
            }
        }
        
        internal static string Res_ContinueProgram {
            get {
                return ResourceManager.GetString("Res_ContinueProgram", resourceCulture);
            }
        }
        
        internal static string Res_ContinueTrail {
            get {
                return ResourceManager.GetString("Res_ContinueTrail", resourceCulture);
            }
        }
        
        internal static string Res_Day {
            get {
                return ResourceManager.GetString("Res_Day", resourceCulture);
            }
        }
        
        internal static string Res_Days {
            get {
                return ResourceManager.GetString("Res_Days", resourceCulture);
            }
        }
        
        internal static string Res_Err_AlreadyExists {
            get {
                return ResourceManager.GetString("Res_Err_AlreadyExists", resourceCulture);
            }
        }
        
        internal static string Res_Err_CantBeEmpty {
            get {
                return ResourceManager.GetString("Res_Err_CantBeEmpty", resourceCulture);
            }
        }
        
        internal static string Res_Err_CouldnotSetLanguage {
            get {
                return ResourceManager.GetString("Res_Err_CouldnotSetLanguage", resourceCulture);
            }
        }
        
        internal static string Res_Err_CouldntConnect {
            get {
                return ResourceManager.GetString("Res_Err_CouldntConnect", resourceCulture);
            }
        }
        
        internal static string Res_Err_DomainDoesNotExist {
            get {
                return ResourceManager.GetString("Res_Err_DomainDoesNotExist", resourceCulture);
            }
        }
        
        internal static string Res_Err_DomainHasnotGotMXRecords {
            get {
                return ResourceManager.GetString("Res_Err_DomainHasnotGotMXRecords", resourceCulture);
            }
        }
        
        internal static string Res_Err_DomainNotAccessible {
            get {
                return ResourceManager.GetString("Res_Err_DomainNotAccessible", resourceCulture);
            }
        }
        
        internal static string Res_Err_EmailNotValid {
            get {
                return ResourceManager.GetString("Res_Err_EmailNotValid", resourceCulture);
            }
        }
        
        internal static string Res_Err_EmptyCompanyName {
            get {
                return ResourceManager.GetString("Res_Err_EmptyCompanyName", resourceCulture);
            }
        }
        
        internal static string Res_Err_FillInAllInfo {
            get {
                return ResourceManager.GetString("Res_Err_FillInAllInfo", resourceCulture);
            }
        }
        
        internal static string Res_Err_FormatPurchaseKeyInvalid {
            get {
                return ResourceManager.GetString("Res_Err_FormatPurchaseKeyInvalid", resourceCulture);
            }
        }
        
        internal static string Res_Err_InvalidFile {
            get {
                return ResourceManager.GetString("Res_Err_InvalidFile", resourceCulture);
            }
        }
        
        internal static string Res_Err_MailboxDoesnotExist {
            get {
                return ResourceManager.GetString("Res_Err_MailboxDoesnotExist", resourceCulture);
            }
        }
        
        internal static string Res_Err_MailNotWelFormated {
            get {
                return ResourceManager.GetString("Res_Err_MailNotWelFormated", resourceCulture);
            }
        }
        
        internal static string Res_Err_MustBeFilledIn {
            get {
                return ResourceManager.GetString("Res_Err_MustBeFilledIn", resourceCulture);
            }
        }
        
        internal static string RES_ERR_NoIEInstalled {
            get {
                return ResourceManager.GetString("RES_ERR_NoIEInstalled", resourceCulture);
            }
        }
        
        internal static string RES_ERR_NoInternetConnection {
            get {
                return ResourceManager.GetString("RES_ERR_NoInternetConnection", resourceCulture);
            }
        }
        
        internal static string Res_Err_OnlyOneInstanceAllowed {
            get {
                return ResourceManager.GetString("Res_Err_OnlyOneInstanceAllowed", resourceCulture);
            }
        }
        
        internal static string Res_Err_PKeyInvalid {
            get {
                return ResourceManager.GetString("Res_Err_PKeyInvalid", resourceCulture);
            }
        }
        
        internal static string Res_Err_ReadingFilesInFileLocation {
            get {
                return ResourceManager.GetString("Res_Err_ReadingFilesInFileLocation", resourceCulture);
            }
        }
        
        internal static string RES_ERR_RegWsNotAvailable {
            get {
                return ResourceManager.GetString("RES_ERR_RegWsNotAvailable", resourceCulture);
            }
        }
        
        internal static string Res_Err_UserCantLogin {
            get {
                return ResourceManager.GetString("Res_Err_UserCantLogin", resourceCulture);
            }
        }
        
        internal static string Res_Err_ValueCantBeEmpty {
            get {
                return ResourceManager.GetString("Res_Err_ValueCantBeEmpty", resourceCulture);
            }
        }
        
        internal static string Res_Err_ValueNotValid {
            get {
                return ResourceManager.GetString("Res_Err_ValueNotValid", resourceCulture);
            }
        }
        
        internal static string Res_ExitProgram {
            get {
                return ResourceManager.GetString("Res_ExitProgram", resourceCulture);
            }
        }
        
        internal static string Res_FileNameNotValid {
            get {
                return ResourceManager.GetString("Res_FileNameNotValid", resourceCulture);
            }
        }
        
        internal static string Res_HideShowProg {
            get {
                return ResourceManager.GetString("Res_HideShowProg", resourceCulture);
            }
        }
        
        internal static string Res_Info_PleaseWait {
            get {
                return ResourceManager.GetString("Res_Info_PleaseWait", resourceCulture);
            }
        }
        
        internal static string Res_Info_RegWSSuccessful {
            get {
                return ResourceManager.GetString("Res_Info_RegWSSuccessful", resourceCulture);
            }
        }
        
        internal static string Res_Info_WhatToDoWithRegInfo {
            get {
                return ResourceManager.GetString("Res_Info_WhatToDoWithRegInfo", resourceCulture);
            }
        }
        
        internal static string Res_Internet {
            get {
                return ResourceManager.GetString("Res_Internet", resourceCulture);
            }
        }
        
        internal static string Res_LocalNetwork {
            get {
                return ResourceManager.GetString("Res_LocalNetwork", resourceCulture);
            }
        }
        
        internal static string Res_Lock {
            get {
                return ResourceManager.GetString("Res_Lock", resourceCulture);
            }
        }
        
        internal static string Res_Month {
            get {
                return ResourceManager.GetString("Res_Month", resourceCulture);
            }
        }
        
        internal static string Res_Months {
            get {
                return ResourceManager.GetString("Res_Months", resourceCulture);
            }
        }
        
        internal static string Res_NotActivated {
            get {
                return ResourceManager.GetString("Res_NotActivated", resourceCulture);
            }
        }
        
        internal static string Res_NotifyForRestart {
            get {
                return ResourceManager.GetString("Res_NotifyForRestart", resourceCulture);
            }
        }
        
        internal static string Res_Register {
            get {
                return ResourceManager.GetString("Res_Register", resourceCulture);
            }
        }
        
        internal static string Res_RegistrationFile {
            get {
                return ResourceManager.GetString("Res_RegistrationFile", resourceCulture);
            }
        }
        
        internal static string Res_RegKeyInValid {
            get {
                return ResourceManager.GetString("Res_RegKeyInValid", resourceCulture);
            }
        }
        
        internal static string Res_RegKeyValid {
            get {
                return ResourceManager.GetString("Res_RegKeyValid", resourceCulture);
            }
        }
        
        internal static string Res_Reregister {
            get {
                return ResourceManager.GetString("Res_Reregister", resourceCulture);
            }
        }
        
        internal static string Res_TempRegPeriodInfo {
            get {
                return ResourceManager.GetString("Res_TempRegPeriodInfo", resourceCulture);
            }
        }
        
        internal static string Res_TimeRemainingCaption {
            get {
                return ResourceManager.GetString("Res_TimeRemainingCaption", resourceCulture);
            }
        }
        
        internal static string Res_TrialPeriodInfo {
            get {
                return ResourceManager.GetString("Res_TrialPeriodInfo", resourceCulture);
            }
        }
        
        internal static string Res_UnLock {
            get {
                return ResourceManager.GetString("Res_UnLock", resourceCulture);
            }
        }
        
        internal static string Res_Week {
            get {
                return ResourceManager.GetString("Res_Week", resourceCulture);
            }
        }
        
        internal static string Res_Weeks {
            get {
                return ResourceManager.GetString("Res_Weeks", resourceCulture);
            }
        }
        
        internal static string Res_Year {
            get {
                return ResourceManager.GetString("Res_Year", resourceCulture);
            }
        }
        
        internal static string Res_Years {
            get {
                return ResourceManager.GetString("Res_Years", resourceCulture);
            }
        }
    }
}
