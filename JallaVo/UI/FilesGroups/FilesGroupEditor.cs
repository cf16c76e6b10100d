/*
 * Edits a files group through a deep copy: assigning FilesGroup stores the caller's object,
 * deep-copies it, and builds one glyph per item of the copy inside pnlProperties. The buttons
 * change only the copy, and the copy's ListChanged events add, remove or reorder glyphs to match.
 * Save sets m_Saved, after which the FilesGroup getter returns the copy instead of the original.
 * The control also installs itself as an application-wide message filter so that each glyph sees
 * mouse movement over the editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MileNex.Serialization;
using JallaVo.Logic;
using JallaVo.Properties;

namespace JallaVo.UI.FilesGroups
{
    public partial class FilesGroupEditor : UserControl, IMessageFilter
    {
        public event EventHandler SelectedGroupFileIdChanged;

        /// <summary>
        /// Glyph chosen as current; it drives which of the remove and move buttons are enabled.
        /// </summary>
        GroupFileIdGlyph m_SelectedGroupFileId;

        /// <summary>
        /// m_FilesGroup is the object handed in by the caller; m_CpyFilesGroup is its deep copy,
        /// which is the one the buttons edit.
        /// </summary>
        FilesGroup m_FilesGroup,
            m_CpyFilesGroup;

        /// <summary>
        /// Set by Save and cleared by each new FilesGroup assignment; it decides which object the
        /// getter returns.
        /// </summary>
        bool m_Saved;

        public FilesGroupEditor()
        {
            InitializeComponent();
            // The filter stays registered until Dispose removes it, so every mouse message in the
            // application passes through PreFilterMessage.
            Application.AddMessageFilter(this);
            // No group is assigned yet, so this disables the control and leaves the panel empty.
            ShowFilesGroup();
        }

        #region Public Instance Properties
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public FilesGroup FilesGroup
        {
            // Before Save the caller receives its own unedited object; afterwards it receives the
            // edited copy.
            get { return m_Saved ? CpyOfFilesGroup : m_FilesGroup; }
            set
            {
                if (m_FilesGroup == value) return;

                m_FilesGroup = value;
                m_Saved = false;
                // Assigning the copy goes through CpyOfFilesGroup, which rebinds ListChanged and
                // rebuilds every glyph.
                CpyOfFilesGroup = (FilesGroup)SerializationHelpers.DeepCopyObject(value);
            }
        }

        FilesGroup CpyOfFilesGroup
        {
            get { return m_CpyFilesGroup; }
            set
            {
                if (m_CpyFilesGroup == value) return;

                // The handler is moved from the old copy to the new one, so changes to a copy that
                // has been replaced no longer reach the panel.
                if (m_CpyFilesGroup != null) m_CpyFilesGroup.ListChanged -= Properties_ListChanged;

                m_CpyFilesGroup = value;

                if (m_CpyFilesGroup != null) m_CpyFilesGroup.ListChanged += Properties_ListChanged;

                ShowFilesGroup();
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public GroupFileIdGlyph SelectedGroupFileId
        {
            get { return m_SelectedGroupFileId; }
            set
            {
                if (m_SelectedGroupFileId == value) return;

                m_SelectedGroupFileId = value;

                // Scrolls the panel so that the newly selected glyph is visible.
                if (value != null) pnlProperties.ScrollControlIntoView(value);

                OnSelectedGroupFileIdChanged();
            }
        }
        #endregion

        #region Public Instance Methods
        public bool IsValid() => Validate(false) && ValidateChildren();

        public void Save()
        {
            SaveToCpy();
            m_Saved = true;
        }

        public int GetColumnWidth(GroupFileIdColumn column)
        {
            // Returns 0 during teardown so that callers never read the width of a column that is
            // already disposed.
            if (Disposing || IsDisposed) return 0;

            int width = 0;

            // Any column value that has no case here also gives a width of 0.
            switch (column)
            {
                case GroupFileIdColumn.Id:
                    width = clmnId.Width;
                    break;
                case GroupFileIdColumn.FileName:
                    width = 0;
                    break;
                case GroupFileIdColumn.FileRecognition:
                    width = clmnFileName.Width;
                    break;
                case GroupFileIdColumn.FileGroup:
                    width = clmnFileGroup.Width;
                    break;
                case GroupFileIdColumn.FileSort:
                    width = clmnSorting.Width;
                    break;
                case GroupFileIdColumn.Options:
                    width = clmnOptions.Width;
                    break;
            }

            return width;
        }
        #endregion

        #region Private Instance Methods
        void SaveToCpy()
        {
        }

        void ShowFilesGroup()
        {
            RemoveAndDisposeAllGlyphs();

            // With no copy the whole control is disabled, and the early return below leaves the
            // panel empty.
            Enabled = CpyOfFilesGroup != null;

            if (CpyOfFilesGroup == null) return;

            CreateAllGlyphs();
            CheckSelectedGroupFileId();
        }

        void RemoveAndDisposeAllGlyphs()
        {
            pnlProperties.SuspendLayout();
            // A snapshot is taken because removing controls while enumerating
            // pnlProperties.Controls would change the collection being enumerated.
            List<Control> ctrls = pnlProperties.Controls.OfType<Control>().ToList();
            foreach (Control ctrl in ctrls)
            {
                pnlProperties.Controls.Remove(ctrl);
                ctrl.Dispose();
            }

            pnlProperties.ResumeLayout();
        }

        void CreateAllGlyphs()
        {
            pnlProperties.SuspendLayout();

            foreach (GroupFileId groupFileId in CpyOfFilesGroup)
            {
                var curGlyph = PropertyGlyphFactory.CreateGlyph(groupFileId, this);
                curGlyph.Dock = DockStyle.Top;
                pnlProperties.Controls.Add(curGlyph);
                // Docked-top controls stack from the highest child index down, so giving
                // SequenceId 0 the highest index puts it first; e.g. adding items 0, 1 and 2 each
                // at index Count-1-SequenceId (0, 0, 0) yields the order [2, 1, 0], and 0 shows on
                // top.
                pnlProperties.Controls.SetChildIndex(curGlyph, pnlProperties.Controls.Count - 1 - groupFileId.SequenceId);
            }

            pnlProperties.ResumeLayout(true);
        }

        void CheckSelectedGroupFileId()
        {
            btnRemove.Enabled = SelectedGroupFileId != null;
            CheckMoveButtons();
        }

        void CheckMoveButtons()
        {
            if (SelectedGroupFileId == null || SelectedGroupFileId.GroupFileId == null)
            {
                btnDown.Enabled = btnUp.Enabled = false;
            }
            else
            {
                // Example: with Owner.Count 3, SequenceId 2 disables Down and enables Up, while
                // SequenceId 0 enables Down and disables Up.
                btnDown.Enabled = SelectedGroupFileId.GroupFileId.SequenceId < SelectedGroupFileId.GroupFileId.Owner.Count - 1;
                btnUp.Enabled = SelectedGroupFileId.GroupFileId.SequenceId > 0;
            }

            // This reads CpyOfFilesGroup.Count, so the copy must not be null when this runs.
            btnClear.Enabled = CpyOfFilesGroup.Count > 0 ;
        }

        /// <summary>
        /// Matches by reference against each panel child and returns null when no glyph holds the
        /// item; every child of the panel is cast to GroupFileIdGlyph.
        /// </summary>
        GroupFileIdGlyph FindGroupFileIdGlyphOf(GroupFileId groupFileId)
        {
            GroupFileIdGlyph glyph = null;

            foreach (GroupFileIdGlyph curGlyph in pnlProperties.Controls)
            {
                if (curGlyph.GroupFileId == groupFileId)
                {
                    glyph = curGlyph;
                    break;
                }
            }

            return glyph;
        }

        /// <summary>
        /// Converts the screen cursor position to client coordinates and tests it against the
        /// rectangle at (0,0) with this control's size; e.g. with size 200x100, a client point of
        /// (250,10) is outside.
        /// </summary>
        bool IsMouseOverControl() => new Rectangle(Point.Empty, Size).Contains(PointToClient(Control.MousePosition));
        #endregion

        #region Event Handlers
        /// <summary>
        /// Keeps the glyphs in step with the copy one change at a time, instead of rebuilding them
        /// all through ShowFilesGroup.
        /// </summary>
        private void Properties_ListChanged(object sender, ListChangedEventArgs e)
        {
            btnClear.Enabled = CpyOfFilesGroup.Count > 0;
            var fileGroup = sender as FilesGroup;

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    {
                        GroupFileIdGlyph curGlyph = PropertyGlyphFactory.CreateGlyph(fileGroup[e.NewIndex], this);
                        curGlyph.Dock = DockStyle.Top;
                        pnlProperties.SuspendLayout();
                        pnlProperties.Controls.Add(curGlyph);
                        // This uses the same Count-1-index rule as CreateAllGlyphs, so a new item
                        // at index 0 lands on top.
                        pnlProperties.Controls.SetChildIndex(curGlyph, pnlProperties.Controls.Count - 1 - e.NewIndex);
                        pnlProperties.ResumeLayout(true);
                        break;
                    }
                case ListChangedType.ItemDeleted:
                    {
                        GroupFileIdGlyph curGlyph = FindGroupFileIdGlyphOf(fileGroup[e.NewIndex]);
                        curGlyph.Selected = false;
                        pnlProperties.Controls.Remove(curGlyph);
                        curGlyph.Dispose();
                        break;
                    }
                case ListChangedType.ItemMoved:
                    {
                        GroupFileIdGlyph curGlyph = FindGroupFileIdGlyphOf(fileGroup[e.NewIndex]);
                        // Moving the glyph to the child index for its new position reorders it on
                        // screen; scrolling keeps the moved row visible after repeated Up or Down
                        // clicks.
                        pnlProperties.Controls.SetChildIndex(curGlyph, pnlProperties.Controls.Count - 1 - e.NewIndex);
                        pnlProperties.ScrollControlIntoView(curGlyph);

                        break;
                    }
            }
        }

        private void pnlProperties_ControlAdded(object sender, ControlEventArgs e)
        {
            btnClear.Enabled = CpyOfFilesGroup.Count > 0;
        }

        private void pnlProperties_ControlRemoved(object sender, ControlEventArgs e)
        {
            btnClear.Enabled = CpyOfFilesGroup.Count > 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            CpyOfFilesGroup.Add(new GroupFileId());
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            SelectedGroupFileId.GroupFileId.Delete();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Layout is suspended around the clear, so the panel changes it triggers are laid out
            // once on resume.
            SuspendLayout();

            CpyOfFilesGroup.ClearProperties();

            ResumeLayout(true);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Move buttons are enabled only when a selection exists and the move is possible, per
            // CheckMoveButtons.
            SelectedGroupFileId.GroupFileId.MoveTo(MovePosition.Up);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            SelectedGroupFileId.GroupFileId.MoveTo(MovePosition.Down);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            using (var form = new frmInfo(grpFilesGroup.Text, lblInfo.Text))
            {
                form.ShowDialog();
            }
        }
        #endregion

        #region Event Invocators
        void OnSelectedGroupFileIdChanged()
        {
            CheckSelectedGroupFileId();

            // The button state is refreshed before subscribers are notified, so handlers see
            // enabled states that match the new selection.
            SelectedGroupFileIdChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
        private void dgvHeaders_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {

        }

        public bool PreFilterMessage(ref Message m)
        {
            // Returning false lets the message continue to its target; this filter only watches
            // messages and never consumes them.
            if (IsDisposed || Disposing) return false;

            // The filter receives messages for the whole application, so glyphs are notified only
            // while this editor is visible and under the cursor.
            if (Visible && IsMouseOverControl())
            {
                switch (m.Msg)
                {
                    case 0x0200: // WM_MOUSEMOVE
                        foreach (GroupFileIdGlyph curGlyph in pnlProperties.Controls)
                        {
                            curGlyph.HandleMouseOverCtrl();
                        }

                        break;
                }
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Assigning null goes through the FilesGroup setter, which replaces the copy and
                // so unhooks ListChanged from the previous copy when the value differs.
                FilesGroup = null;
                Application.RemoveMessageFilter(this);
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
