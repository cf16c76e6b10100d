/*
 * Holds a sorting switch and the sorter to use. Sort sorts the list in place with FileSorter when
 * Enabled, and with NoFileSorter.Instance otherwise. Changing SortingType swaps in a factory-made
 * sorter that keeps the current SortOrder. Equality and the hash code both combine Enabled with
 * the sorter.
 */
namespace JallaVo.Logic
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using MileNex.Serialization;

    [Serializable]
    public class FileSorterInfo : ISerializable
    {
        #region Fields (1)

        private BasicFileSorter _FileSorter;
        #endregion Fields

        #region Constructors (3)

        /// <summary>
        /// A new instance has sorting turned off.
        /// </summary>
        public FileSorterInfo()
            : this(false)
        { }

        public FileSorterInfo(bool enabled)
        {
            Enabled = enabled;
        }

        public FileSorterInfo (SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context);
        }
        #endregion Constructors
        #region Properties (3)
        /// <summary>
        /// Indicates whether sorting is enabled when listing the files.
        /// </summary>
        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <c>BasicFileSorter</c> used to sort files.
        /// </summary>
        public BasicFileSorter FileSorter
        {
            get
            {
                // The getter falls back to the shared BasicFileSorter.Default (a NameFileSorter),
                // so it never returns null, even after FileSorter is set to null.
                if ( _FileSorter == null )
                {
                    _FileSorter = BasicFileSorter.Default;
                }

                return _FileSorter;
            }
            set { _FileSorter = value; }
        }

        [XmlIgnore]
        public BasicFileSortingType SortingType
        {
            get { return FileSorter.SortingType; }
            set
            {
                // If the type is unchanged, the current sorter is kept, along with its SortOrder.
                if (Equals(value, SortingType))
                {
                    return;
                }

                BasicFileSorter oldSorter = FileSorter;

                BasicFileSorter newSorter = FileSorterFactory.CreateSorter(value);

                // The direction carries over: a descending name sorter switched to another type
                // stays descending.
                newSorter.SortOrder = oldSorter.SortOrder;

                FileSorter = newSorter;
            }
        }

        #endregion Properties
        #region Methods (4)
        // Public Methods (1) 

        public void Sort(IList files)
        {
            BasicFileSorter sorterToUse = GetSorterToUse();

            sorterToUse.Sort(files);
        }

        // Private Methods (1) 

        private BasicFileSorter GetSorterToUse()
        {
            // When sorting is off, the call goes to NoFileSorter.Instance, not to the configured
            // sorter.
            return Enabled
                    ? FileSorter
                    : NoFileSorter.Instance;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }

        public override bool Equals(object obj)
        {
            FileSorterInfo fsi = obj as FileSorterInfo;

            if (fsi != null)
            {
                // The sorters are compared by their own Equals, which checks SortingType and
                // SortOrder, not by reference.
                return fsi.Enabled == Enabled
                    && object.Equals(fsi.FileSorter, FileSorter);
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The sign separates enabled from disabled settings that use the same sorter: a sorter
            // hash h gives h when enabled and -h when disabled.
            int sign = Enabled ? 1 : -1;

            return FileSorter == null
                    ? sign
                    : FileSorter.GetHashCode() * sign;
        }
        #endregion Methods
    }
}
