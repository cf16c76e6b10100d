/*
 * Stands for "no sorting": SortOrder is None, the sorting type is None, and Sort leaves the list
 * in its existing order. The factory hands it out for every type that has no sorter of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Security.Permissions;
namespace JallaVo.Logic
{
    [Serializable]
    public class NoFileSorter : BasicFileSorter
    {
        /// <summary>
        /// A shared instance for callers that need no fresh one. It is a plain mutable static
        /// field.
        /// </summary>
        public static BasicFileSorter Instance = new NoFileSorter();

        #region Ctor

        public NoFileSorter() {
            SortOrder = Logic.SortOrder.None;
        }

        /// <summary>
        /// The deserialization constructor leaves all restoring to the base class.
        /// </summary>
        public NoFileSorter(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        #endregion

        public override BasicFileSortingType SortingType {
            get { return BasicFileSortingType.None; }
        }

        public override void Sort(System.Collections.IList files) {
        }
    }
}
