/*
 * Reports whether a specific TypeLib key exists under HKEY_CLASSES_ROOT, treating its presence as
 * the provider being installed.
 */
using System;
using Microsoft.Win32;

namespace MileNex.ThirdParty.Microsoft
{
    public static class OLEDBProviderHelper
    {
        public static bool IsFoxProInstalled(out string reason)
        {
            reason = string.Empty;
            bool result = false;
            RegistryKey regKey = null;
            try
            {
                try
                {
                    regKey = Registry.ClassesRoot.OpenSubKey("TypeLib\\{50BAEECA-ED25-11D2-B97B-000000000000}");
                    if (regKey != null) result = true;
                }
                catch (Exception ex)
                {
                    // A failed open leaves the result false and passes the exception message out
                    // through reason; a plain missing key returns false with reason empty.
                    reason = ex.Message;
                }
            }
            finally
            {
                if (regKey != null) regKey.Close();
            }
            return result;
        }
    }
}
