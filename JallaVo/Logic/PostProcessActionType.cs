namespace JallaVo.Logic {
	/// <summary>
	/// Determines how a file should be processed after successful printing
	/// </summary>
	[System.Serializable]
	public enum PostProcessActionType {
		/// <summary>
		/// Move file
		/// </summary>
		MoveFile,
		/// <summary>
		/// Delete file
		/// </summary>
		DeleteFile,
		/// <summary>
		/// Do nothing
		/// </summary>
		Nothing
	}
}
