namespace JallaVo.Logic.Scheduling
{
	/// <summary>
	/// Each value is the number of slots a day is divided into; Hours gives 12 slots of two hours.
	/// </summary>
	public enum DayPartition
	{
		/// <summary>
		/// A day is partitioned 12 times
		/// </summary>
		Hours = 12,
		/// <summary>
		/// A day is partitioned 24 times
		/// </summary>
		HalfHours = 24,
		/// <summary>
		/// A day is partitioned 48 times
		/// </summary>
		Quarters = 48,
		/// <summary>
		/// A day is partitioned 144 times
		/// </summary>
		FiveMinuts = 144,
	}
}
