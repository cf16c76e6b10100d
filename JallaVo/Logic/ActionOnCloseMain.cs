namespace JallaVo.Logic {
	/// <summary>
	/// Determines what happens when the main form is closed
	/// </summary>
	public enum ActionOnCloseMain {
		/// <summary>
		/// Chosen action when the main form is closed.
		/// </summary>
		ExitProgram,
		MinimizeForm,
		HideForm
	}
}
