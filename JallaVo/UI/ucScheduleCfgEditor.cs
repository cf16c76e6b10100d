/*
 * Lets the user choose how new files are checked for and edit the settings that go with that
 * choice. Setting Cfg keeps the given object, makes a deep copy of it and shows the copy in the
 * controls. The combo box choice then decides whether the period panel, the time table editor or
 * neither is shown. Nothing reaches a configuration until SaveTo writes the chosen type, the
 * minutes from numPeriod and a fresh copy of the edited time table into the object passed in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JallaVo.Logic.Scheduling;
using JallaVo.UI.TimeTableEditor;
using MileNex.Serialization;

namespace JallaVo.UI
{
    /// <summary>
    /// Edits a scheduler configuration: the schedule type, the period of a periodic schedule and
    /// the time table of a fixed-time schedule. It works on a copy of Cfg; SaveTo writes the edited
    /// values into a configuration.
    /// </summary>
    public class ucScheduleCfgEditor : UserControl
    {
        private SchedulerCfg m_Cfg;
        /// <summary>
        /// Deep copy of m_Cfg that the controls edit; while it is null the whole control stays
        /// disabled.
        /// </summary>
        private SchedulerCfg m_EditCfg;

        private Label lblScheduleType;
        private ComboBox cmbScheduleType;
        private Panel pnlPeriod;
        private Label lblEvery;
        private NumericUpDown numPeriod;
        private Label lblMinutes;
        private ucTimeTableEditor ucTimeTable;

        public ucScheduleCfgEditor()
        {
            InitializeComponent();

            this.cmbScheduleType.Items.Add(new ListItem("Automatically (as soon as files arrive)", ScheduleType.Automatic));
            this.cmbScheduleType.Items.Add(new ListItem("Manually", ScheduleType.Manual));
            this.cmbScheduleType.Items.Add(new ListItem("Periodically", ScheduleType.Periodic));
            this.cmbScheduleType.Items.Add(new ListItem("At fixed times", ScheduleType.FixedTime));

            // With no Cfg yet, this disables the control. Since nothing is selected, both the
            // period panel and the time table are hidden.
            ShowCfg();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SchedulerCfg Cfg
        {
            get { return m_Cfg; }
            set
            {
                m_Cfg = value;
                m_EditCfg = (value == null) ? null : (SchedulerCfg)SerializationHelpers.DeepCopyObject(value);
                ShowCfg();
            }
        }

        private ScheduleType SelectedScheduleType
        {
            get
            {
                ListItem li = this.cmbScheduleType.SelectedItem as ListItem;
                return (li == null) ? ScheduleType.Automatic : (ScheduleType)li.Value;
            }
            // The combo box looks up this new item in its list by Equals, so which item gets
            // selected depends on how ListItem compares.
            set { this.cmbScheduleType.SelectedItem = new ListItem(null, value); }
        }

        /// <summary>
        /// Writes the edited schedule into cfg.
        /// </summary>
        public void SaveTo(SchedulerCfg cfg)
        {
            if (cfg == null || m_EditCfg == null)
                return;

            // Period and TimeTable are written whatever type is chosen, so the values for the
            // other types are kept as well.
            cfg.ScheduleType = SelectedScheduleType;
            cfg.Period = TimeSpan.FromMinutes((double)this.numPeriod.Value);
            // Copied again so that cfg and the time table editor never share one TimeTable object.
            cfg.TimeTable = (TimeTable)SerializationHelpers.DeepCopyObject(m_EditCfg.TimeTable);
        }

        private void ShowCfg()
        {
            this.Enabled = (m_EditCfg != null);
            if (m_EditCfg != null)
            {
                SelectedScheduleType = m_EditCfg.ScheduleType;
                // Clamped into numPeriod's range because setting Value outside it throws: 0.5
                // minutes shows as 1, and 20000 shows as 10080.
                this.numPeriod.Value = Math.Max(this.numPeriod.Minimum, Math.Min(this.numPeriod.Maximum, (decimal)m_EditCfg.Period.TotalMinutes));
            }
            // Outside the if, so the editor is also cleared when Cfg is set to null.
            this.ucTimeTable.TimeTable = (m_EditCfg == null) ? null : m_EditCfg.TimeTable;
            ShowSelectedScheduleType();
        }

        private void ShowSelectedScheduleType()
        {
            this.pnlPeriod.Visible = (SelectedScheduleType == ScheduleType.Periodic);
            this.ucTimeTable.Visible = (SelectedScheduleType == ScheduleType.FixedTime);
        }

        /// <summary>
        /// The offsets line the time table up with pnlPeriod at (9, 42) and leave a 9-pixel margin
        /// on the right and bottom. At the designer size of 400 by 300, the bounds come out as 382
        /// by 249.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The time table fills the rest of the control. Set here, as anchors are not kept up
            // for a hidden control on every platform.
            this.ucTimeTable.SetBounds(9, 42, Math.Max(0, this.Width - 18), Math.Max(0, this.Height - 51));
        }

        private void cmbScheduleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedScheduleType();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// pnlPeriod and ucTimeTable share the location (9, 42), and ShowSelectedScheduleType keeps
        /// at most one of them visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblScheduleType = new Label();
            this.cmbScheduleType = new ComboBox();
            this.pnlPeriod = new Panel();
            this.lblEvery = new Label();
            this.numPeriod = new NumericUpDown();
            this.lblMinutes = new Label();
            this.ucTimeTable = new ucTimeTableEditor();
            this.pnlPeriod.SuspendLayout();
            ((ISupportInitialize)(this.numPeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // lblScheduleType
            // 
            this.lblScheduleType.AutoSize = true;
            this.lblScheduleType.Location = new Point(9, 15);
            this.lblScheduleType.Name = "lblScheduleType";
            this.lblScheduleType.Text = "Check for new files:";
            // 
            // cmbScheduleType
            // 
            this.cmbScheduleType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbScheduleType.Location = new Point(130, 12);
            this.cmbScheduleType.Name = "cmbScheduleType";
            this.cmbScheduleType.Size = new Size(260, 21);
            this.cmbScheduleType.TabIndex = 0;
            this.cmbScheduleType.SelectedIndexChanged += new EventHandler(this.cmbScheduleType_SelectedIndexChanged);
            // 
            // pnlPeriod
            // 
            this.pnlPeriod.Controls.Add(this.lblEvery);
            this.pnlPeriod.Controls.Add(this.numPeriod);
            this.pnlPeriod.Controls.Add(this.lblMinutes);
            this.pnlPeriod.Location = new Point(9, 42);
            this.pnlPeriod.Name = "pnlPeriod";
            this.pnlPeriod.Size = new Size(381, 26);
            this.pnlPeriod.TabIndex = 1;
            // 
            // lblEvery
            // 
            this.lblEvery.AutoSize = true;
            this.lblEvery.Location = new Point(0, 5);
            this.lblEvery.Name = "lblEvery";
            this.lblEvery.Text = "Every:";
            // 
            // numPeriod
            // 
            this.numPeriod.Location = new Point(121, 3);
            this.numPeriod.Maximum = new decimal(new int[] { 10080, 0, 0, 0 });
            this.numPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPeriod.Name = "numPeriod";
            this.numPeriod.Size = new Size(70, 20);
            this.numPeriod.TabIndex = 0;
            this.numPeriod.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new Point(197, 5);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Text = "minutes";
            // 
            // ucTimeTable
            // 
            this.ucTimeTable.Location = new Point(9, 42);
            this.ucTimeTable.Name = "ucTimeTable";
            this.ucTimeTable.Size = new Size(382, 249);
            this.ucTimeTable.TabIndex = 2;
            // 
            // ucScheduleCfgEditor
            // 
            this.Controls.Add(this.lblScheduleType);
            this.Controls.Add(this.cmbScheduleType);
            this.Controls.Add(this.pnlPeriod);
            this.Controls.Add(this.ucTimeTable);
            this.Name = "ucScheduleCfgEditor";
            this.Size = new Size(400, 300);
            this.pnlPeriod.ResumeLayout(false);
            this.pnlPeriod.PerformLayout();
            ((ISupportInitialize)(this.numPeriod)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
