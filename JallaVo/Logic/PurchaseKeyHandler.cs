using System;
using System.Linq;

namespace JallaVo.Logic
{
    /// <summary>
    /// Checks the form of a dealer purchase key: letters and digits, optionally in dash-separated
    /// groups.
    /// </summary>
    public static class PurchaseKeyHandler
    {
        public static void ThrowIfNotValid(string purchaseKey)
        {
            string key = (purchaseKey ?? string.Empty).Replace("-", string.Empty);
            if (key.Length == 0 || !key.All(char.IsLetterOrDigit))
            {
                throw new Exception(ResLocator.GetResStr("Res_Err_FormatPurchaseKeyInvalid"));
            }
        }
    }
}
