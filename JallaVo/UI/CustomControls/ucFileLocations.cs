/*
 * Edits a list of FileLocation objects that the caller owns. Add, edit and remove change that same
 * List object in place. After each change the list view is rebuilt from the list, and each item's
 * Tag holds its FileLocation. Button state follows from whether a list is set and an item is
 * selected. Add and edit both go through EditLocation, and after each change the affected or
 * nearest row is selected again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JallaVo.Logic;
using MileNex.Serialization;

namespace JallaVo.UI.CustomControls
{
    /// <summary>
    /// List of the file locations to check, with add, edit (frmFileLocation) and remove. A location
    /// is edited on a copy, which replaces it only when the editor ends with OK.
    /// </summary>
    public class ucFileLocations : UserControl
    {
        /// <summary>
        /// Shared with the caller. Null disables all buttons, and the handlers assume it is
        /// non-null once a button is enabled.
        /// </summary>
        private List<FileLocation> m_FileLocations;

        private ListView lvLocations;
        private ColumnHeader clmnLocation;
        private ColumnHeader clmnMask;
        private ColumnHeader clmnRename;
        private ColumnHeader clmnPrint;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnRemove;

        public ucFileLocations()
        {
            InitializeComponent();
            CheckButtons();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<FileLocation> FileLocations
        {
            get { return m_FileLocations; }
            set
            {
                // Only setting the property, or an edit made here, rebuilds the view; changes the
                // caller makes to the list afterwards are not shown until it is set again.
                m_FileLocations = value;
                ShowLocations();
            }
        }

        /// <summary>
        /// The printer the locations print to; an edited location gets it, so its paper lists match.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrinterName { get; set; }

        private void ShowLocations()
        {
            this.lvLocations.BeginUpdate();
            this.lvLocations.Items.Clear();
            if (FileLocations != null)
            {
                foreach (FileLocation fl in FileLocations)
                {
                    string path = string.Empty;
                    // A destination whose path can't be built is listed with an empty location
                    // instead of breaking the whole list.
                    try
                    {
                        if (fl.Destination != null)
                            path = fl.Destination.GetFriendlyFullPath();
                    }
                    catch (Exception)
                    {
                    }

                    ListViewItem item = new ListViewItem(path);
                    item.SubItems.Add(fl.Mask);
                    // The rename column stays empty unless a renaming exists and is enabled.
                    item.SubItems.Add((fl.Renaming != null && fl.Renaming.Enabled) ? fl.Renaming.Format : string.Empty);
                    item.SubItems.Add(fl.SkipPrintAction ? "No" : "Yes");
                    item.Tag = fl;
                    this.lvLocations.Items.Add(item);
                }
            }
            this.lvLocations.EndUpdate();
            // Clearing the items drops the selection, so the buttons are rechecked.
            CheckButtons();
        }

        private void CheckButtons()
        {
            this.btnAdd.Enabled = (FileLocations != null);
            this.btnEdit.Enabled = this.btnRemove.Enabled = (FileLocations != null && this.lvLocations.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Shows the location in frmFileLocation; returns it edited, or null when cancelled.
        /// </summary>
        private FileLocation EditLocation(FileLocation fl)
        {
            // The printer is set before the editor opens. Add passes a new object and Edit a copy,
            // so the stored location is not changed on cancel.
            if (!string.IsNullOrEmpty(PrinterName))
                fl.PrinterCfg.PrinterName = PrinterName;

            using (frmFileLocation frm = new frmFileLocation())
            {
                frm.FileLocation = fl;
                frm.StartPosition = FormStartPosition.CenterParent;
                // On OK the same object that was passed in is returned.
                return (frm.ShowDialog(this) == DialogResult.OK) ? fl : null;
            }
        }

        private void SelectIndex(int index)
        {
            // Out-of-range indexes are ignored, for example -1 after the last remaining item is
            // removed.
            if (index >= 0 && index < this.lvLocations.Items.Count)
            {
                this.lvLocations.Items[index].Selected = true;
                this.lvLocations.Items[index].EnsureVisible();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            FileLocation fl = EditLocation(new FileLocation());
            if (fl == null)
                return;

            FileLocations.Add(fl);
            ShowLocations();
            SelectIndex(FileLocations.Count - 1);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.lvLocations.SelectedItems.Count == 0)
                return;

            // The index is found by reference from the row's Tag, so it stays right even if two
            // locations look the same.
            int index = FileLocations.IndexOf((FileLocation)this.lvLocations.SelectedItems[0].Tag);
            // The editor works on a deep copy; cancelling returns null and leaves the stored
            // location untouched.
            FileLocation fl = EditLocation((FileLocation)SerializationHelpers.DeepCopyObject(FileLocations[index]));
            if (fl == null)
                return;

            // Replacing by index keeps the location's place in the list.
            FileLocations[index] = fl;
            ShowLocations();
            SelectIndex(index);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.lvLocations.SelectedItems.Count == 0)
                return;

            // The row index is taken before removal so the row that moves into its place can be
            // selected.
            int index = this.lvLocations.SelectedIndices[0];
            FileLocations.Remove((FileLocation)this.lvLocations.SelectedItems[0].Tag);
            ShowLocations();
            // Removing row 2 of 3 leaves 2 rows, and Min(2, 1) selects row 1. Removing the only
            // row gives Min(0, -1) = -1, so nothing is selected.
            SelectIndex(Math.Min(index, FileLocations.Count - 1));
        }

        private void lvLocations_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtons();
        }

        private void lvLocations_DoubleClick(object sender, EventArgs e)
        {
            // A double-click acts as Edit; with no selection it returns early.
            btnEdit_Click(sender, e);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// MultiSelect is off, so the handlers read only the first selected item. HideSelection is
        /// off so the selection stays visible while a button has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvLocations = new ListView();
            this.clmnLocation = new ColumnHeader();
            this.clmnMask = new ColumnHeader();
            this.clmnRename = new ColumnHeader();
            this.clmnPrint = new ColumnHeader();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnRemove = new Button();
            this.SuspendLayout();
            // 
            // lvLocations
            // 
            this.lvLocations.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvLocations.Columns.AddRange(new ColumnHeader[] { this.clmnLocation, this.clmnMask, this.clmnRename, this.clmnPrint });
            this.lvLocations.FullRowSelect = true;
            this.lvLocations.HideSelection = false;
            this.lvLocations.Location = new Point(0, 0);
            this.lvLocations.MultiSelect = false;
            this.lvLocations.Name = "lvLocations";
            this.lvLocations.Size = new Size(359, 150);
            this.lvLocations.TabIndex = 0;
            this.lvLocations.View = View.Details;
            this.lvLocations.SelectedIndexChanged += new EventHandler(this.lvLocations_SelectedIndexChanged);
            this.lvLocations.DoubleClick += new EventHandler(this.lvLocations_DoubleClick);
            // 
            // columns
            // 
            this.clmnLocation.Text = "Location";
            this.clmnLocation.Width = 170;
            this.clmnMask.Text = "Mask";
            this.clmnMask.Width = 60;
            this.clmnRename.Text = "Rename to";
            this.clmnRename.Width = 80;
            this.clmnPrint.Text = "Print";
            this.clmnPrint.Width = 45;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAdd.Location = new Point(365, 0);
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
            this.btnEdit.Location = new Point(365, 29);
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
            this.btnRemove.Location = new Point(365, 58);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(75, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // ucFileLocations
            // 
            this.Controls.Add(this.lvLocations);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnRemove);
            this.Name = "ucFileLocations";
            this.Size = new Size(440, 150);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
