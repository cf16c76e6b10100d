using System;

namespace JallaVo.Logic.Scheduling
{
	/// <summary>
	/// A time of day to run at; with a duration, checks go on from StartTime until EndTime.
	/// </summary>
	[Serializable]
	public class FixedTime
	{
		private TimeSpan m_StartTime;
		private TimeSpan? m_Duration;

		[NonSerialized]
		private FixedTimeCollection m_Owner;

		[field: NonSerialized]
		public event EventHandler StartTimeChanged;

		[field: NonSerialized]
		public event EventHandler DurationChanged;

		public FixedTime()
		{
		}

		/// <summary>
		/// Time of day, from 00:00:00 up to (not including) 24:00:00.
		/// </summary>
		public TimeSpan StartTime
		{
			get { return m_StartTime; }
			set
			{
				if (m_StartTime == value) return;
				m_StartTime = value;
				StartTimeChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// How long checks go on after StartTime; null (or zero) for a single run.
		/// </summary>
		public TimeSpan? Duration
		{
			get { return m_Duration; }
			set
			{
				if (m_Duration == value) return;
				m_Duration = value;
				DurationChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool HasDuration
		{
			get { return m_Duration.HasValue && m_Duration.Value > TimeSpan.Zero; }
		}

		public TimeSpan EndTime
		{
			get { return HasDuration ? m_StartTime + m_Duration.Value : m_StartTime; }
		}

		/// <summary>
		/// The collection holding this time; set by the collection.
		/// </summary>
		public FixedTimeCollection Owner
		{
			get { return m_Owner; }
			internal set { m_Owner = value; }
		}

		/// <summary>
		/// True when both start at the same time or one starts within the other's duration.
		/// </summary>
		public bool Overlaps(FixedTime other)
		{
			if (StartTime == other.StartTime) return true;
			FixedTime first = StartTime < other.StartTime ? this : other;
			FixedTime second = first == this ? other : this;
			return first.HasDuration && second.StartTime < first.EndTime;
		}

		/// <summary>
		/// Takes the time out of its collection; does nothing when it is in none.
		/// </summary>
		public void Remove()
		{
			if (m_Owner != null)
			{
				m_Owner.Remove(this);
			}
		}

		public override string ToString()
		{
			return HasDuration
				? DateTime.Today.Add(StartTime).ToString("HH:mm") + " - " + DateTime.Today.Add(EndTime).ToString("HH:mm")
				: DateTime.Today.Add(StartTime).ToString("HH:mm");
		}
	}
}
