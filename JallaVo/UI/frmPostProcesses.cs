/*
 * Edits an ordered list of PostProcess rules in a dialog. Assigning Processes stores a deep copy,
 * or an empty list for null, and every action edits that copy; Cancel therefore leaves the
 * caller's list untouched, and the caller reads Processes back after OK. Each action changes
 * m_Processes, then ShowProcesses rebuilds the list box from it, selects an item again and calls
 * CheckButtons to match the buttons to the selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JallaVo.Logic;
using MileNex.Serialization;

namespace JallaVo.UI
{
    /// <summary>
    /// Edits a list of post-process rules: add, edit (frmPostProcess), remove and change the order;
    /// the first rule whose filter accepts a file is the one applied. It works on a copy of the list
    /// it is given; Processes returns the edited copy.
    /// </summary>
    public class frmPostProcesses : frmBase
    {
        private PostProcesses m_Processes;

        private ListBox lstProcesses;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnRemove;
        private Button btnUp;
        private Button btnDown;
        private Label lblInfo;
        private Button btnOK;
        private Button btnCancel;

        public frmPostProcesses()
        {
            InitializeComponent();
            // m_Processes is still null at this point, so the list is empty and Add stays disabled
            // until Processes is set.
            ShowProcesses();
        }

        public PostProcesses Processes
        {
            get { return m_Processes; }
            set
            {
                m_Processes = (value == null) ? new PostProcesses() : (PostProcesses)SerializationHelpers.DeepCopyObject(value);
                ShowProcesses();
            }
        }

        private PostProcess SelectedProcess
        {
            get { return this.lstProcesses.SelectedItem as PostProcess; }
        }

        private void ShowProcesses(PostProcess select = null)
        {
            this.lstProcesses.BeginUpdate();
            this.lstProcesses.Items.Clear();
            if (m_Processes != null)
            {
                foreach (PostProcess pp in m_Processes)
                    this.lstProcesses.Items.Add(pp);
            }
            this.lstProcesses.EndUpdate();

            // Clearing the items drops the selection, so callers pass in the rule to select again.
            if (select != null)
                this.lstProcesses.SelectedItem = select;
            CheckButtons();
        }

        private void CheckButtons()
        {
            PostProcess pp = SelectedProcess;
            this.btnAdd.Enabled = (m_Processes != null);
            this.btnEdit.Enabled = this.btnRemove.Enabled = (pp != null);
            // Example: with three rules and the second selected, index 1 enables both Up and Down;
            // with the last selected, index 2 enables only Up.
            this.btnUp.Enabled = (pp != null && this.lstProcesses.SelectedIndex > 0);
            this.btnDown.Enabled = (pp != null && this.lstProcesses.SelectedIndex < this.lstProcesses.Items.Count - 1);
        }

        private bool EditProcess(PostProcess pp)
        {
            using (frmPostProcess frm = new frmPostProcess())
            {
                frm.PostProcess = pp;
                frm.StartPosition = FormStartPosition.CenterParent;
                return frm.ShowDialog(this) == DialogResult.OK;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            PostProcess pp = new PostProcess();
            // The new rule joins the list only when its dialog ends with OK.
            if (EditProcess(pp))
            {
                m_Processes.Add(pp);
                ShowProcesses(pp);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            PostProcess pp = SelectedProcess;
            if (pp != null && EditProcess(pp))
                ShowProcesses(pp);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            PostProcess pp = SelectedProcess;
            if (pp == null)
                return;

            int index = this.lstProcesses.SelectedIndex;
            m_Processes.Remove(pp);
            ShowProcesses();
            // Example: removing the last of three rules (index 2) leaves two, and Math.Min selects
            // index 1, the new last rule; removing a middle rule keeps the same index, which now
            // holds the next rule.
            if (this.lstProcesses.Items.Count > 0)
                this.lstProcesses.SelectedIndex = Math.Min(index, this.lstProcesses.Items.Count - 1);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            PostProcess pp = SelectedProcess;
            // ChangeIndex moves the rule one place; this range check matches the rule that enables
            // the Up button, and btnDown_Click mirrors it for Down.
            if (pp != null && pp.Index > 0)
            {
                m_Processes.ChangeIndex(pp, pp.Index - 1);
                ShowProcesses(pp);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            PostProcess pp = SelectedProcess;
            if (pp != null && pp.Index < m_Processes.Count - 1)
            {
                m_Processes.ChangeIndex(pp, pp.Index + 1);
                ShowProcesses(pp);
            }
        }

        private void lstProcesses_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtons();
        }

        private void lstProcesses_DoubleClick(object sender, EventArgs e)
        {
            // A double-click takes the same path as Edit, which does nothing when no rule is
            // selected.
            btnEdit_Click(sender, e);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lstProcesses = new ListBox();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnRemove = new Button();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.lblInfo = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lstProcesses
            // 
            this.lstProcesses.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstProcesses.HorizontalScrollbar = true;
            this.lstProcesses.IntegralHeight = false;
            this.lstProcesses.Location = new Point(12, 12);
            this.lstProcesses.Name = "lstProcesses";
            this.lstProcesses.Size = new Size(375, 190);
            this.lstProcesses.TabIndex = 0;
            this.lstProcesses.SelectedIndexChanged += new EventHandler(this.lstProcesses_SelectedIndexChanged);
            this.lstProcesses.DoubleClick += new EventHandler(this.lstProcesses_DoubleClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAdd.Location = new Point(393, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEdit.Location = new Point(393, 41);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(75, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit...";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnRemove.Location = new Point(393, 70);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(75, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnUp.Location = new Point(393, 110);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(75, 23);
            this.btnUp.TabIndex = 4;
            this.btnUp.Text = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDown.Location = new Point(393, 139);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(75, 23);
            this.btnDown.TabIndex = 5;
            this.btnDown.Text = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblInfo.ForeColor = SystemColors.GrayText;
            this.lblInfo.Location = new Point(12, 208);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(375, 15);
            this.lblInfo.Text = "Only the first rule whose filter matches a file is applied to it.";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(312, 232);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(393, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmPostProcesses
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(480, 267);
            this.Controls.Add(this.lstProcesses);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 250);
            this.Name = "frmPostProcesses";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
