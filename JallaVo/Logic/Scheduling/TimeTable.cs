using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace JallaVo.Logic.Scheduling
{
	/// <summary>
	/// The fixed run times of each day of the week. Changed is raised for any change in any day.
	/// </summary>
	[Serializable]
	public class TimeTable
	{
		private readonly FixedTimeCollection[] m_Days = new FixedTimeCollection[7];

		[field: NonSerialized]
		public event EventHandler Changed;

		public TimeTable()
		{
			for (int i = 0; i < m_Days.Length; i++)
			{
				m_Days[i] = new FixedTimeCollection();
			}
			OnDeserialized(default(StreamingContext));
		}

		public FixedTimeCollection this[DayOfWeek day]
		{
			get { return m_Days[(int)day]; }
		}

		/// <summary>
		/// The first run after the given moment: the next time that starts later, or a time whose
		/// duration is still going on at that moment. Not valid when the table is empty.
		/// </summary>
		public ExecutionTime GetNextExecution(DateTime after)
		{
			// From the day before, as a duration can run past midnight.
			for (int d = -1; d <= 7; d++)
			{
				DateTime date = after.Date.AddDays(d);
				foreach (FixedTime time in this[date.DayOfWeek])
				{
					DateTime start = date + time.StartTime;
					DateTime? end = time.HasDuration ? date + time.EndTime : (DateTime?)null;
					if (start > after || (end.HasValue && start <= after && after < end.Value))
					{
						return new ExecutionTime(start, end);
					}
				}
			}
			return new ExecutionTime();
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			foreach (FixedTimeCollection day in m_Days)
			{
				day.ListChanged += Day_ListChanged;
			}
		}

		private void Day_ListChanged(object sender, ListChangedEventArgs e)
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A planned run: Start, and End while checks go on for a duration.
	/// </summary>
	[Serializable]
	public struct ExecutionTime
	{
		public ExecutionTime(DateTime start, DateTime? end)
			: this()
		{
			Start = start;
			End = end;
		}

		public DateTime? Start { get; private set; }

		public DateTime? End { get; private set; }

		public bool IsValid()
		{
			return Start.HasValue;
		}
	}
}
