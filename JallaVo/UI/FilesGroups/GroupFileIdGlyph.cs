/*
 * Edits one GroupFileId rule as a row of boxes for its name, recognition pattern, group pattern
 * and sorter. Setting GroupFileId loads the rule into the boxes through ShowProperty. The sorter
 * is loaded as a private deep copy. Edits stay local until focus leaves the row; then OnLeave runs
 * IsValid and, if that passes, SaveProperty writes them back. The FilesGroupEditor owns the
 * selection and the column widths: the row subscribes to its selection event to repaint, and lays
 * out its panels from its widths on every background paint. A rounded border shows selection and
 * hover. The move and delete buttons appear only while the pointer is over the row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MileNex.Serialization;

using JallaVo.Logic;
using JallaVo.Properties;

namespace JallaVo.UI.FilesGroups
{
    /// <summary>
    /// One row in the rule list. It edits one GroupFileId and writes the edits back to it only when
    /// focus leaves the row and every field passes validation.
    /// </summary>
    public class GroupFileIdGlyph : UserControl
    {
        /// <summary>
        /// The rule being edited. When it is null the row is disabled and its boxes are blank.
        /// </summary>
        private GroupFileId m_GroupFileId = null;
        /// <summary>
        /// The owning editor, which supplies the selection and the column widths. Only the Editor
        /// setter assigns it, so the event subscription always matches the field.
        /// </summary>
        private FilesGroupEditor m_Editor = null;
        /// <summary>
        /// Cached hover state. Only the MouseOverCtrl setter changes it, so the option panel toggle
        /// and the repaint happen once per change.
        /// </summary>
        private bool m_MouseOverCtrl = false;
        /// <summary>
        /// Local working sorter, filled by ShowProperty and the sorting dialog. SaveProperty hands
        /// this same object to the rule.
        /// </summary>
        private FileSorterInfo _SorterInfo = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.TextBox txtName;
        protected System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.ErrorProvider errProv;
        private System.Windows.Forms.TextBox txtRecognitionRegex;
        private System.Windows.Forms.Button btnEditRecognitionRegex;
        private System.Windows.Forms.Panel pnlRecognition;
        private System.Windows.Forms.Panel pnlGroup;
        private System.Windows.Forms.Button btnEditGroupRegex;
        private System.Windows.Forms.TextBox txtGroupRegex;
        private System.Windows.Forms.Panel pnlId;
        private System.Windows.Forms.Panel pnlName;
        private System.Windows.Forms.Panel pnlSorting;
        private System.Windows.Forms.Button btnSorting;

        #region Construction & Destruction

        /// <summary>
        /// Passes no rule and no editor, so the row starts disabled and blank and ignores
        /// selection.
        /// </summary>
        public GroupFileIdGlyph() : this(null, null)
        {
        }

        /// <summary>
        /// Grey placeholder shown when the name is empty. CurrentName maps it back to an empty
        /// string, so the placeholder text is never saved as a name.
        /// </summary>
        private string m_MsgNoName = "<Enter Name>";
        /// <summary>
        /// Order matters here. Subclass setup runs after the designer controls exist. The rule is
        /// loaded before Editor is set, so Selected is false while the row first fills in.
        /// </summary>
        public GroupFileIdGlyph(GroupFileId property, FilesGroupEditor editor)
        {
            InitializeComponent();
            InitializeDescendedComponent();

            // A failed field shows its error mark but still lets focus move on. OnLeave checks
            // IsValid again before saving anything.
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            // The background and border come from OnPaintBackground and OnPaint.
            // AllPaintingInWmPaint has both drawn during the paint message rather than in a
            // separate erase step.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);

            // With no rule, the change handler still runs, so the row starts disabled and blank.
            if (property == null)
                OnGroupFileIdChanged(null, null);
            else
                GroupFileId = property;

            // Subscribes to the editor's selection changes.
            Editor = editor;

            // Shows the option buttons right away if the row is created under the pointer.
            HandleMouseOverCtrl();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The setter is private, so the rule is fixed at construction and is only cleared again by
        /// Dispose.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupFileId GroupFileId
        {
            get
            {
                return m_GroupFileId;
            }
            private set
            {
                // Reassigning the current rule does nothing, so unsaved text in the boxes is not
                // reloaded over.
                if (GroupFileId == value)
                    return;

                GroupFileId oldValue = m_GroupFileId;
                m_GroupFileId = value;
                OnGroupFileIdChanged(m_GroupFileId, oldValue);
            }
        }

        /// <summary>
        /// Private setter, so the editor is fixed at construction and is only cleared by Dispose.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilesGroupEditor Editor
        {
            get
            {
                return m_Editor;
            }
            private set
            {
                if (Editor == value)
                    return;

                // Detaches from the previous editor so it stops refreshing this row. Dispose
                // relies on this to drop the subscription.
                if (m_Editor != null)
                    m_Editor.SelectedGroupFileIdChanged -= new EventHandler(Editor_SelectedGroupFileIdChanged);

                m_Editor = value;

                if (m_Editor != null)
                    m_Editor.SelectedGroupFileIdChanged += new EventHandler(Editor_SelectedGroupFileIdChanged);
            }
        }

        /// <summary>
        /// With no editor, setting this does nothing. Setting it to false clears the editor's
        /// selection whichever row it points at.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Selected
        {
            get
            {
                // The editor holds the selection, so the row is selected only while the editor
                // points at it.
                return ((Editor != null) && (Editor.SelectedGroupFileId == this));
            }
            set
            {
                if (Editor != null)
                {
                    if (value)
                        Editor.SelectedGroupFileId = this;
                    else
                        Editor.SelectedGroupFileId = null;
                }
            }
        }

        /// <summary>
        /// Drives the option panel. Turning hover on or off shows or hides pnlOptions and repaints,
        /// so the border colour follows.
        /// </summary>
        bool MouseOverCtrl
        {
            get
            {
                return m_MouseOverCtrl;
            }
            set
            {
                if (m_MouseOverCtrl == value)
                    return;

                m_MouseOverCtrl = value;

                // Move buttons are rechecked whenever the pointer arrives, because moving other
                // rows may have changed this row's position.
                if (m_MouseOverCtrl)
                    CheckMoveButtons();

                pnlOptions.Visible = m_MouseOverCtrl;

                Refresh();
            }
        }

        /// <summary>
        /// Overridable. Here a row can delete only when it holds a rule.
        /// </summary>
        protected virtual bool CanDelete
        {
            get
            {
                return (GroupFileId != null);
            }
        }

        /// <summary>
        /// Always true in this class. Subclasses can override it to disable both move buttons.
        /// </summary>
        protected virtual bool CanMove
        {
            get
            {
                return true;
            }
        }
        #endregion

        /// <summary>
        /// The name as it should be saved. The grey placeholder reads as an empty string, so
        /// validation and saving never see it.
        /// </summary>
        protected string CurrentName
        {
            get
            {
                if (txtName.Text == m_MsgNoName)
                    return string.Empty;
                else
                    return txtName.Text;
            }
        }

        /// <summary>
        /// The setter uses object.Equals, so assigning an equal value skips the button refresh.
        /// This is why btnSorting_Click also calls ShowSorterInfo itself.
        /// </summary>
        protected FileSorterInfo SorterInfo
        {
            get
            {
                return _SorterInfo;
            }
            set
            {
                if (object.Equals(_SorterInfo, value))
                    return;

                _SorterInfo = value;

                ShowSorterInfo();
            }
        }

        /// <summary>
        /// Validate(false) validates regardless of the AutoValidate setting. Either call returns
        /// false if any Validating handler sets Cancel.
        /// </summary>
        public bool IsValid()
        {
            // Both the active control and all children must pass. The validation handlers set the
            // error marks as a side effect.
            return (Validate(false) && ValidateChildren());
        }

        /// <summary>
        /// MousePosition is in screen coordinates, so it is converted to client coordinates before
        /// the test.
        /// </summary>
        private bool CheckMouseOverControl()
        {
            // Tests against this control's own bounds, so a pointer over a child panel still
            // counts as over the row.
            return (new Rectangle(Point.Empty, Size).Contains(PointToClient(MousePosition)));
        }

        /// <summary>
        /// Descending gets the down arrow. Any other order gets the up arrow, with the sort type
        /// title as text. A disabled sorter goes back to the designer's "/" with no image.
        /// </summary>
        void ShowSorterInfo()
        {
            // Requires SorterInfo to be non-null.
            if (SorterInfo.Enabled)
            {
                if (SorterInfo.FileSorter.SortOrder == JallaVo.Logic.SortOrder.Descending) btnSorting.Image = Resources.small_arrow_down;
                else btnSorting.Image = Resources.small_arrow_up;
                btnSorting.Text = SorterInfo.FileSorter.SortingTypeTitle;
            }
            else
            {
                btnSorting.Image = null;
                btnSorting.Text = "/";
            }
        }

        #region Public Methods

        /// <summary>
        /// Hook for subclasses. It runs after the designer controls exist and before any rule is
        /// loaded.
        /// </summary>
        protected virtual void InitializeDescendedComponent()
        {
        }

        /// <summary>
        /// Reads the GroupFileId property, not the arguments. Clear runs before ShowProperty so a
        /// null rule leaves blank boxes. With a null rule CheckMoveButtons returns early and leaves
        /// the move buttons as they were.
        /// </summary>
        protected virtual void OnGroupFileIdChanged(GroupFileId newValue, GroupFileId oldValue)
        {
            this.Enabled = (GroupFileId != null);
            CheckDeleteButton();
            CheckMoveButtons();

            Clear();

            if (GroupFileId != null)
                ShowProperty();
        }

        /// <summary>
        /// Ends in CheckTxtName, which puts the placeholder back because the name was just emptied.
        /// </summary>
        protected virtual void Clear()
        {
            txtName.Text = string.Empty;
            txtRecognitionRegex.Text = txtGroupRegex.Text = string.Empty;
            CheckTxtName();
        }

        /// <summary>
        /// Text boxes take the rule's values directly. CheckTxtName then turns an empty name into
        /// the grey placeholder.
        /// </summary>
        protected virtual void ShowProperty()
        {
            txtName.Text = GroupFileId.Name;
            txtRecognitionRegex.Text = GroupFileId.RecognitionRegex;
            txtGroupRegex.Text = GroupFileId.GroupRegex;
            // Works on a deep copy, so changes from the sorting dialog reach the rule only through
            // SaveProperty.
            SorterInfo = SerializationHelpers.DeepCopyObject(GroupFileId.SorterInfo) as FileSorterInfo;

            CheckTxtName();
        }

        /// <summary>
        /// Uses CurrentName, so a row still showing the placeholder saves an empty name.
        /// </summary>
        protected virtual void SaveProperty()
        {
            GroupFileId.Name = CurrentName;
            GroupFileId.RecognitionRegex = txtRecognitionRegex.Text;
            GroupFileId.GroupRegex = txtGroupRegex.Text;
            GroupFileId.SorterInfo = SorterInfo;
        }

        /// <summary>
        /// Public and returns the new hover state. In this file it runs only from the constructor.
        /// </summary>
        public bool HandleMouseOverCtrl()
        {
            MouseOverCtrl = CheckMouseOverControl();

            return MouseOverCtrl;
        }

        /// <summary>
        /// Recomputes from CanDelete, so a subclass override takes effect on the next rule change.
        /// </summary>
        void CheckDeleteButton()
        {
            btnDelete.Enabled = CanDelete;
        }

        void CheckMoveButtons()
        {
            if (GroupFileId == null)
                return;

            // SequenceId is a zero-based position in Owner. With 3 rules, position 2 has Down
            // disabled and position 0 has Up disabled.
            btnMoveDown.Enabled = CanMove && (GroupFileId.SequenceId < GroupFileId.Owner.Count - 1);
            btnMoveUp.Enabled = CanMove && (GroupFileId.SequenceId > 0);
        }

        /// <summary>
        /// Called from OnPaintBackground. It does nothing until an editor is attached.
        /// </summary>
        void CheckColumnsWidth()
        {
            if (Editor == null) return;

            // Lays the panels out left to right from the editor's column widths. The Id column is
            // shortened by the 3 px left offset, so a 30 px column covers x 3 to 30. Math.Max
            // keeps narrow columns from going negative.
            pnlId.Left = 3;
            pnlId.Width = Math.Max(Editor.GetColumnWidth(GroupFileIdColumn.Id) - 3, 0);

            // Each panel starts at the previous panel's right edge, so the columns abut. For
            // example, with Id 30 and name 100, pnlId spans 3 to 30 and pnlName spans 30 to 130.
            pnlName.Left = pnlId.Right;
            pnlName.Width = Editor.GetColumnWidth(GroupFileIdColumn.FileName);

            pnlRecognition.Left = pnlName.Right;
            pnlRecognition.Width = Editor.GetColumnWidth(GroupFileIdColumn.FileRecognition);

            pnlGroup.Left = pnlRecognition.Right;
            pnlGroup.Width = Editor.GetColumnWidth(GroupFileIdColumn.FileGroup);

            pnlSorting.Left = pnlGroup.Right;
            pnlSorting.Width = Editor.GetColumnWidth(GroupFileIdColumn.FileSort);

            pnlOptions.Left = pnlSorting.Right;
            // The options column loses 6 px. For example, a 40 px column gives a 34 px panel, and
            // 4 px gives 0 instead of -2.
            pnlOptions.Width = Math.Max(Editor.GetColumnWidth(GroupFileIdColumn.Options) - 6, 0);
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Only this row's buttons are rechecked here. Other rows recheck theirs when the pointer
        /// next enters them, through the MouseOverCtrl setter.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (GroupFileId == null) return;

            GroupFileId.MoveTo(MovePosition.Up);
            // Position changed, so both buttons are re-evaluated for the new SequenceId.
            CheckMoveButtons();
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (GroupFileId == null)
                return;

            GroupFileId.MoveTo(MovePosition.Down);
            CheckMoveButtons();
        }

        /// <summary>
        /// Only calls Delete on the rule. Nothing in this handler removes the row control itself.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (GroupFileId == null)
                return;

            GroupFileId.Delete();
        }

        /// <summary>
        /// The hover test asks the pointer position directly instead of using the cached
        /// MouseOverCtrl. The pen and path are disposed after each paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen pen = null;
            // Colour priority: selected (gray), then hover (orange), then the plain silver border.
            if (Selected)
                pen = new Pen(Color.Gray, 1.0f);
            else if (CheckMouseOverControl())
                pen = new Pen(Color.DarkOrange, 1.0f);
            else
                pen = new Pen(Color.Silver, 1.0f);

            GraphicsPath borderPath = CreateBorderPath();
            e.Graphics.DrawPath(pen, borderPath);
            borderPath.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Draws the rule's position in 14 pt bold blue at (7, 1) inside the Id panel. The font and
        /// brush are created and disposed on every paint.
        /// </summary>
        private void pnlId_Paint(object sender, PaintEventArgs e)
        {
            if (GroupFileId==null) return;

            Font idFont = new Font(Font.FontFamily, 14, FontStyle.Bold);
            Brush idBrush = new SolidBrush(Color.Blue);
            // Shown one-based, so SequenceId 0 displays "1".
            e.Graphics.DrawString((GroupFileId.SequenceId + 1).ToString(), idFont, idBrush, new PointF(7, 1));
            idBrush.Dispose();
            idFont.Dispose();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Widths are recomputed on every background paint, so the row follows column resizes
            // in the editor without a separate notification.
            CheckColumnsWidth();
            base.OnPaintBackground(e);

            // The light-blue fill is painted in the background pass, so the border from OnPaint is
            // drawn on top of it.
            if (Selected)
            {
                GraphicsPath borderPath = this.CreateBorderPath();
                SolidBrush fillBrush = new SolidBrush(Color.FromArgb(173, 216, 235));
                e.Graphics.FillPath(fillBrush, borderPath);
                fillBrush.Dispose();
                borderPath.Dispose();
            }
        }

        GraphicsPath CreateBorderPath()
        {
            // Inset by 2 px and sized one pixel shorter, so the 1 px pen stays inside the control.
            // For example, 459x38 gives (2, 2, 454, 33).
            RectangleF bounds = new RectangleF(2, 2, Bounds.Width - 5, Bounds.Height - 5);

            // A radius of 5 gives corner arcs drawn in 10 x 10 boxes.
            return CreateBorderPath(bounds, 5);
        }

        /// <summary>
        /// Builds a closed rounded rectangle clockwise from the top edge. Each corner arc has a
        /// diameter of twice CornerRadius.
        /// </summary>
        GraphicsPath CreateBorderPath(RectangleF bounds, float CornerRadius)
        {
            GraphicsPath ReturnPath = new GraphicsPath();
            float x = bounds.Left,
                y = bounds.Top,
                w = bounds.Width,
                h = bounds.Height;

            // The path joins each segment to the next with a straight line, which closes the small
            // gaps between line ends and arc starts. With bounds (2, 2, 454, 33), the top line
            // runs at y 2 from x 7 to 446, and the arc box is (446, 2, 10, 10).
            ReturnPath.AddLine(x + (CornerRadius), y, x + w - (CornerRadius * 2f), y);
            ReturnPath.AddArc(x + w - (CornerRadius * 2f), y,
                CornerRadius * 2f, CornerRadius * 2f, 270, 90);

            // Right edge. With the same bounds it runs at x 456 from y 7 down to y 25, and the
            // next arc box is (446, 25, 10, 10).
            ReturnPath.AddLine(x + w, y + (CornerRadius), x + w, y + h - (CornerRadius * 2f));
            ReturnPath.AddArc(x + w - (CornerRadius * 2f),
                    y + h - (CornerRadius * 2f), CornerRadius * 2f,
                    CornerRadius * 2f, 0, 90);

            ReturnPath.AddLine(x + w - (CornerRadius * 2f), y + h, x + CornerRadius, y + h);
            ReturnPath.AddArc(x, y + h - (CornerRadius * 2f),
                CornerRadius * 2f, CornerRadius * 2f, 90, 90);

            ReturnPath.AddLine(x, y + h - (CornerRadius * 2f), x, y + CornerRadius);
            ReturnPath.AddArc(x, y, CornerRadius * 2f, CornerRadius * 2f, 180, 90);

            // Joins the last arc's end back to the start of the top line.
            ReturnPath.CloseFigure();

            return ReturnPath;
        }

        #region Name
        /// <summary>
        /// Runs after every load, clear and name-box leave. A non-empty name is shown in black; an
        /// empty one becomes the grey placeholder.
        /// </summary>
        void CheckTxtName()
        {
            if (string.IsNullOrEmpty(CurrentName))
            {
                txtName.Text = m_MsgNoName;
                txtName.ForeColor = Color.Silver;
            }
            else
                txtName.ForeColor = Color.Black;
        }
        #endregion

        protected override void OnEnter(EventArgs e)
        {
            // Focusing any child selects this row in the editor.
            Selected = true;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Invalid edits stay in the boxes but never reach the rule.
            if ((GroupFileId != null) && (IsValid()))
                SaveProperty();
            
            base.OnLeave(e);
        }

        /// <summary>
        /// Focusing the row raises OnEnter, which selects it in the editor.
        /// </summary>
        private void pnlContent_MouseClick(object sender, MouseEventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Any selection change repaints every subscribed row. Selected is read from the editor, so
        /// the old and the new row both redraw their fill and border.
        /// </summary>
        private void Editor_SelectedGroupFileIdChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        private void txtName_Enter(object sender, EventArgs e)
        {
            // Removes the placeholder before typing so it doesn't become part of the name.
            if (txtName.Text == m_MsgNoName)
                txtName.Text = string.Empty;

            txtName.ForeColor = Color.Black;
        }

        /// <summary>
        /// Puts the placeholder back if the box was left empty.
        /// </summary>
        private void txtName_Leave(object sender, EventArgs e)
        {
            CheckTxtName();
        }

        /// <summary>
        /// The old error is cleared first so a corrected name loses its mark. IsValidName supplies
        /// the message shown by the error provider. This handler reads the rule, which OnLeave
        /// checks for null before running validation.
        /// </summary>
        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            errProv.SetError(txtName, string.Empty);

            Exception exc = null;
            if (!GroupFileId.IsValidName(CurrentName, out exc))
            {
                errProv.SetError(txtName, exc.Message);
                e.Cancel = true;

                frmBase.SetLastInvalidControl(txtName);
            }
        }

        /// <summary>
        /// In this file this handler is attached only to the recognition box. For example, "   " is
        /// not empty but trims to length 0, so it is rejected.
        /// </summary>
        private void txtRegex_Validating(object sender, CancelEventArgs e)
        {
            errProv.SetError(txtRecognitionRegex, string.Empty);
            // Whitespace-only patterns are rejected as well. The group pattern has no such check
            // and may be empty.
            if ((string.IsNullOrEmpty(txtRecognitionRegex.Text)) || (txtRecognitionRegex.Text.Trim().Length == 0))
            {
                errProv.SetError(txtRecognitionRegex, JallaVo.Logic.ResLocator.GetResStr("Res_Err_ValueCantBeEmpty"));
                e.Cancel = true;

                frmBase.SetLastInvalidControl(txtRecognitionRegex);
            }
        }

        /// <summary>
        /// Only OK replaces the box text. The change reaches the rule on leave like any typed edit.
        /// </summary>
        private void btnEditGroupRegex_Click(object sender, EventArgs e)
        {
            // The tester opens case-insensitive. Cancelling leaves the text unchanged.
            using (RegexTesterFrm frm = new RegexTesterFrm(txtGroupRegex.Text, RegexOptions.IgnoreCase))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    txtGroupRegex.Text = frm.RegexString;
                }
            }
        }

        /// <summary>
        /// Same as the group pattern: the tester's result goes into the box only on OK.
        /// </summary>
        private void btnEditRecognitionRegex_Click(object sender, EventArgs e)
        {
            using (RegexTesterFrm frm = new RegexTesterFrm(txtRecognitionRegex.Text, RegexOptions.IgnoreCase))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    txtRecognitionRegex.Text = frm.RegexString;
                }
            }
        }

        /// <summary>
        /// ShowSorterInfo is called again because the SorterInfo setter skips the refresh when the
        /// new sorter equals the old one.
        /// </summary>
        private void btnSorting_Click(object sender, EventArgs e)
        {
            // On OK the dialog's sorter replaces the local copy. The rule itself is updated only
            // on leave.
            using (frmFileSorting frm = new frmFileSorting(SorterInfo))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    SorterInfo = frm.Sorter;
                    ShowSorterInfo();
                }
            }
        }
        #endregion

        /// <summary>
        /// Clearing the rule runs the change handler first, which blanks and disables the row.
        /// Clearing Editor then drops the subscription. Both steps run only when components exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Clearing Editor unsubscribes from its event, so the editor no longer references
                // a disposed row.
                this.GroupFileId = null;
                this.Editor = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout for a 459 x 38 row. The panel positions set here are replaced by
        /// CheckColumnsWidth on the first background paint. errProv attaches its error marks to
        /// this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupFileIdGlyph));
            this.pnlRecognition = new System.Windows.Forms.Panel();
            this.btnEditRecognitionRegex = new System.Windows.Forms.Button();
            this.txtRecognitionRegex = new System.Windows.Forms.TextBox();
            this.pnlGroup = new System.Windows.Forms.Panel();
            this.btnEditGroupRegex = new System.Windows.Forms.Button();
            this.txtGroupRegex = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.pnlId = new System.Windows.Forms.Panel();
            this.pnlName = new System.Windows.Forms.Panel();
            this.pnlSorting = new System.Windows.Forms.Panel();
            this.btnSorting = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.errProv = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlRecognition.SuspendLayout();
            this.pnlGroup.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.pnlSorting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProv)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecognition
            // 
            this.pnlRecognition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlRecognition.Controls.Add(this.btnEditRecognitionRegex);
            this.pnlRecognition.Controls.Add(this.txtRecognitionRegex);
            this.pnlRecognition.Location = new System.Drawing.Point(66, 6);
            this.pnlRecognition.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRecognition.Name = "pnlRecognition";
            this.pnlRecognition.Size = new System.Drawing.Size(136, 26);
            this.pnlRecognition.TabIndex = 0;
            // 
            // btnEditRecognitionRegex
            // 
            this.btnEditRecognitionRegex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditRecognitionRegex.Location = new System.Drawing.Point(105, 3);
            this.btnEditRecognitionRegex.Name = "btnEditRecognitionRegex";
            this.btnEditRecognitionRegex.Size = new System.Drawing.Size(28, 21);
            this.btnEditRecognitionRegex.TabIndex = 3;
            this.btnEditRecognitionRegex.Text = "...";
            this.btnEditRecognitionRegex.UseVisualStyleBackColor = true;
            this.btnEditRecognitionRegex.Click += new System.EventHandler(this.btnEditRecognitionRegex_Click);
            // 
            // txtRecognitionRegex
            // 
            this.txtRecognitionRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecognitionRegex.Location = new System.Drawing.Point(3, 3);
            this.txtRecognitionRegex.Name = "txtRecognitionRegex";
            this.txtRecognitionRegex.Size = new System.Drawing.Size(96, 20);
            this.txtRecognitionRegex.TabIndex = 2;
            this.txtRecognitionRegex.Validating += new System.ComponentModel.CancelEventHandler(this.txtRegex_Validating);
            // 
            // pnlGroup
            // 
            this.pnlGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlGroup.Controls.Add(this.btnEditGroupRegex);
            this.pnlGroup.Controls.Add(this.txtGroupRegex);
            this.pnlGroup.Location = new System.Drawing.Point(202, 6);
            this.pnlGroup.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGroup.Name = "pnlGroup";
            this.pnlGroup.Size = new System.Drawing.Size(164, 26);
            this.pnlGroup.TabIndex = 1;
            // 
            // btnEditGroupRegex
            // 
            this.btnEditGroupRegex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditGroupRegex.Location = new System.Drawing.Point(133, 3);
            this.btnEditGroupRegex.Name = "btnEditGroupRegex";
            this.btnEditGroupRegex.Size = new System.Drawing.Size(28, 21);
            this.btnEditGroupRegex.TabIndex = 5;
            this.btnEditGroupRegex.Text = "...";
            this.btnEditGroupRegex.UseVisualStyleBackColor = true;
            this.btnEditGroupRegex.Click += new System.EventHandler(this.btnEditGroupRegex_Click);
            // 
            // txtGroupRegex
            // 
            this.txtGroupRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGroupRegex.Location = new System.Drawing.Point(3, 3);
            this.txtGroupRegex.Name = "txtGroupRegex";
            this.txtGroupRegex.Size = new System.Drawing.Size(124, 20);
            this.txtGroupRegex.TabIndex = 4;
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Enabled = false;
            this.txtName.Location = new System.Drawing.Point(3, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(31, 20);
            this.txtName.TabIndex = 1;
            this.txtName.Visible = false;
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            this.txtName.Enter += new System.EventHandler(this.txtName_Enter);
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // pnlOptions
            // 
            this.pnlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlOptions.Controls.Add(this.btnDelete);
            this.pnlOptions.Controls.Add(this.btnMoveDown);
            this.pnlOptions.Controls.Add(this.btnMoveUp);
            this.pnlOptions.Location = new System.Drawing.Point(421, 6);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(32, 26);
            this.pnlOptions.TabIndex = 1;
            this.pnlOptions.Visible = false;
            // 
            // pnlId
            // 
            this.pnlId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlId.Location = new System.Drawing.Point(3, 6);
            this.pnlId.Name = "pnlId";
            this.pnlId.Size = new System.Drawing.Size(27, 26);
            this.pnlId.TabIndex = 2;
            this.pnlId.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlId_Paint);
            // 
            // pnlName
            // 
            this.pnlName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlName.Controls.Add(this.txtName);
            this.pnlName.Location = new System.Drawing.Point(29, 6);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(37, 26);
            this.pnlName.TabIndex = 3;
            // 
            // pnlSorting
            // 
            this.pnlSorting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlSorting.Controls.Add(this.btnSorting);
            this.pnlSorting.Location = new System.Drawing.Point(369, 6);
            this.pnlSorting.Name = "pnlSorting";
            this.pnlSorting.Size = new System.Drawing.Size(49, 26);
            this.pnlSorting.TabIndex = 4;
            // 
            // btnSorting
            // 
            this.btnSorting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSorting.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSorting.Location = new System.Drawing.Point(3, 3);
            this.btnSorting.Name = "btnSorting";
            this.btnSorting.Size = new System.Drawing.Size(43, 21);
            this.btnSorting.TabIndex = 0;
            this.btnSorting.Text = "/";
            this.btnSorting.UseVisualStyleBackColor = true;
            this.btnSorting.Click += new System.EventHandler(this.btnSorting_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(3, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(26, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMoveDown.Image = global::JallaVo.Properties.Resources.arrow_down_blue;
            this.btnMoveDown.Location = new System.Drawing.Point(3, 3);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(26, 23);
            this.btnMoveDown.TabIndex = 1;
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Visible = false;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMoveUp.Image = global::JallaVo.Properties.Resources.arrow_up_blue;
            this.btnMoveUp.Location = new System.Drawing.Point(3, 0);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(26, 23);
            this.btnMoveUp.TabIndex = 0;
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Visible = false;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // errProv
            // 
            this.errProv.ContainerControl = this;
            // 
            // GroupFileIdGlyph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSorting);
            this.Controls.Add(this.pnlName);
            this.Controls.Add(this.pnlRecognition);
            this.Controls.Add(this.pnlId);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.pnlGroup);
            this.Name = "GroupFileIdGlyph";
            this.Size = new System.Drawing.Size(459, 38);
            this.pnlRecognition.ResumeLayout(false);
            this.pnlRecognition.PerformLayout();
            this.pnlGroup.ResumeLayout(false);
            this.pnlGroup.PerformLayout();
            this.pnlOptions.ResumeLayout(false);
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.pnlSorting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errProv)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
