namespace JallaVo.Logic.Scheduling
{
	/// <summary>
	/// A job that the scheduler can check, run and cancel.
	/// </summary>
	public interface ISchedulable
	{
		/// <summary>
		/// Allows to check, if object is performing its action and is therefore on actually busy
		/// </summary>
		bool IsBusy { get; }

		/// <summary>
		/// Gets the Auto interval
		/// </summary>
		/// <value>The auto interval.</value>
		long AutoInterval { get; }

		/// <summary>
		/// Checks if the job can be performed
		/// </summary>
		/// <returns></returns>
		bool CanPerformAction();

		/// <summary>
		/// Performs the job
		/// </summary>
		void PerformAction();

		/// <summary>
		/// Cancels the operation
		/// </summary>
		void CancelAction();
	}
}
