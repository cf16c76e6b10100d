/*
 * Hosts a tree with one DayNode per day and fills each day's FixedTimes from the TimeTable
 * indexer, then lets the user add, edit, delete and move fixed times. Assigning TimeTable rebuilds
 * the whole tree, and the control is disabled while no table is set. Buttons, double-click, the
 * '.' key and drag-and-drop all act through the selected DayNode or TimeNode. A drag moves a time
 * by deep-copying its FixedTime into the target day and then deleting the dragged node only if
 * that Add reports success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MileNex;
using MileNex.Serialization;
using JallaVo.Logic;
using JallaVo.Logic.Scheduling;

namespace JallaVo.UI.TimeTableEditor
{
    public partial class ucTimeTableEditor : UserControl
    {
        /// <summary>
        /// Stays null until the TimeTable property is assigned, and while null ShowAllFixedTimes
        /// keeps the whole control disabled.
        /// </summary>
        private TimeTable m_TimeTable = null;
        private DragHelper m_DragHelper = null;

        public ucTimeTableEditor()
        {
            InitializeComponent();

            // In designer mode the drag helper is not created and the tree is not filled.
            if (!this.IsRealDesignerMode())
            {
                m_DragHelper = new DragHelper(tvTimesOverview);
                m_DragHelper.HandleDrop += DragHelper_HandleDrop;

                // TimeTable is still null here, so ShowAllFixedTimes shows empty days and disables
                // the control.
                ShowAllDays();
                ShowAllFixedTimes();
            }

        }

        #region Public Properties

        public TimeTable TimeTable
        {
            get { return m_TimeTable; }
            set
            {
                // Assigning the same reference again returns early, so it does not rebuild the
                // tree.
                if (TimeTable == value) { return; }

                m_TimeTable = value;

                ShowAllFixedTimes();
            }
        }

        #endregion

        #region Private Properties

        private DayNode SelectedDayNode
        {
            get { return tvTimesOverview.SelectedNode as DayNode; }
        }

        private TimeNode SelectedTimeNode
        {
            get { return tvTimesOverview.SelectedNode as TimeNode; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the selected day itself, or the parent day of a selected time, and null when
        /// nothing is selected.
        /// </summary>
        private DayNode GetActiveDayNode()
        {
            if (SelectedDayNode != null)
            {
                return SelectedDayNode;
            }

            if (SelectedTimeNode != null)
            {
                return SelectedTimeNode.DayNode;
            }

            return null;
        }

        private void ShowAllDays()
        {
            tvTimesOverview.Nodes.Clear();

            foreach (DayOfWeek day in DayOfWeekProvider.GetDaysOfWeek())
            {
                tvTimesOverview.Nodes.Add(new DayNode(day));
            }
        }        

        private void CheckSelectedNode()
        {
            // Adding needs a target day, while edit and remove buttons need a selected time node.
            btnAddFixedTime.Enabled = (GetActiveDayNode() != null);
            btnEditFixedTime.Enabled = (SelectedTimeNode != null);
            btnRemoveFixedTime.Enabled = (SelectedTimeNode != null);
        }

        private void ShowAllFixedTimes()
        {
            ShowAllDays();

            Enabled = (TimeTable != null);

            if (TimeTable != null)
            {
                foreach (DayNode node in tvTimesOverview.Nodes)
                {
                    // Each day node receives the collection returned by the table's indexer for
                    // that DayOfWeek.
                    node.FixedTimes = TimeTable[node.Day];
                }
            }

            CheckSelectedNode();
        }

        #endregion


        #region UI Events

        /// <summary>
        /// The new FixedTime is filled in by the dialog and added to the active day only when the
        /// dialog returns OK.
        /// </summary>
        private void btnAddFixedTime_Click(object sender, EventArgs e)
        {
            FixedTime fixedTime = new FixedTime();

            using (frmEditFixedTime f = new frmEditFixedTime())
            {
                f.SelectedDay = GetActiveDayNode().Day;
                f.FixedTime = fixedTime;
                f.Text = "Add Time";
                f.StartPosition = FormStartPosition.CenterParent;

                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    GetActiveDayNode().FixedTimes.Add(fixedTime);
                }
            }

        }

        private void btnEditFixedTime_Click(object sender, EventArgs e)
        {
            if (SelectedTimeNode != null)
            {
                SelectedTimeNode.Edit();
            }
        }

        /// <summary>
        /// A selected time is deleted on its own, while a selected day clears all its times.
        /// </summary>
        private void btnRemoveFixedTime_Click(object sender, EventArgs e)
        {
            if (SelectedTimeNode != null)
            {
                SelectedTimeNode.Delete();
            }
            else if (SelectedDayNode != null)
            {
                SelectedDayNode.FixedTimes.Clear();
            }
        }

        private void tvTimesOverview_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing '.' deletes the selected time.
            if (e.KeyChar == '.' && SelectedTimeNode != null)
            {
                SelectedTimeNode.Delete();
            }
        }

        private void tvTimesOverview_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (SelectedTimeNode != null)
            {
                SelectedTimeNode.Edit();
            }
        }

        private void tvTimesOverview_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CheckSelectedNode();
        }

        #endregion

        #region UI Drag N' Drop Events

        private void tvTimesOverview_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only time nodes can start a drag, so day nodes cannot be moved.
            if (e.Item is TimeNode)
            {
                m_DragHelper.StartDragging(e);
            }
        }

        private void DragHelper_HandleDrop(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;

            // The drop position arrives in screen coordinates and must be converted before
            // hit-testing the tree.
            Point targetPoint = tv.PointToClient(new Point(e.X, e.Y));

            // Any node that implements IDayNodeProvider is a valid target, so dropping onto a time
            // adds to that time's day.
            IDayNodeProvider targetNode = tv.GetNodeAt(targetPoint) as IDayNodeProvider;

            TimeNode draggedTimeNode = m_DragHelper.DragNode as TimeNode;

            if (targetNode != null && draggedTimeNode != null)
            {
                // The copy keeps the new entry from sharing its object with the dragged node that
                // is about to be deleted.
                FixedTime copiedTime = (FixedTime)SerializationHelpers.DeepCopyObject(draggedTimeNode.Time);

                // When Add returns false, the dragged node is not deleted and stays where it was.
                if (targetNode.DayNode.FixedTimes.Add(copiedTime))
                {
                    draggedTimeNode.Delete();
                }
            }
        }

        #endregion
    }
}
