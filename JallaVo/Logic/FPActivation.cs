/*
 * Provides one shared activation object for the FileProcessor program, built from that program's
 * key handler and a temporary-activation handler tied to the application's product name and
 * program settings. Its title depends on the activation state. Revocation can ask a web service
 * first, and deletes the local activation only once the service agrees or when no online request
 * is made.
 */
using System;

using GenericLicense;

using JallaVo.ProgRegistration;

namespace JallaVo.Logic
{
    public class FPActivation : Activation<GenericLicense.BaseKeyData>
    {
        private static FPActivation m_Instance;

        static FPActivation()
        {
            m_Instance = new FPActivation();
        }

        public static FPActivation Instance
        {
            get { return m_Instance; }
        }

        public FPActivation()
            : base((IKeyHandler<BaseKeyData>)AllSupportedPrograms.Instance[ProgramName.FileProcessor].KeyHandler, new ISTemporaryActivationHandler(System.Windows.Forms.Application.ProductName, (ITempActivationSettings)ProgramSettings.Instance))
        {
        }
        
        public string Title
        {
            get
            {
                if (IsActivated)
                {
                    return "Professional";
                }
                return ResLocator.GetResStr("Res_NotActivated");
            }
        }

        /// <summary>
        /// If not activated, this returns without doing anything. When online, an unreachable
        /// registration service or a refused revocation throws an Exception carrying the reason,
        /// and the local activation is kept.
        /// </summary>
        public void Revoke(bool requestOnline = true)
        {
            if (!this.IsActivated)
            {
              return;
            }

            if (requestOnline)
            {
                string reason;
                if (!Registrator.CanRegisterThroughWebservice(out reason))
                {
                    throw new Exception(reason);
                }
          
                JallaVo.ProgRegistration.WSRevokeResult result;
                JallaVo.ProgRegistration.WSRegistration registration = 
                    new Registrator(UserInfo.Instance).CreateWSRegistration() as ProgRegistration.WSRegistration;

                using (JallaVo.ProgRegistration.WebService quickFaxWeb = new ProgRegistration.WebService())
                {
                    result = quickFaxWeb.RevokeActivation(registration);
                }

                if (!result.Revoked)
                {
                    throw new Exception(result.ReasonNot);
                }
            }

            this.DeleteActivation(); 

            MileNex.Logs.MainLogFile.Instance.WriteMessage("Activation has been revoked.");
        }
    }
}
