/*
 * Orders file entries by last modification time: the base sorter calls InnerCompare, and
 * SortingType reports this ordering.
 */
using System;
using System.Runtime.Serialization;
using DorroTia;

namespace JallaVo.Logic
{
    [Serializable]
    public class ModifyDateFileSorter : BasicFileSorter
    {
        #region Constructors
        public ModifyDateFileSorter()
        {
        }

        public ModifyDateFileSorter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion

        #region Implementation of abstract members
        public override BasicFileSortingType SortingType => BasicFileSortingType.ModifyDate;
        
        /// <summary>
        /// A missing modification time becomes DateTime.MinValue, so such files compare as older
        /// than any dated file.
        /// </summary>
        protected override int InnerCompare(IBasicFileInfo x, IBasicFileInfo y) => x.ModificationTime.GetValueOrDefault().CompareTo(y.ModificationTime.GetValueOrDefault());
        #endregion
    }
}
