using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using MileNex;

namespace JallaVo.Logic
{
    /// <summary>
    /// The company and user details of this installation, stored in LocalUserFolder.
    /// </summary>
    [Serializable]
    public class UserInfo : IUserInfo
    {
        private static string FilePath
        {
            get { return Path.Combine(GlobalVariables.LocalUserFolder, "userinfo.dat"); }
        }

        private static UserInfo m_Instance;

        /// <summary>
        /// The stored user info, loaded on first use; an empty one when nothing is stored.
        /// </summary>
        public static UserInfo Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = Load() ?? new UserInfo();
                }
                return m_Instance;
            }
        }

        public UserInfo()
        {
        }

        public string CompanyName { get; set; }

        /// <summary>
        /// The activation is bound to the company name, so it is fixed once activated.
        /// </summary>
        public bool CanChangeCompanyName
        {
            get { return !FPActivation.Instance.IsActivated; }
        }

        public Image CompanyImage { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyCity { get; set; }
        public string CompanyZipCode { get; set; }
        public string CompanyZipCodeExtra { get; set; }
        public string CompanyState { get; set; }
        public string CompanyCountry { get; set; }
        public string CompanyPhone { get; set; }
        public string CompanyFax { get; set; }
        public string CompanyMail { get; set; }
        public string CompanyURL { get; set; }
        public string UserPhone { get; set; }
        public string UserFax { get; set; }
        public string UserMail { get; set; }
        public string UserName { get; set; }
        public string UserDepartment { get; set; }
        public string UserFunction { get; set; }
        public bool WantsToReceiveEmails { get; set; }

        /// <summary>
        /// True when every field that registration requires holds a value.
        /// </summary>
        public bool HasBeenFilledIn
        {
            get
            {
                return !string.IsNullOrEmpty(CompanyName) && !string.IsNullOrEmpty(CompanyAddress)
                    && !string.IsNullOrEmpty(CompanyCity) && !string.IsNullOrEmpty(CompanyZipCode)
                    && !string.IsNullOrEmpty(CompanyMail);
            }
        }

        /// <summary>
        /// Countries (three-letter ISO code) whose addresses have a state and an extended zip code.
        /// </summary>
        public static bool IsAccountWithExtendedAddressInfo(string threeLetterIso)
        {
            return string.Equals(threeLetterIso, "USA", StringComparison.OrdinalIgnoreCase);
        }

        public void Save()
        {
            using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(fs, this);
            }
        }

        private static UserInfo Load()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    using (FileStream fs = File.OpenRead(FilePath))
                    {
                        return (UserInfo)new BinaryFormatter().Deserialize(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
            return null;
        }
    }
}
