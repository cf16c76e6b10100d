namespace JallaVo.Logic {
	/// <summary>
	/// Determines how a list is sorted
	/// </summary>
	[System.Serializable]
	public enum SortOrder {
		/// <summary>
		/// None leaves the list unsorted.
		/// </summary>
		Ascending,
		Descending,
		None
	}
}
