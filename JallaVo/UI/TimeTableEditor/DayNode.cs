/*
 * Shows one weekday as a bold tree node whose children mirror a collection of fixed times.
 * Assigning FixedTimes moves the ListChanged subscription to the new collection and rebuilds one
 * TimeNode per entry. After that, the handler keeps the children in step with the list through
 * resets, deletions, moves and additions. Through IDayNodeProvider the node returns itself, while
 * a TimeNode returns its parent.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JallaVo.Logic.Scheduling;

namespace JallaVo.UI.TimeTableEditor
{
    class DayNode : TreeNode, IDayNodeProvider
    {
        /// <summary>
        /// The day is set before the text, because the localized label is read from Day.
        /// </summary>
        public DayNode(System.DayOfWeek day)
        {
            NodeFont = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Bold);
            Day = day;
            Text = DayOfWeekProvider.GetLocalizedDay(Day);
        }
        /// <summary>
        /// Der Wochentag des Knoten.
        /// </summary>
        public System.DayOfWeek Day { get; private set; }
        /// <summary>
        /// Ruft die aktuelle Liste der Zeiten ab, oder legt sie fest.
        /// </summary>
        FixedTimeCollection m_FixedTimes;
        public FixedTimeCollection FixedTimes
        {
            get { return m_FixedTimes; }
            set
            {
                // Assigning the same collection again does nothing, so its subscription is not
                // doubled and the children are not rebuilt.
                if (FixedTimes == value) return;
                if (m_FixedTimes != null)
                {
                    m_FixedTimes.ListChanged -= FixedTimes_ListChanged;
                }
                m_FixedTimes = value;
                if (m_FixedTimes != null) 
                {
                    m_FixedTimes.ListChanged += FixedTimes_ListChanged;
                }
                // This also runs for null: the old children are removed and none are added.
                OnFixedtimesChanged();
            }
        }
        /// <summary>
        /// Löscht alle Kindknoten.
        /// </summary>
        private void DestroyAllChildNodes()
        {
            // The list is copied first because Dispose removes each node from Nodes, which would
            // otherwise change the collection during the loop. Only TimeNode children are removed.
            foreach (var item in Nodes.OfType<TimeNode>().ToList())
            {
                item.Dispose();
            }
        }
        /// <summary>
        /// Wird aufgerufen, wenn sich die Zeiten geändert haben.
        /// </summary>
        private void OnFixedtimesChanged()
        {
            DestroyAllChildNodes();
            if (FixedTimes == null) return;
            //alle Zeiten resetten
            foreach (var item in FixedTimes)
            {
                Nodes.Add(new TimeNode(item));
            }
        }
        /// <summary>
        /// Wird aufgerufen, wenn sich Eigenschaften der Zeitliste geändert haben.
        /// </summary>
        private void FixedTimes_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Other change types, such as ItemChanged, are ignored here; a TimeNode refreshes its
            // own text from the time's events.
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    OnFixedtimesChanged();
                    return;
                case ListChangedType.ItemDeleted:
                    // Each child is taken to be a TimeNode at the same index as its entry; if the
                    // index is past the last child, nothing happens.
                    if (Nodes.Count > e.NewIndex)
                    {
                        ((TimeNode)Nodes[e.NewIndex]).Delete();
                        return;
                    }
                    break;
                case ListChangedType.ItemMoved:
                    var node = Nodes[e.OldIndex];
                    Nodes.RemoveAt(e.OldIndex);
                    // NewIndex refers to the list after the removal: with three children, moving 0
                    // to 2 leaves two, so 2 >= 2 appends the node at the end.
                    if (e.NewIndex >= Nodes.Count)
                        Nodes.Add(node);
                    else
                        Nodes.Insert(e.NewIndex, node);
                    break;
                case ListChangedType.ItemAdded:
                    var newTimeNode = new TimeNode(FixedTimes[e.NewIndex]);
                    if (e.NewIndex >= Nodes.Count)
                        Nodes.Add(newTimeNode);
                    else
                        Nodes.Insert(e.NewIndex, newTimeNode);
                    // Expands the day so that the added time is visible.
                    this.Expand();
                    break;
            }
        }

        DayNode IDayNodeProvider.DayNode => this;
    }
}
