/*
 * Orders file entries by the name in their file ID, with the Name sorting type and a comparison
 * that the base sorter calls.
 */
using System;
using System.Runtime.Serialization;
using DorroTia;

namespace JallaVo.Logic
{
    [Serializable]
    public class NameFileSorter : BasicFileSorter
    {
        #region Constructors
        public NameFileSorter()
        {
        }

        public NameFileSorter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion

        #region Implementation of abstract members
        public override BasicFileSortingType SortingType => BasicFileSortingType.Name;
        
        /// <summary>
        /// String.CompareTo compares by the current culture, so name order can differ between
        /// machines.
        /// </summary>
        protected override int InnerCompare(IBasicFileInfo x, IBasicFileInfo y) => x.FileID.Name.CompareTo(y.FileID.Name);
        #endregion
    }
}
