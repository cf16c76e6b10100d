namespace JallaVo.Logic {
	/// <summary>
	/// Determines a position to move a file to
	/// </summary>
	public enum MovePosition {
		/// <summary>
		/// Target position when a file is moved in a list.
		/// </summary>
		First, Up, Last, Down
	}
}
