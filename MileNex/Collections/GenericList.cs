/*
 * Wraps a List<T> so that every insert and remove, whichever IList member starts it, runs through
 * Insert or RemoveAt. Those then call the virtual OnAddObject or OnRemoveObject, which raise
 * ListChanged through OnListChanged. OnListChanged stays silent while _UpdateCount is above zero.
 * The non-generic IList members cast to T and call the generic ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace MileNex.Collections
{
    /// <summary>
    /// List whose subclasses hear every add and remove through OnAddObject and OnRemoveObject.
    /// ListChanged reports each change, except between BeginUpdate and EndUpdate, where the
    /// changes are reported once as a Reset at the last EndUpdate.
    /// </summary>
    [Serializable]
    public class GenericList<T> : IList<T>, IList
    {
        private readonly List<T> _Items = new List<T>();
        /// <summary>
        /// Depth of nested BeginUpdate calls; each EndUpdate lowers it by one.
        /// </summary>
        private int _UpdateCount;

        /// <summary>
        /// The attribute applies to the event's backing field, so subscribers are not serialized
        /// with the list.
        /// </summary>
        [field: NonSerialized]
        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// These three flags are only stored; nothing in this class reads them.
        /// </summary>
        public bool AllowEdit { get; set; }
        public bool AllowNew { get; set; }
        public bool SupportsSorting { get; set; }

        public int Count
        {
            get { return _Items.Count; }
        }

        /// <summary>
        /// Replacing an item is reported as a remove followed by an add at the same index.
        /// </summary>
        public T this[int index]
        {
            get { return _Items[index]; }
            set
            {
                // An index past the end throws here, before the list changes.
                RemoveAt(index);
                Insert(index, value);
            }
        }

        public void Add(T item)
        {
            // Every add path ends in Insert, so a subclass can hook all adds by overriding
            // OnAddObject alone.
            Insert(_Items.Count, item);
        }

        public void Insert(int index, T item)
        {
            _Items.Insert(index, item);
            OnAddObject(item, index);
        }

        /// <summary>
        /// An index at or past the end appends the item.
        /// </summary>
        public void AddOrInsert(int index, T item)
        {
            // With 3 items, index 7 inserts at 3. A negative index is passed on, and List.Insert
            // throws.
            Insert(Math.Min(index, _Items.Count), item);
        }

        public bool Remove(T item)
        {
            int index = _Items.IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            // Read before removal so that OnRemoveObject receives the item.
            T item = _Items[index];
            _Items.RemoveAt(index);
            OnRemoveObject(item, index);
        }

        public void Clear()
        {
            BeginUpdate();
            // Removing from the end keeps each index valid and lets subclasses see every item go:
            // 3 items are removed at 2, then 1, then 0. Inside an outer update, the Reset waits
            // for that update's last EndUpdate.
            for (int i = _Items.Count - 1; i >= 0; i--)
                RemoveAt(i);
            EndUpdate();
        }

        public int IndexOf(T item)
        {
            return _Items.IndexOf(item);
        }

        public bool Contains(T item)
        {
            return _Items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _Items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        public void BeginUpdate()
        {
            _UpdateCount++;
        }

        public void EndUpdate()
        {
            // A call with no matching BeginUpdate leaves the count at zero and sends nothing.
            // Begin, Begin, End, End sends one Reset, at the second End.
            if (_UpdateCount > 0 && --_UpdateCount == 0)
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Overrides must call the base method or no ItemAdded is raised; the same holds for
        /// OnRemoveObject and ItemDeleted.
        /// </summary>
        protected virtual void OnAddObject(T obj, int index)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        protected virtual void OnRemoveObject(T obj, int index)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            var handler = ListChanged;
            if (_UpdateCount == 0 && handler != null)
                handler(this, e);
        }

        #region IList

        bool ICollection<T>.IsReadOnly { get { return false; } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return ((ICollection)_Items).SyncRoot; } }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (T)value; }
        }

        int IList.Add(object value)
        {
            Add((T)value);
            // The item was appended, so its index is the new count minus one.
            return _Items.Count - 1;
        }

        bool IList.Contains(object value)
        {
            // null never passes the is test, so it gives false here and -1 in IList.IndexOf.
            return value is T && Contains((T)value);
        }

        int IList.IndexOf(object value)
        {
            return value is T ? IndexOf((T)value) : -1;
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (T)value);
        }

        void IList.Remove(object value)
        {
            // A value of another type is ignored instead of throwing.
            if (value is T)
                Remove((T)value);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)_Items).CopyTo(array, index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
