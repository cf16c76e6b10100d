using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace JallaVo.Logic.Scheduling
{
	/// <summary>
	/// The times of one day, kept sorted on StartTime. ListChanged reports ItemAdded (after the
	/// insert), ItemDeleted (after the removal), ItemMoved (when an edited time changes place),
	/// ItemChanged (when it stays in place) and Reset (after Clear).
	/// </summary>
	[Serializable]
	public class FixedTimeCollection : IEnumerable<FixedTime>
	{
		private readonly List<FixedTime> m_Items = new List<FixedTime>();

		[field: NonSerialized]
		public event ListChangedEventHandler ListChanged;

		public int Count
		{
			get { return m_Items.Count; }
		}

		public FixedTime this[int index]
		{
			get { return m_Items[index]; }
		}

		/// <summary>
		/// Adds the time at its sorted place. Refused (false) when it already belongs to a
		/// collection or overlaps a time of this one.
		/// </summary>
		public bool Add(FixedTime time)
		{
			if (time == null || time.Owner != null || m_Items.Any(x => x.Overlaps(time)))
			{
				return false;
			}

			int index = GetSortedIndex(time);
			m_Items.Insert(index, time);
			Attach(time);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
			return true;
		}

		public bool Remove(FixedTime time)
		{
			int index = m_Items.IndexOf(time);
			if (index < 0) return false;

			m_Items.RemoveAt(index);
			Detach(time);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
			return true;
		}

		public void Clear()
		{
			foreach (FixedTime time in m_Items)
			{
				Detach(time);
			}
			m_Items.Clear();
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		public IEnumerator<FixedTime> GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// The place of the time among the other times of the collection.
		/// </summary>
		private int GetSortedIndex(FixedTime time)
		{
			return m_Items.Count(x => x != time && x.StartTime <= time.StartTime);
		}

		private void Attach(FixedTime time)
		{
			time.Owner = this;
			time.StartTimeChanged += Item_Changed;
			time.DurationChanged += Item_Changed;
		}

		private void Detach(FixedTime time)
		{
			time.Owner = null;
			time.StartTimeChanged -= Item_Changed;
			time.DurationChanged -= Item_Changed;
		}

		/// <summary>
		/// An edited time is moved to its new sorted place.
		/// </summary>
		private void Item_Changed(object sender, EventArgs e)
		{
			FixedTime time = (FixedTime)sender;
			int oldIndex = m_Items.IndexOf(time);
			int newIndex = GetSortedIndex(time);
			if (oldIndex == newIndex)
			{
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, oldIndex));
				return;
			}
			m_Items.RemoveAt(oldIndex);
			m_Items.Insert(newIndex, time);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, oldIndex));
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			foreach (FixedTime time in m_Items)
			{
				Attach(time);
			}
		}

		private void OnListChanged(ListChangedEventArgs e)
		{
			ListChanged?.Invoke(this, e);
		}
	}
}
