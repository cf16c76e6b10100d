/*
 * Orders file providers by their file info, in ascending or descending order. Sort wraps any IList
 * and sorts it in place through the non-generic Compare. That call casts both items to
 * IBasicFileProvider and hands them to the generic Compare, which places nulls and applies the
 * direction as a sign multiplier. InnerCompare, which subclasses can override, compares the two
 * IBasicFileInfo values. Two sorters are equal when they have the same SortingType and SortOrder,
 * and serialization goes through PropsSerializationSurrogate.
 */
namespace JallaVo.Logic
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using MileNex.Serialization;
    using DorroTia;

    [Serializable]
    public abstract class BasicFileSorter : IComparer<IBasicFileProvider>, IComparer, ISerializable
    {
        #region Fields (2)

        /// <summary>
        /// One shared instance, a NameFileSorter, which FileSorterInfo falls back to when it has no
        /// sorter of its own.
        /// </summary>
        public static readonly BasicFileSorter Default = new NameFileSorter();

        /// <summary>
        /// The SortOrder setter keeps this in step: -1 for Descending, 1 for anything else, None
        /// included; the initial 1 matches the Ascending default.
        /// </summary>
        private int _CompareSign = 1;
        private SortOrder _SortOrder;
        #endregion Fields

        #region Constructors (2)

        public BasicFileSorter()
        {
            SortOrder = SortOrder.Ascending;
        }

        /// <summary>
        /// The parameterless constructor isn't chained here, so SortOrder is not preset to
        /// Ascending, and _CompareSign keeps its initializer value of 1 until SortOrder is
        /// assigned.
        /// </summary>
        public BasicFileSorter (SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultSetObjectData(this, info, context);
        }
        #endregion Constructors
        #region Properties (4)

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        public abstract BasicFileSortingType SortingType
        {
            get;
        }

        public virtual string SortingTypeTitle
        {
            get
            {
                return FileSorterFactory.GetTitle(SortingType);
            }
        }

        public SortOrder SortOrder
        {
            get { return _SortOrder; }
            set
            {
                _SortOrder = value;

                _CompareSign = (value == SortOrder.Descending)
                                ? -1
                                : 1;
            }
        }

        private int CompareSign
        {
            get { return _CompareSign; }
        }
        #endregion Properties
        #region Methods (8)
        // Public Methods (4) 

        public virtual void Sort(IList files)
        {
            // With None the list is left exactly as given.
            if (SortOrder == SortOrder.None)
            {
                return;
            }

            // The adapter sorts the caller's list itself, not a copy, using this object as the
            // non-generic IComparer.
            ArrayList list = ArrayList.Adapter(files);

            list.Sort(this);
        }

        public override bool Equals(object obj)
        {
            BasicFileSorter pfs = obj as BasicFileSorter;

            if (pfs != null)
            {
                return pfs.SortingType == SortingType && pfs.SortOrder == SortOrder;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Derived from SortingType and SortOrder, the values Equals compares, so equal sorters
            // give equal hashes.
            return SortingType.GetHashCode() ^ SortOrder.GetHashCode();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
        }

        int IComparer<DorroTia.IBasicFileProvider>.Compare(DorroTia.IBasicFileProvider x, DorroTia.IBasicFileProvider y)
        {
            // Two nulls are equal. A null x returns the sign, so with Ascending (sign 1) nulls
            // sort after real items, and with Descending they sort first.
            if (x == null
                && y == null)
            {
                return 0;
            }

            if (x == null)
            {
                return CompareSign;
            }

            if (y == null)
            {
                return -1 * CompareSign;
            }

            // If InnerCompare returns -1 (x before y), Descending turns it into 1, which reverses
            // the order.
            return InnerCompare(x.GetFileInfo(), y.GetFileInfo()) * CompareSign;
        }

        protected virtual int InnerCompare(IBasicFileInfo x, IBasicFileInfo y)
        {
            // If x does not implement IComparable<IBasicFileInfo>, the cast throws
            // InvalidCastException.
            return ((IComparable<IBasicFileInfo>)x).CompareTo(y);
        }

        int IComparer.Compare(object x, object y)
        {
            // The as-casts turn items that are not providers into null, so they are placed like
            // nulls.
            return ((IComparer<DorroTia.IBasicFileProvider>)this).Compare(x as DorroTia.IBasicFileProvider, y as DorroTia.IBasicFileProvider);
        }

        #endregion Methods
    }
}
