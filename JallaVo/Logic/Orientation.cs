namespace JallaVo.Logic {
	/// <summary>
	/// Describes the orientation of text
	/// </summary>
	[System.Serializable]
	public enum Orientation {
		/// <summary>
		/// Values start at one, not zero.
		/// </summary>
		Portrait = 1,
		Landscape = 2,
	}
}
