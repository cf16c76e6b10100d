using System;

namespace JallaVo.Logic {
	/// <summary>
	/// Enumeration that describes the status of a print job
	/// </summary>
	[Flags]
	public enum PrintJobStatus {
		/// <summary>
		/// Flag values; a job can carry several states at once, such as Printing and Paperout.
		/// </summary>
		Paused = 1,
		Error = 2,
		Deleting = 4,
		Spooling = 8,
		Printing = 16,
		Offline = 32,
		Paperout = 64,
		Printed = 128,
		Deleted = 256,
		Blocked_DevQ = 512,
		User_Intervention_Req = 1024,
		Restart = 2048
	}
}
