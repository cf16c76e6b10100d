namespace JallaVo.Logic.Scheduling
{
	/// <summary>
	/// How the scheduler starts checks.
	/// </summary>
	[System.Serializable]
	public enum ScheduleType
	{
		/// <summary>
		/// Check continuously and run as soon as there are files
		/// </summary>
		Automatic,
		/// <summary>
		/// Only run when the user asks for it
		/// </summary>
		Manual,
		/// <summary>
		/// Run once every period
		/// </summary>
		Periodic,
		/// <summary>
		/// Run at the times of the time table
		/// </summary>
		FixedTime,
	}
}
