/*
 * Shows one FixedTime of a day in two time pickers. Setting FixedTime fills them, and a null value
 * shows the values of a new FixedTime. On OK, the start and optional end are turned into a start
 * and a duration and checked against the other times in the entry's Owner. They are written back
 * only when nothing overlaps. With no FixedTime set, OK closes the dialog without changing
 * anything. SelectedDay only sets the day name shown in the label.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JallaVo.Logic.Scheduling;

namespace JallaVo.UI.TimeTableEditor
{
    /// <summary>
    /// Edits the start time and the optional end time of a FixedTime of the selected day. The
    /// values are written into FixedTime only on OK.
    /// </summary>
    public class frmEditFixedTime : frmBase
    {
        private FixedTime m_FixedTime;
        private DayOfWeek m_SelectedDay;

        private Label lblDay;
        private Label lblStart;
        private DateTimePicker dtpStart;
        private CheckBox chkEnd;
        private DateTimePicker dtpEnd;
        private Label lblEndInfo;
        private Button btnOK;
        private Button btnCancel;

        public frmEditFixedTime()
        {
            InitializeComponent();
            // Gives the bold day label a name even when the caller never sets a day.
            SelectedDay = DayOfWeek.Monday;
        }

        public DayOfWeek SelectedDay
        {
            get { return m_SelectedDay; }
            set
            {
                m_SelectedDay = value;
                this.lblDay.Text = DayOfWeekProvider.GetLocalizedDay(value);
            }
        }

        public FixedTime FixedTime
        {
            get { return m_FixedTime; }
            set
            {
                m_FixedTime = value;
                ShowFixedTime();
            }
        }

        private void ShowFixedTime()
        {
            FixedTime ft = FixedTime ?? new FixedTime();
            // A picker needs a full date, so today's date carries the time. Only the hour, minute
            // and second are read back later.
            this.dtpStart.Value = DateTime.Today.Add(ft.StartTime);
            this.chkEnd.Checked = ft.HasDuration;
            // An end past midnight is shown as its time of day.
            this.dtpEnd.Value = DateTime.Today.AddTicks(ft.EndTime.Ticks % TimeSpan.TicksPerDay);
            this.dtpEnd.Enabled = this.chkEnd.Checked;
        }

        private TimeSpan StartTime
        {
            // The picker's date and milliseconds are dropped, so 08:30:15 gives the same TimeSpan
            // whatever day the picker holds.
            get { return new TimeSpan(this.dtpStart.Value.Hour, this.dtpStart.Value.Minute, this.dtpStart.Value.Second); }
        }

        /// <summary>
        /// Null without an end time. An end at or before the start runs on past midnight.
        /// </summary>
        private TimeSpan? Duration
        {
            get
            {
                if (!this.chkEnd.Checked)
                    return null;

                TimeSpan end = new TimeSpan(this.dtpEnd.Value.Hour, this.dtpEnd.Value.Minute, this.dtpEnd.Value.Second);
                TimeSpan duration = end - StartTime;
                // For a start of 22:00 and an end of 02:00, 02:00 − 22:00 = −20 h, and adding a
                // day gives a duration of 4 h. An end equal to the start gives zero, which becomes
                // a full 24 h.
                if (duration <= TimeSpan.Zero)
                    duration += TimeSpan.FromDays(1);
                return duration;
            }
        }

        private void chkEnd_CheckedChanged(object sender, EventArgs e)
        {
            this.dtpEnd.Enabled = this.chkEnd.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (FixedTime != null)
            {
                // The day's other times may not overlap the edited one.
                FixedTime test = new FixedTime { StartTime = StartTime, Duration = Duration };
                // The test copy lets the edited entry stay untouched until the check passes. The x
                // != FixedTime condition leaves that entry out of the comparison, and an entry
                // without an Owner is not checked at all.
                if (FixedTime.Owner != null && FixedTime.Owner.Any(x => x != FixedTime && test.Overlaps(x)))
                {
                    MessageBox.Show(this, "This time overlaps another time of the same day.", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Returning keeps the dialog open with the values as entered.
                    return;
                }

                // Both properties are read again from the pickers, giving the same values that
                // were just tested. A null Duration means no end time.
                FixedTime.StartTime = StartTime;
                FixedTime.Duration = Duration;
            }

            // This is also reached with a null FixedTime, so the caller gets OK while nothing was
            // written.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblDay = new Label();
            this.lblStart = new Label();
            this.dtpStart = new DateTimePicker();
            this.chkEnd = new CheckBox();
            this.dtpEnd = new DateTimePicker();
            this.lblEndInfo = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Font = new Font(Control.DefaultFont, FontStyle.Bold);
            this.lblDay.Location = new Point(12, 12);
            this.lblDay.Name = "lblDay";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new Point(12, 43);
            this.lblStart.Name = "lblStart";
            this.lblStart.Text = "Start at:";
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "HH:mm:ss";
            this.dtpStart.Format = DateTimePickerFormat.Custom;
            this.dtpStart.Location = new Point(100, 40);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.ShowUpDown = true;
            this.dtpStart.Size = new Size(90, 20);
            this.dtpStart.TabIndex = 0;
            // 
            // chkEnd
            // 
            this.chkEnd.AutoSize = true;
            this.chkEnd.Location = new Point(12, 70);
            this.chkEnd.Name = "chkEnd";
            this.chkEnd.TabIndex = 1;
            this.chkEnd.Text = "Keep checking until:";
            this.chkEnd.UseVisualStyleBackColor = true;
            this.chkEnd.CheckedChanged += new EventHandler(this.chkEnd_CheckedChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "HH:mm:ss";
            this.dtpEnd.Format = DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new Point(150, 68);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.ShowUpDown = true;
            this.dtpEnd.Size = new Size(90, 20);
            this.dtpEnd.TabIndex = 2;
            // 
            // lblEndInfo
            // 
            this.lblEndInfo.AutoSize = true;
            this.lblEndInfo.ForeColor = SystemColors.GrayText;
            this.lblEndInfo.Location = new Point(12, 96);
            this.lblEndInfo.Name = "lblEndInfo";
            this.lblEndInfo.Text = "An end before the start time ends on the next day.";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(122, 126);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(203, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmEditFixedTime
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(290, 161);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.chkEnd);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.lblEndInfo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditFixedTime";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
