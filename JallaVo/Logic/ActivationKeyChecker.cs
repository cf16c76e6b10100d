using System;
using System.Windows.Forms;
using GenericLicense;
using JallaVo.ProgRegistration;

namespace JallaVo.Logic
{
    /// <summary>
    /// Fetches the activation key that the registration web service has issued for this computer
    /// and applies it through FPActivation, which accepts only a key valid for this installation.
    /// </summary>
    public sealed class ActivationKeyChecker : IDisposable
    {
        private static readonly ActivationKeyChecker m_Checker = new ActivationKeyChecker();

        private readonly object m_Lock = new object();
        private WebService m_WebService;

        private ActivationKeyChecker()
        {
        }

        public static ActivationKeyChecker Checker
        {
            get { return m_Checker; }
        }

        /// <summary>
        /// Asks the web service for a key issued to the company name, hardware ID, computer and
        /// purchase key of this installation, and activates with it. The service is told when the
        /// key was used. Returns false when no key was issued or the key is not valid here; a
        /// failure is returned in ex. With showMessage the result is shown to the user.
        /// </summary>
        public bool CheckForActivationKey(bool showMessage, out Exception ex)
        {
            ex = null;
            bool activated = false;
            try
            {
                // As FPActivation.Revoke: no Internet or no service gives the registrator's reason.
                string reason;
                if (!Registrator.CanRegisterThroughWebservice(out reason))
                    throw new Exception(reason);

                lock (m_Lock)
                {
                    if (m_WebService == null)
                    {
                        m_WebService = new WebService();
                    }

                    WSActivationKey key = m_WebService.GetActivationKeyForPC(UserInfo.Instance.CompanyName,
                        FPActivation.Instance.HardwareID, Environment.MachineName, GlobalVariables.PurchaseKey);

                    activated = SetActivation(key);
                    if (activated)
                    {
                        m_WebService.SetActivationKeyUsed(key);
                    }
                }
            }
            catch (Exception e)
            {
                ex = e;
            }

            if (showMessage)
            {
                MessageBox.Show(ex != null ? ex.Message : ResLocator.GetResStr(activated ? "Res_RegKeyValid" : "Res_RegKeyInValid"),
                    GlobalVariables.ProgramName, MessageBoxButtons.OK, activated ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            }
            return activated;
        }

        /// <summary>
        /// Activates with a key from the web service or an activation file. Returns false when
        /// there is no key or FPActivation does not accept it.
        /// </summary>
        public bool SetActivation(WSActivationKey key)
        {
            if (key == null || string.IsNullOrEmpty(key.ActivationKey))
            {
                return false;
            }

            return FPActivation.Instance.SetActivationNumber(new SerialNumber(key.ActivationKey), key.ActivationName)
                && FPActivation.Instance.IsActivated;
        }

        public void Dispose()
        {
            lock (m_Lock)
            {
                if (m_WebService != null)
                {
                    m_WebService.Dispose();
                    m_WebService = null;
                }
            }
        }
    }
}
