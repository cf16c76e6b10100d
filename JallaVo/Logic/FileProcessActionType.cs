namespace JallaVo.Logic {
	/// <summary>
	/// Describes the operation that should be performed on the printer
	/// </summary>
	[System.Serializable]
	public enum FileProcessActionType {
		/// <summary>
		/// Print document
		/// </summary>
		Print,
		/// <summary>
		/// Print to a special named printer
		/// </summary>
		PrintTo,
	}
}
