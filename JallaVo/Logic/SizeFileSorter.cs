/*
 * Orders file entries by file size through the base sorter, reporting the Size sorting type.
 */
using System;
using System.Runtime.Serialization;
using DorroTia;

namespace JallaVo.Logic
{
    [Serializable]
    public class SizeFileSorter : BasicFileSorter
    {
        #region Constructors
        public SizeFileSorter()
        {
        }

        /// <summary>
        /// Deserialization constructor; it passes the saved data to the base constructor so the
        /// base class can restore what it stored.
        /// </summary>
        public SizeFileSorter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion

        #region Implementation of abstract members
        public override BasicFileSortingType SortingType => BasicFileSortingType.Size;

        protected override int InnerCompare(IBasicFileInfo x, IBasicFileInfo y) => x.FileSize.CompareTo(y.FileSize);
        #endregion
    }
}
