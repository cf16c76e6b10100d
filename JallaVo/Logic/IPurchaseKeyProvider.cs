namespace JallaVo.Logic {
	/// <summary>
	/// Describes an interface that provides accesss to a purchase key
	/// </summary>
	public interface IPurchaseKeyProvider {
		/// <summary>
		/// The purchase key
		/// </summary>
		/// <remarks>The purchase key must have the format of
		/// #####-#####-#####-#####</remarks>
		string PurchaseKey { get; set; }
	}
}
