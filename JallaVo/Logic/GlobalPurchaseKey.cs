namespace JallaVo.Logic
{
    /// <summary>
    /// The purchase key of this installation, kept in GlobalVariables.PurchaseKey.
    /// </summary>
    public class GlobalPurchaseKey : IPurchaseKeyProvider
    {
        public static readonly GlobalPurchaseKey Instance = new GlobalPurchaseKey();

        private GlobalPurchaseKey()
        {
        }

        public string PurchaseKey
        {
            get { return GlobalVariables.PurchaseKey; }
            set { GlobalVariables.PurchaseKey = value; }
        }
    }
}
