namespace JallaVo.Logic {
	/// <summary>
	/// PostProcessFilterType
	/// </summary>
	[System.Serializable]
	public enum PostProcessFilterType {
		/// <summary>
		/// Processes all files after successful printing
		/// </summary>
		AllFiles,
		
		/// <summary>
		/// Processes all files after successful printing that fit the filter mask
		/// </summary>
		/// <remarks>Filter masks are described like this: *.*</remarks>
		Mask,
		
		/// <summary>
		/// Processes all files after successful printing that are filtered by a regex expression
		/// </summary>
		Regex,
	}
}
