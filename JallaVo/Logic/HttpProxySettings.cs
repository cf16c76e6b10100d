/*
 * Keeps the proxy choice in the shared ProgramSettings instance and applies it process-wide
 * through WebRequest.DefaultWebProxy. Setting UseProxy installs or removes the default proxy
 * before saving the flag. SetProxy saves the stored proxy and re-applies it only while UseProxy is
 * on.
 */
using System.Net;
using JallaVo.ProgRegistration;

namespace JallaVo.Logic
{
	public class HttpProxySettings
	{
		#region Properties

		public static bool UseProxy
		{
			get { return ProgramSettings.Instance.UseProxy; }
			// The default proxy is changed before the flag is saved, so it takes effect even if
			// the save fails.
			set
			{
				if (value)
					HttpProxySettings.ActivateProxy();
				else
					HttpProxySettings.DisableProxy();

				ProgramSettings.Instance.UseProxy = value;
				ProgramSettings.Instance.Save();
			}
		}

		#endregion

		#region Public functions

		public static WebProxy GetProxy()
		{
			return ProgramSettings.Instance.CachedHttpProxy;
		}

		public static void ClearProxy()
		{
			HttpProxySettings.SetProxy(null);
		}

		public static void SetProxy(WebProxy wProxy)
		{
			ProgramSettings.Instance.CachedHttpProxy = wProxy;
			ProgramSettings.Instance.Save();
			// While UseProxy is off this leaves WebRequest.DefaultWebProxy untouched; while it is
			// on, ClearProxy also sets the default proxy to null.
			AutoActivateProxy();
		}

		public static void AutoActivateProxy()
		{
			if (!UseProxy)
				return;

			ActivateProxy();
		}

		public static void ActivateProxy()
		{
			WebRequest.DefaultWebProxy = GetProxy();
		}

		public static void DisableProxy()
		{
			WebRequest.DefaultWebProxy = null;
		}

		#endregion
	}
}
