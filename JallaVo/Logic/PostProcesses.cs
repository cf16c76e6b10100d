/*
 * An ordered list of post-processes that keeps each item's Owner and Index in step with its
 * position. Adding or removing an item sets or clears its Owner and renumbers every item from 0.
 * DoAction tries items in list order. ChangeIndex moves one item to a new position. Serialization
 * stores the items under "Items".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Collections;
using System.Xml.Serialization;
using MileNex.Collections;
using MileNex.Serialization;
using DorroTia;
namespace JallaVo.Logic
{
    #region PostProcesses

    [Serializable]
    public class PostProcesses : GenericList<PostProcess>, ISerializable
    {
        /// <summary>
        /// PostProcess items are cast to this interface when the list renumbers them.
        /// </summary>
        public interface ISetIndex
        {
            void SetIndex(int index);
        }

        public PostProcesses() {
            AllowEdit = true;
            AllowNew = true;
            SupportsSorting = false;
        }

        /// <summary>
        /// Calls this() first so the edit and new flags are set before the items are read back.
        /// </summary>
        public PostProcesses(SerializationInfo info, StreamingContext context)
            : this()
        {
            SerializationInfoWrapper wrinfo = new SerializationInfoWrapper(info);
            wrinfo.GetList("Items",typeof(PostProcess), this);
        }

        public string Summary
        {
            get
            {
                // An empty list gives "/". Otherwise each Info is followed by '|', and the last
                // character is cut off. For "A" and "B", "A|B|" becomes "A|B".
                if (!this.Any())
                    return "/";

                var rv = new StringBuilder();
                foreach (var val in this)
                {
                    rv.Append(val.Info);
                    rv.Append('|');
                }
                return rv.ToString(0, rv.Length - 1);
            }
        }

        public string ActionSummary {
            get {
                if (!this.Any())
                    return "/";

                var rv = new StringBuilder();
                foreach (var val in this) {
                    rv.Append(val.Action.ActionTitle);
                    rv.Append('|');
                }
                return rv.ToString(0, rv.Length - 1);
            }
        }

        #region Events

        protected override void OnAddObject(PostProcess obj, int index)
        {
            base.OnAddObject(obj, index);
            // Every insertion renumbers the whole list, so indexes after the insertion point shift
            // up by one.
            obj.Owner = this;
            CheckAllIndexes(this);
        }

        protected override void OnRemoveObject(PostProcess obj, int index)
        {
            base.OnRemoveObject(obj, index);

            obj.Owner = null;
            CheckAllIndexes(this);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate wrap the renumbering. Indexes are given in enumeration order:
        /// 0, 1, 2 and so on.
        /// </summary>
        private void CheckAllIndexes(IEnumerable<PostProcess> allActions)
        {
            int curIndex = 0;

            BeginUpdate(); //calls begin update

            foreach (var pp in allActions)
            {
                ((ISetIndex)pp).SetIndex(curIndex++);
            }

            EndUpdate();
        }

        #endregion

        #region Methods
        public bool DoAction(DestConnector srcCn, IFileID file) {
            // Any stops at the first post-process that returns true, so later items are not run
            // for that file.
            return this.Any(pp => pp.DoAction(srcCn, file));
        }
        public void ChangeIndex(PostProcess action, int priority)
        {
            int index = action.Index;
            // Does nothing for an item with no owner, a negative priority or an unchanged index.
            if (action.Owner == null || priority == index || priority < 0)
                return;


            // Remove clears the owner and renumbers the list. The insert then sets the owner
            // again, so the item's index is known only after the final renumbering.
            Remove(action);
            this.AddOrInsert(priority, action);

            CheckAllIndexes(this);

        }

        #endregion

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoWrapper wr = new SerializationInfoWrapper(info);
            wr.AddList("Items", this);
        }
    }

    #endregion
}
