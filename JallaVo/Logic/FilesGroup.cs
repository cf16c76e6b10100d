/*
 * A collection of GroupFileId entries. Each entry is stored once, since Add ignores any entry with
 * an equal ID. The insert and set hooks set an entry's Owner to this collection, and removal
 * clears it. Changes raise ListChanged. SearchGroup keeps only the group keys that every entry
 * found, sorts each key's files, and returns them all in one list. Clear is blocked, so
 * ClearProperties deletes the entries one by one. The entries are serialized as a list under
 * "Properties".
 */
namespace JallaVo.Logic
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using MileNex.Serialization;
    using DorroTia;

    /// <summary>
    /// Cares about aggregation of <c>GroupFileId</c> entries.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    [Serializable]
    public class FilesGroup : CollectionBase, ISerializable
    {
        #region Constructors (2)
        public FilesGroup()
        { }

        public FilesGroup(SerializationInfo info, StreamingContext context)
        {
            // Reads back the entries that GetObjectData stored under "Properties".
            SerializationInfoWrapper sw = new SerializationInfoWrapper(info);

            sw.GetList("Properties", typeof(GroupFileId), List);
        }
        #endregion Constructors
        /// <summary>
        /// Occurs when the values of the list changes.
        /// </summary>
        public event ListChangedEventHandler ListChanged;
        #region Methods (26)
        // Public Methods (17) 

        public List<IBasicFileInfo> SearchGroup(IEnumerable<IBasicFileInfo> files)
        {
            // An empty collection yields no files rather than treating every file as a match.
            if (Count == 0)
            {
                return new List<IBasicFileInfo>();
            }

            // Both maps are keyed by the group string that the entry's GroupRegex extracted.
            // dicIds records which distinct entries produced each key.
            Dictionary<string, List<IBasicFileInfo>> dicFiles = new Dictionary<string, List<IBasicFileInfo>>();
            Dictionary<string, List<GroupFileId>> dicIds = new Dictionary<string, List<GroupFileId>>();

            foreach (GroupFileId group in this)
            {
                IEnumerable<GroupedFile> found = group.SearchFiles(files);

                foreach (GroupedFile foundGroup in found)
                {
                    if (!dicFiles.ContainsKey(foundGroup.FileGroup))
                    {
                        dicFiles.Add(foundGroup.FileGroup, new List<IBasicFileInfo>());
                        dicIds.Add(foundGroup.FileGroup, new List<GroupFileId>());
                    }

                    // A file found under the same key by several entries is added once for each of
                    // those entries.
                    dicFiles[foundGroup.FileGroup].Add(foundGroup.FileInfo);

                    // Each entry is recorded at most once per key, so the count can be compared
                    // with Count below.
                    if (!dicIds[foundGroup.FileGroup].Contains(group))
                    {
                        dicIds[foundGroup.FileGroup].Add(group);
                    }
                }
            }

            // The entries' shared sorter is used only when all their SorterInfo values are equal.
            // Otherwise a disabled FileSorterInfo is used, which sorts through
            // NoFileSorter.Instance.
            FileSorterInfo theSorter = GetSameSorter() ?? new FileSorterInfo(false);

            List<IBasicFileInfo> foundFiles = new List<IBasicFileInfo>();

            foreach (string key in dicFiles.Keys)
            {
                // A key is kept only if every entry found it. With entries A and B, key "01" found
                // by both is kept, while key "02" found only by A is dropped.
                if (dicIds[key].Count
                    == Count)
                {
                    // The sorters compare IBasicFileProvider items, so the set is sorted as GroupedFile.
                    var groupFiles = dicFiles[key].Select(f => new GroupedFile(f, key)).ToList();
                    theSorter.Sort(groupFiles);

                    foundFiles.AddRange(groupFiles.Select(g => g.FileInfo));
                }
            }

            return foundFiles;
        }

        private FileSorterInfo GetSameSorter()
        {
            if (Count == 0)
            {
                return null;
            }

            // Equality here is FileSorterInfo.Equals: Enabled plus the sorter's type and order.
            FileSorterInfo firstSorter = this[0].SorterInfo;

            foreach (GroupFileId group in this)
            {
                if (!object.Equals(firstSorter, group.SorterInfo))
                {
                    return null;
                }
            }

            return firstSorter;
        }

        // Other Methods (9) 

        public GroupFileId this[int index]
        {
            get { return List[index] as GroupFileId; }
            // Null is rejected with NotSupportedException. A replacement goes through the OnSet
            // and OnSetComplete hooks.
            set { List[index] = value ?? throw new NotSupportedException(); }
        }

        public void Add(GroupFileId prop)
        {
            // Contains uses GroupFileId.Equals, which compares IDs, so a second entry with the
            // same ID is silently ignored.
            if (Contains(prop))
            {
                return;
            }

            List.Add(prop);
        }

        public void Remove(GroupFileId prop)
        {
            if (!Contains(prop))
            {
                return;
            }

            List.Remove(prop);
        }

        public bool Contains(GroupFileId prop)
        {
            return List.Contains(prop);
        }

        public int IndexOf(GroupFileId prop)
        {
            return List.IndexOf(prop);
        }

        /// <summary>
        /// Names are matched case-insensitively under the current culture, and every match is
        /// returned.
        /// </summary>
        public List<GroupFileId> Find(string name)
        {
            List<GroupFileId> foundProps = new List<GroupFileId>();

            StringComparer equal = StringComparer.CurrentCultureIgnoreCase;

            for (int i = 0; i < Count; i++)
            {
                if (equal.Equals(this[i].Name, name))
                {
                    foundProps.Add(this[i]);
                }
            }

            return foundProps;
        }

        public string GetNewName()
        {
            int id = 0;
            string theBase = "Property";

            string res = string.Empty;
            // Tries "Property-1", then "Property-2" and so on, returning the first name not in
            // use; if "Property-1" exists, the result is "Property-2".
            do
            {
                res = string.Format("{0}-{1}", theBase, ++id);
            }
            while (Find(res).Any());

            return res;
        }

        public void MoveTo(GroupFileId prop, int toIndex)
        {
            if (!Contains(prop))
            {
                return;
            }

            // SequenceId is the entry's index in its Owner, which the insert hook set to this
            // collection.
            int fromIndex = prop.SequenceId;

            // Working on InnerList skips the CollectionBase hooks, so Owner stays set and no
            // delete or add events fire; only the single ItemMoved event below is raised.
            InnerList.RemoveAt(fromIndex);

            // Count has already dropped by one. Any index at or beyond it appends instead, as
            // int.MaxValue from MovePosition.Last does, and toIndex then becomes the real
            // position.
            if (toIndex < Count)
            {
                InnerList.Insert(toIndex, prop);
            }
            else
            {
                toIndex = InnerList.Add(prop);
            }

            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemMoved, toIndex, fromIndex));
        }

        private void OnListChanged(ListChangedEventArgs e)
        {
            ListChanged?.Invoke(this, e);
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
            base.OnSet(index, oldValue, newValue);

            // A replacement is reported as ItemDeleted here, followed by ItemAdded at the same
            // index from OnSetComplete.
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            // The old entry loses its Owner and the new one gets this collection, which also names
            // the new entry if it has no name.
            base.OnSetComplete(index, oldValue, newValue);

            ((GroupFileId)oldValue).Owner = null;
            ((GroupFileId)newValue).Owner = this;

            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        protected override void OnRemove(int index, object value)
        {
            base.OnRemove(index, value);

            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            // Clearing Owner makes the removed entry's SequenceId -1.
            base.OnRemoveComplete(index, value);

            ((GroupFileId)value).Owner = null;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            // Setting Owner also gives an unnamed entry the next free "Property-n" name.
            base.OnInsertComplete(index, value);

            ((GroupFileId)value).Owner = this;

            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        public void ClearProperties()
        {
            if (Count > 0)
            {
                // The entries are copied first because Delete removes each one from this
                // collection during the loop. Each entry is also disposed, which frees its ID.
                List<GroupFileId> temp = new List<GroupFileId>();
                temp.AddRange(this.Cast<GroupFileId>());

                foreach (var item in temp)
                {
                    item.Delete();
                }
            }
        }

        protected override void OnClear()
        {
            // Clear is blocked so that every entry leaves through Remove, with its Owner cleared
            // and an event raised; ClearProperties is the way to empty the collection.
            throw new NotSupportedException();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoWrapper sw = new SerializationInfoWrapper(info);

            // Stores the entries under "Properties", the key the deserializing constructor reads.
            sw.AddList("Properties", List);
        }

        #endregion Methods
    }
}
