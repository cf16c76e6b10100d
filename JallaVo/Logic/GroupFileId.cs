/*
 * An entry of a FilesGroup. RecognitionRegex picks out files by name, and GroupRegex assigns each
 * of those files a group key. A new entry draws a random ID that is not yet in the static AllIDs
 * registry; the ID setter keeps the registry up to date, and Dispose removes the ID from it.
 * Equality and the hash code use only the ID. Moves and deletes go through the owning FilesGroup.
 * GroupedFile pairs a file with its key as an IBasicFileProvider so that the sorters can order it.
 */
namespace JallaVo.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Serialization;
    using MileNex.Serialization;
    using DorroTia;

    /// <summary>
    /// Identifier of files within a group
    /// </summary>
    [Serializable]
    public class GroupFileId : ISerializable, IDisposable
    {
        #region Fields (3)

        private long _ID;
        private FilesGroup _Owner;
        private string _Name;

        /// <summary>
        /// Shared by all instances: the IDs in use. GetNewID checks it, and the ID setter and
        /// Dispose update it.
        /// </summary>
        [NonSerialized]
        private static List<long> AllIDs = new List<long>();
        private FileSorterInfo _SorterInfo;

        /// <summary>
        /// Indicates whether during <c>ISerializable</c> deserialization.
        /// </summary>
        /// <remarks>
        /// This is to ensure the <c>ToString</c> doesn't do NullReference.
        /// </remarks>
        protected bool _Deserializing;

        #endregion Fields

        #region Constructors (2)

        public GroupFileId()
        {
            GetNewID();
        }

        public GroupFileId(SerializationInfo info, StreamingContext context)
        {
            // Set only while the serialized data is being restored.
            _Deserializing = true;
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context);

            SerializationInfoWrapper sw = new SerializationInfoWrapper(info);

            // Reads the "ID" value that GetObjectData writes. The fallback is the current ID,
            // because GetNewID does not run in this constructor. The setter then registers the
            // restored value.
            ID = sw.GetInt64("ID", ID);

            _Deserializing = false;
        }

        #endregion Constructors

        #region Properties (8)

        /// <summary>
        /// Identifies the <c>GroupFileId</c>.
        /// </summary>
        public long ID
        {
            get { return _ID; }
            private set
            {
                // Assigning the same value leaves AllIDs untouched.
                if (ID == value)
                {
                    return;
                }

                // The old value is removed before the new one is added, so each instance has one
                // entry in the registry.
                if (AllIDs.Contains(_ID))
                {
                    AllIDs.Remove(_ID);
                }

                _ID = value;

                AllIDs.Add(_ID);
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
            }
        }

        [XmlIgnore]
        public FilesGroup Owner
        {
            get { return _Owner; }
            set
            {
                _Owner = value;

                // Only an unnamed entry gets a name, so an existing name is kept. Setting Owner to
                // null leaves Name unchanged.
                if (Owner != null
                    && string.IsNullOrEmpty(Name))
                {
                    Name = Owner.GetNewName();
                }
            }
        }

        /// <summary>
        /// Position of property in its owner <c>FilesGroup.</c>
        /// </summary>
        public int SequenceId
        {
            get
            {
                if (Owner != null)
                {
                    return Owner.IndexOf(this);
                }
                else
                {
                    // -1 means the entry belongs to no collection.
                    return -1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a regular expression which helps recognize that a file is of this group.
        /// </summary>
        public string RecognitionRegex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a regular expression which helps managing multiple <c>GroupFileId</c> in a single <c>FilesGroup</c>.
        /// </summary>
        public string GroupRegex
        {
            get;
            set;
        }

        public FileSorterInfo SorterInfo
        {
            get
            {
                if (_SorterInfo == null)
                {
                    // Created on first use with sorting turned off.
                    _SorterInfo = new FileSorterInfo();
                }

                return _SorterInfo;
            }
            set
            {
                _SorterInfo = value;
            }
        }
        #endregion Properties

        #region Methods (15)

        // Private Methods (1) 

        private void GetNewID()
        {
            // A new Random is made on each call. Random.Next() returns values from 0 up to but not
            // including int.MaxValue, so the -1 that Dispose assigns is never drawn. The loop
            // retries until it finds a value not in AllIDs.
            Random rnd = new Random();

            int theId;

            do
            {
                theId = rnd.Next();
            }
            while (AllIDs.Contains(theId));

            ID = theId;
        }

        // Public Methods (12) 

        public bool IsValid()
        {
            Exception reasonInvalid = null;

            // The reason is discarded; only the result is returned.
            return IsValidName(Name, out reasonInvalid);
        }

        public bool IsValidName(string name, out Exception reasonInvalid)
        {
            reasonInvalid = null;

            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    throw new Exception(ResLocator.GetResStr("Res_Err_CantBeEmpty"));
                }

                XmlDocument failureDocument = new XmlDocument();

                // Throws exception if name is invalid.
                failureDocument.CreateAttribute(name);

                if (Owner != null)
                {
                    // Find ignores case, so "property-1" clashes with another entry named
                    // "Property-1". The entry removes itself so that its own name doesn't count as
                    // a clash.
                    List<GroupFileId> existProps = Owner.Find(name);
                    existProps.Remove(this);

                    if (existProps.Any())
                    {
                        throw new Exception(ResLocator.GetResStr("Res_Err_AlreadyExists"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including those from CreateAttribute, becomes the reason, and the
                // name is valid only when nothing was thrown.
                reasonInvalid = ex;
            }

            return reasonInvalid == null;
        }

        public void Delete()
        {
            // The entry is removed first, which clears Owner and raises an event; Dispose then
            // frees its ID and sets it to -1.
            if (Owner != null)
            {
                Owner.Remove(this);
            }

            Dispose();
        }

        /// <summary>
        /// Moves the <c>GroupFileId</c> to a specified position in its owner <c>FilesGroup.</c>
        /// </summary>
        /// <param name="mp"></param>
        public void MoveTo(MovePosition mp)
        {
            switch (mp)
            {
                case MovePosition.First:
                    MoveTo(0);
                    break;

                case MovePosition.Last:
                    // FilesGroup.MoveTo appends when the index is past the end.
                    MoveTo(int.MaxValue);
                    break;

                case MovePosition.Up:
                    // Up stops at 0. Down on the last entry of three gives toIndex 3, which is
                    // past the two remaining after removal, so the entry is appended and stays
                    // last.
                    MoveTo(Math.Max(0, SequenceId - 1));
                    break;

                case MovePosition.Down:
                    MoveTo(SequenceId + 1);
                    break;
            }
        }

        /// <summary>
        /// Moves the <c>GroupFileId</c> to a specified position in its owner <c>FilesGroup.</c>
        /// </summary>
        public void MoveTo(int toIndex)
        {
            if (Owner == null)
            {
                return;
            }

            Owner.MoveTo(this, toIndex);
        }

        public List<GroupedFile> SearchFiles(IEnumerable<IBasicFileInfo> files)
        {
            List<GroupedFile> group = new List<GroupedFile>();

            // An entry without a regex matches nothing, so SearchGroup, which needs every entry to
            // match a key, returns no files.
            if (string.IsNullOrEmpty(RecognitionRegex))
            {
                return group;
            }

            // Matching ignores case and tests only FileID.Name.
            Regex reg = new Regex(RecognitionRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);

            IEnumerable<IBasicFileInfo> foundFiles = files.Where(info => reg.IsMatch(info.FileID.Name));

            foreach (IBasicFileInfo file in foundFiles)
            {
                string fileGroup = ExtractGroup(file.FileID.Name);

                // A file that matches RecognitionRegex but not GroupRegex is dropped.
                if (fileGroup != null)
                {
                    group.Add(new GroupedFile(file, fileGroup));
                }
            }

            // The entry's own sorter orders its matches; SearchGroup sorts them again per key.
            SorterInfo.Sort(group);

            return group;
        }

        private string ExtractGroup(string value)
        {
            if (string.IsNullOrEmpty(GroupRegex))
            {
                // Without a GroupRegex every matched file gets the empty key, so they all fall
                // into one group.
                return string.Empty;
            }

            string foundGroup = null;

            Regex groupReg = new Regex(GroupRegex, RegexOptions.Singleline | RegexOptions.IgnoreCase);

            Match match = groupReg.Match(value);

            if (match != null && match.Success)
            {
                // The key is the whole match, not a capture group: "\d+" on "scan_007.tif" gives
                // "007".
                foundGroup = match.Value;
            }

            return foundGroup;
        }
        public override bool Equals(object obj)
        {
            GroupFileId p = obj as GroupFileId;

            if (p != null)
            {
                // Two entries are equal by ID alone; Name, the regexes and the sorter are not
                // compared.
                return p.ID == ID;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);

            // The ID is written on its own, next to the surrogate's data.
            info.AddValue("ID", ID);
        }

        public virtual void Dispose()
        {
            if (AllIDs.Contains(ID))
            {
                AllIDs.Remove(ID);
            }

            // Writing the field directly skips the setter, so -1 is not added to AllIDs.
            _ID = -1;
        }

        #endregion Methods
    }

    /// <summary>
    /// A file paired with its group key; the sorters read FileInfo through GetFileInfo.
    /// </summary>
    public struct GroupedFile : IBasicFileProvider
    {
        #region Fields (2)
        public IBasicFileInfo FileInfo;
        public string FileGroup;
        #endregion Fields
        #region Constructors (1)
        public GroupedFile(IBasicFileInfo fileInfo, string fileGroup)
        {
            FileInfo = fileInfo;
            FileGroup = fileGroup;
        }

        #endregion Constructors
        #region Methods (1)
        public IBasicFileInfo GetFileInfo()
        {
            return FileInfo;
        }
        #endregion Methods
    }

}
