/*
 * Shows one fixed time as a tree node labelled with its start, or with its start and end, and
 * keeps that label current by listening to the time's start and duration events. Delete detaches
 * the time, removes it from its owner and takes the node out of the tree, while Dispose only
 * detaches the time and removes the node. Edit opens a modal dialog for the time and the parent's
 * weekday.
 */
using System;
using JallaVo.Logic.Scheduling;

namespace JallaVo.UI.TimeTableEditor
{
    class TimeNode : System.Windows.Forms.TreeNode, IDisposable, IDayNodeProvider
    {
        /// <summary>
        /// The time must not be null, since UpdateTitle reads its fields right away.
        /// </summary>
        public TimeNode(FixedTime time)
        {
            Time = time;
            UpdateTitle();
        }
        /// <summary>
        /// Edit reads Day from this, so the node must sit under a DayNode when Edit is called.
        /// </summary>
        public DayNode DayNode => Parent as DayNode;
        FixedTime m_Time;
        /// <summary>
        /// Ruft die Zeit ab, die dieser Knoten darstellt.
        /// </summary>
        public FixedTime Time
        {
            get { return m_Time; }
            private set
            {
                // Handlers move from the old time to the new one, so the node listens to at most
                // one time; assigning null just detaches.
                if (m_Time == value) return;
                if (m_Time != null)
                {
                    m_Time.StartTimeChanged -= Time_StartTimeChanged;
                    m_Time.DurationChanged -= Time_DurationChanged;
                }
                m_Time = value;
                if (m_Time != null)
                {
                    m_Time.StartTimeChanged += Time_StartTimeChanged;
                    m_Time.DurationChanged += Time_DurationChanged;
                }
            }
        }
        /// <summary>
        /// Aktualisiert den Titel des Knoten.
        /// </summary>
        private void UpdateTitle()
        {
            if (Time.HasDuration)
            {
                // Adding the span to today's midnight lets it be formatted as a clock time: a
                // start of 8:30 and an end of 9:15 give "08:30:00 -> 09:15:00".
                Text = DateTime.Today.Add(Time.StartTime).ToString("HH:mm:ss") + " -> " + DateTime.Today.Add(Time.EndTime).ToString("HH:mm:ss");
            }
            else
            {
                Text = DateTime.Today.Add(Time.StartTime).ToString("HH:mm:ss");
            }
        }
        /// <summary>
        /// Löscht die Zeit.
        /// </summary>
        public void Delete()
        {
            if (Time != null)
            {
                // The time is detached before Remove, so the node no longer reacts to its events;
                // Dispose then takes the node out of the tree.
                var time = Time;
                Time = null;
                time.Remove();
            }
            Dispose();
        }
        /// <summary>
        /// Zeigt den Dialog zum Editieren an.
        /// </summary>
        public void Edit()
        {
            using (var frm = new frmEditFixedTime()
            {
                SelectedDay = this.DayNode.Day,
                FixedTime = Time,
                Text = "Edit Time",
                StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen
            })
            {
                // The dialog is disposed once it closes.
                frm.ShowDialog();
            }
        }

        private void Time_StartTimeChanged(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void Time_DurationChanged(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        public void Dispose()
        {
            // Unlike Delete, this leaves the time itself in its collection.
            Time = null;
            Remove();
        }
    }
}
