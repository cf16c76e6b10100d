/*
 * Holds the schedule settings and raises PropertyChanged when one of them really changes,
 * including edits inside the current time table, which arrive through its Changed event. Period is
 * clamped to at least one minute, and a null TimeTable is replaced by an empty one. The
 * deserializing constructor runs the default one first, so a hooked table exists before
 * DefaultSetObjectData runs.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using MileNex.Serialization;

namespace JallaVo.Logic.Scheduling
{
	/// <summary>
	/// The schedule settings; PropertyChanged is also raised when the time table's content changes.
	/// </summary>
	[Serializable]
	public class SchedulerCfg : ISerializable, INotifyPropertyChanged
	{
		private ScheduleType m_ScheduleType = ScheduleType.Automatic;
		private TimeSpan m_Period = TimeSpan.FromMinutes(5);
		private TimeTable m_TimeTable;

		/// <summary>
		/// Listeners are not written to the serialization stream.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		public SchedulerCfg()
		{
			// Goes through the setter so the new table's Changed event is subscribed.
			TimeTable = new TimeTable();
		}

		public SchedulerCfg(SerializationInfo info, StreamingContext context)
			: this()
		{
			PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
		}

		public ScheduleType ScheduleType
		{
			get { return m_ScheduleType; }
			set
			{
				if (m_ScheduleType == value) return;
				m_ScheduleType = value;
				OnPropertyChanged("ScheduleType");
			}
		}

		/// <summary>
		/// Time between two runs of a Periodic schedule; at least one minute.
		/// </summary>
		public TimeSpan Period
		{
			get { return m_Period; }
			set
			{
				// For example, 30 seconds becomes one minute; if Period is already one minute,
				// nothing is raised.
				if (value < TimeSpan.FromMinutes(1)) value = TimeSpan.FromMinutes(1);
				if (m_Period == value) return;
				m_Period = value;
				OnPropertyChanged("Period");
			}
		}

		/// <summary>
		/// Run times of a FixedTime schedule; never null.
		/// </summary>
		public TimeTable TimeTable
		{
			get { return m_TimeTable; }
			set
			{
				if (value == null) value = new TimeTable();
				if (m_TimeTable == value) return;
				// Unhooks the old table so its later edits no longer raise PropertyChanged here.
				if (m_TimeTable != null) m_TimeTable.Changed -= TimeTable_Changed;
				m_TimeTable = value;
				m_TimeTable.Changed += TimeTable_Changed;
				OnPropertyChanged("TimeTable");
			}
		}

		private void TimeTable_Changed(object sender, EventArgs e)
		{
			OnPropertyChanged("TimeTable");
		}

		private void OnPropertyChanged(string propName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
		}
	}
}
