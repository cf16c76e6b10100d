/*
 * Wraps a text box, or a caller-supplied TextBoxBase, in a user control whose button opens a menu
 * for inserting placeholders such as a date format, page number or file name. Mouse and key
 * handlers widen the selection to cover a whole placeholder, so it is deleted or edited as one
 * unit. A right-click over a placeholder swaps in a separate context menu until that menu closes.
 * Edits made through the menus, and leaving the box, go through CheckValueChanged. It raises
 * ValueChanging so listeners can reject or replace the text, and only accepted text is stored and
 * announced by ValueChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using MileNex.Interop;
using MileNex.IO;
using MileNex.Logs;

using JallaVo.Logic;
using JallaVo.UI.WorkspaceManager;

namespace JallaVo.UI.CustomControls
{
    public class TextParamsEditor: UserControl
	{
		private bool m_IsValueUsedInFilePath = false;
		private bool m_ParamBtnHidden = false;
		/// <summary>
		/// Start and length of the placeholder last selected by SelectWholeParam, or -1 when there
		/// is none; a double-click restores this range.
		/// </summary>
		private int m_PrevStartParam = -1;
		private int m_SelLength = -1;
        private string m_Value;
        private TextParamsAvailable m_TextParamsAvailable;
        private TextBoxBase m_TextEditor;
		/// <summary>
		/// Strip the editor had before a right-click swapped in contextMnuSelectedParam; it is put
		/// back when that menu closes.
		/// </summary>
		private ContextMenuStrip m_ActiveCmnu;
		/// <summary>
		/// Cache for ExpandedValue: the expanded text and the editor text it was computed from,
		/// both null until first computed.
		/// </summary>
		private string m_CachedExpandedValue = null;
		private string m_CachedCollapsedValue = null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnParams;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.ContextMenu contextMnuParams;
		private System.Windows.Forms.MenuItem mnuItemDate;
		private System.Windows.Forms.MenuItem mnuItemPageNr;
		private System.Windows.Forms.ErrorProvider errProvider;
		private System.Windows.Forms.ContextMenuStrip contextMnuSelectedParam;
		private System.Windows.Forms.ToolStripMenuItem mnuItemDeleteParam;
		private System.Windows.Forms.ToolStripMenuItem mnuItemEditParam;
		private System.Windows.Forms.ToolStripMenuItem mnuItemHideExtPrintJobName;
		private System.Windows.Forms.MenuItem mnuFileName;
		private System.Windows.Forms.MenuItem mnuFileDestination;

        #region Events
        public event ValueChangingHandler ValueChanging;
        public event EventHandler ValueChanged;
        #endregion

        /// <summary>
        /// Starts with the built-in box and shows only the date and file-name entries; page number
        /// and destination stay hidden until their flags are set.
        /// </summary>
        public TextParamsEditor()
		{
			InitializeComponent();

            TextEditor = this.txtValue;
            TextParamsAvailable = TextParamsAvailable.Date | TextParamsAvailable.FileName;
		}

		#region Public Properties
        /// <summary>
        /// Reading returns the last accepted value, which may lag behind typed text until
        /// CheckValueChanged runs. Setting it also moves the caret to the end.
        /// </summary>
        public string Value
        {
            get
            {
				return this.InternalValue;
            }
            set
            {
				this.InternalValue = value;
                TextEditor.SelectionStart = TextEditor.TextLength;
            }
        }

		/// <summary>
		/// An equal value returns at once and raises no ValueChanged. Otherwise the value is
		/// stored, written into the editor through ExpandedValue and then announced.
		/// </summary>
		private string InternalValue
		{
			get
			{
                return m_Value;
			}
			set
			{
				if (m_Value == value)
				{
					return;
				}
                m_Value = value;
				this.ExpandedValue = value;
                OnValueChanged();
			}
		}

		/// <summary>
		/// The getter reparses only when the editor text differs from the text cached at the last
		/// parse. The setter writes the collapsed form into the editor and refreshes both caches,
		/// so the next read needs no parse.
		/// </summary>
		public string ExpandedValue
		{
			get
			{
				if (CollapsedValue != m_CachedCollapsedValue)
				{
					ParseEvaluator parseDelegate = new ParseEvaluator(ExpandParam);
					this.m_CachedExpandedValue = Logic.TextParams.ParseAllParams(CollapsedValue, new Hashtable(), parseDelegate);
					this.m_CachedCollapsedValue = CollapsedValue;
				}
				return this.m_CachedExpandedValue;
			}
			set
			{
				ParseEvaluator parseDelegate = new ParseEvaluator(CollapsParam);
				CollapsedValue = TextParams.ParseAllParams(value, new Hashtable(), parseDelegate);
				this.m_CachedExpandedValue = value;
				this.m_CachedCollapsedValue = CollapsedValue;
			}
		}

		/// <summary>
		/// A RichTextBox is read and written through Rtf, so its formatting markup is part of the
		/// value; any other box uses plain Text.
		/// </summary>
		private string CollapsedValue
		{
			get
			{
				if (TextEditor is RichTextBox)
				{
					return ((RichTextBox)TextEditor).Rtf;
				}
				return TextEditor.Text;
			}
			set
			{
				if (TextEditor is RichTextBox)
				{
					((RichTextBox)TextEditor).Rtf = value;
				}
				else
				{
					TextEditor.Text = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextParamsAvailable TextParamsAvailable
        {
            get { return m_TextParamsAvailable; }
            set { m_TextParamsAvailable = value; OnTextParamsAvailableChanged(); }
        }

		/// <summary>
		/// Null falls back to the built-in box. Handlers are removed from the old editor before the
		/// new one is hooked, so a replaced box stops calling them. HideSelection is turned off so
		/// a selected placeholder stays visible while a menu has focus.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextBoxBase TextEditor
        {
            get { return m_TextEditor; }
            set
            {
				if (value == null)
                {
                    value = txtValue;
                }
                if (m_TextEditor != null)
                {
                    m_TextEditor.Leave -= TextEditor_Leave;
                    m_TextEditor.KeyDown -= TextEditor_KeyDown;
                    m_TextEditor.KeyUp -= TextEditor_KeyUp;
                    m_TextEditor.MouseDown -= TextEditor_MouseDown;
                    m_TextEditor.MouseUp -= TextEditor_MouseUp;
                    m_TextEditor.DoubleClick -= TextEditor_DoubleClick;
                }
                m_TextEditor = value;
                if (m_TextEditor != null)
                {
                    m_TextEditor.HideSelection = false;
                    m_TextEditor.Leave += TextEditor_Leave;
                    m_TextEditor.KeyDown += TextEditor_KeyDown;
                    m_TextEditor.KeyUp += TextEditor_KeyUp;
                    m_TextEditor.MouseDown += TextEditor_MouseDown;
                    m_TextEditor.MouseUp += TextEditor_MouseUp;
                    m_TextEditor.DoubleClick += TextEditor_DoubleClick;
                }
            }
        }

		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsValueUsedInFilePath
        {
            get { return m_IsValueUsedInFilePath; }
            set { m_IsValueUsedInFilePath = value; }
        }

		/// <summary>
		/// Keeps the button flush right and fits the editor into the rest. For example, with a
		/// 300-pixel control, a value of 80 and margins of 3, the button starts at 220 and the
		/// editor is 214 wide.
		/// </summary>
		[DefaultValue(80)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int ParamBtnWidth { 
			get { return this.btnParams.Width; } 
			set { 
				this.btnParams.Width = value; 
				this.btnParams.Left = this.Width - this.btnParams.Width; 
				this.TextEditor.Width = this.Width - this.btnParams.Width - ( this.TextEditor.Margin.Right + this.btnParams.Margin.Left );
			} 
		}

		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public bool ParamBtnHidden
		{
			get { return this.m_ParamBtnHidden; }
			set
			{
				if (this.ParamBtnHidden == value)
				{
					return;
				}
				m_ParamBtnHidden = value;
				if (value)
				{
					btnParams.Visible = false;
					TextEditor.Width = this.Width;
				}
				else
				{
					btnParams.Visible = true;
					TextEditor.Width = btnParams.Left - TextEditor.Margin.Right;
				}
			}
		}

		#endregion

		#region Method

		/// <summary>
		/// Both evaluators return the matched text as it stands, so parsing with either leaves each
		/// placeholder's text in place.
		/// </summary>
		private string ExpandParam(TextParams param, Match m, string formatOfParam)
		{
			return m.Value;
		}

		private string CollapsParam(TextParams param, Match m, string formatOfParam)
		{
			return m.Value;
		}

		/// <summary>
		/// Replaces the selection, or inserts at the caret when nothing is selected; null counts as
		/// empty. It then validates at once, so menu edits raise ValueChanging without waiting for
		/// the box to lose focus.
		/// </summary>
		private void SetSelectedText(string text)
		{
			if (text == null)
			{
				text = string.Empty;
			}
			ParseEvaluator parseDelegate = new ParseEvaluator(CollapsParam);
			string collapsedParam = TextParams.ParseAllParams(text, new Hashtable(), parseDelegate);
			TextEditor.SelectedText = collapsedParam;
			CheckValueChanged();
		}

		private string GetSelectedText()
		{
			if( string.IsNullOrEmpty(TextEditor.SelectedText) )
				return TextEditor.SelectedText;
			ParseEvaluator parseDelegate = new ParseEvaluator(ExpandParam);
			return Logic.TextParams.ParseAllParams(TextEditor.SelectedText, new Hashtable(), parseDelegate);
		}

        private void OnTextParamsAvailableChanged()
        {
			this.mnuItemDate.Visible = TextParamsAvailable.HasFlag(TextParamsAvailable.Date);
			this.mnuItemPageNr.Visible = TextParamsAvailable.HasFlag(TextParamsAvailable.PageNumber);
			this.mnuFileName.Visible = TextParamsAvailable.HasFlag(TextParamsAvailable.FileName);
			this.mnuFileDestination.Visible = TextParamsAvailable.HasFlag(TextParamsAvailable.FileDestination);
        }

		/// <summary>
		/// If the selection is already a date placeholder, its format is preloaded, so one path
		/// serves both editing and adding. On OK the selection becomes a placeholder built from the
		/// chosen format; on cancel nothing changes.
		/// </summary>
		private void EditOrAddDateParam()
		{
			using (DateTimeFieldFormat dtFormatField = new DateTimeFieldFormat(dtFormatField_CheckDateFormat))
			{
				string pickedValue;
				string parsedParam;
				if (TextParams.Date.IsMatch(GetSelectedText(), out parsedParam, out pickedValue))
				{
					dtFormatField.DateTimeFormat = parsedParam;
				}
				if (dtFormatField.ShowDialog() == DialogResult.OK)
				{
					SetSelectedText(TextParams.Date.GetParsableParameter(dtFormatField.DateTimeFormat));
				}
			}
		}

		private void EditSelectedParam()
		{
			TextParams param = GetSelectedParam();
			if (param == null)
				return;

			if ( param is DateTextParams )
				EditOrAddDateParam();
		}

		private bool IsMouseAboveParam()
		{
			if (TextEditor == null)
				return false;

			int idx = TextEditor.GetCharIndexFromPosition(TextEditor.PointToClient(Cursor.Position));
			return GetParamFromCharIndex(idx).HasParamFound;
		}

		private bool IsParamSelected()
		{
			return (GetSelectedParam() != null);
		}

		private TextParams GetSelectedParam()
		{
			return TryParseTextToParam(TextEditor.SelectedText);
		}

		private ParamSearchResult GetParamFromCharIndex(int charIndex)
		{
			if (TextEditor == null || charIndex<0 || charIndex >= TextEditor.Text.Length)
				return ParamSearchResult.Empty;

			ParamSearchResult result = ParamSearchResult.Empty;

			// Counted from the text, as Mono's GetLineFromCharIndex is one-based.
			int lineIdx = TextEditor.Text.Substring(0, charIndex).Split('\n').Length - 1;
			if (lineIdx < 0 || lineIdx >= TextEditor.Lines.Length)
			{
				return result;
			}
			int startIdxOfLine = TextEditor.GetFirstCharIndexFromLine(lineIdx);
			int charPosInLine = charIndex - startIdxOfLine;

			// The stored start adds the line's start, so it is an index into the whole text. A
			// later hit would replace an earlier one.
			ParseEvaluator parseDelegate = delegate(TextParams param, Match m, string formatOfParam)
			{
				if ( (charPosInLine > m.Index) && (charPosInLine < (m.Index+m.Length)) )
				{
					result = new ParamSearchResult(param, startIdxOfLine + m.Index, m.Length);
				}
				return m.Value;
			};
			TextParams.ParseAllParams(TextEditor.Lines[lineIdx], new Hashtable(), parseDelegate);

			return result;
		}

		/// <summary>
		/// Null or empty text yields null; otherwise whatever TextParams.GetParam returns for the
		/// parsed text is passed on.
		/// </summary>
		private TextParams TryParseTextToParam(string text)
		{
			if( string.IsNullOrEmpty(text) )
				return null;

			ParseEvaluator parseDelegate = new ParseEvaluator(ExpandParam);
			string parsedParam = TextParams.ParseAllParams(text, new Hashtable(), parseDelegate);
			return TextParams.GetParam(parsedParam);
		}

		/// <summary>
		/// Does nothing when the editor text equals the accepted value. When the value feeds a file
		/// path, the text with all placeholders removed must be a valid file name, or the change is
		/// marked invalid before listeners see it. On acceptance the error icon is cleared and
		/// NewValue, which a listener may have replaced, is stored. On rejection the reason is
		/// shown, and the box keeps the rejected text while the accepted value stays unchanged.
		/// </summary>
		private void CheckValueChanged()
		{
			if (ExpandedValue == this.Value)
			{
				return;
			}
			string newVal = ExpandedValue;
			ValueChangingEventArgs eventArgs = new ValueChangingEventArgs(newVal);
			if (IsValueUsedInFilePath && (!PathEx.IsFileNameValid(TextParams.RemoveAllParams(newVal))))
			{
				eventArgs.IsValid = false;
				eventArgs.ReasonInValid = ResLocator.GetResStr("Res_FileNameNotValid");
			}
			OnValueChanging(eventArgs);
			if (eventArgs.IsValid)
			{
				errProvider.SetError(this, null);
				this.InternalValue = eventArgs.NewValue;
			}
			else
			{
				errProvider.SetError(this, eventArgs.ReasonInValid);
			}
		}

		private void OnValueChanging(ValueChangingEventArgs e)
        {
            if (this.ValueChanging != null)
            {
                this.ValueChanging(this, e);
            }
        }

        private void OnValueChanged()
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, EventArgs.Empty);
            }
        }

		public void ShowParamsContextMenu(Control ctrl, Point location)
		{
			contextMnuParams.Show(ctrl, location);
		}

		#endregion

		#region Ui-Evt Handlers

		private void btnParams_Click(object sender, EventArgs e)
		{
			ShowParamsContextMenu(btnParams, new Point(0, btnParams.Height));
		}

		private void mnuItemPageNr_Click(object sender, EventArgs e)
		{
			SetSelectedText(Logic.TextParams.PageNumber.GetParsableParameter(null));
		}

		private void mnuItemDate_Click(object sender, EventArgs e)
		{
			EditOrAddDateParam();
		}

		/// <summary>
		/// This check runs only for file-path values: the format is applied to 1 January of year 1,
		/// and the format is valid only if the result is a valid file name.
		/// </summary>
		void dtFormatField_CheckDateFormat(object sender, CheckDateFormatEventArgs e)
		{
			if (!this.IsValueUsedInFilePath)
			{
				return;
			}
			string test = new DateTime(1, 1, 1).ToString(e.DateFormat);
			e.IsValid = PathEx.IsFileNameValid(test);
		}

        private void mnuFileName_Click(object sender, EventArgs e)
        {
            SetSelectedText(Logic.TextParams.FileName.GetParsableParameter(null));
        }


		private void mnuFileDestination_Click(object sender, EventArgs e)
		{
		}

		#endregion

		#region   Control Events

		/// <summary>
		/// If the caret sits inside a placeholder, the whole placeholder is selected and its range
		/// recorded for a following double-click. A caret on an edge leaves the selection alone and
		/// clears the record.
		/// </summary>
		private void SelectWholeParam()
		{
			m_PrevStartParam = -1;
			m_SelLength = -1;
			ParamSearchResult selectedParam = GetParamFromCharIndex(TextEditor.SelectionStart);
			if (selectedParam.HasParamFound)
			{
				m_PrevStartParam = selectedParam.PosInText;
				m_SelLength = selectedParam.LengthInText;
				TextEditor.SelectionStart = selectedParam.PosInText;
				TextEditor.SelectionLength = selectedParam.LengthInText;
			}
		}

		private void TextEditor_Leave(object sender, EventArgs e)
		{
			CheckValueChanged();
		}

		/// <summary>
		/// Placeholder found with its start and length in the whole editor text; Empty, holding
		/// null and -1, means none was found.
		/// </summary>
		private struct ParamSearchResult
		{
			public static ParamSearchResult Empty = new ParamSearchResult(null, -1, -1);

			public TextParams ParamFound;
			public int PosInText;
			public int LengthInText;

			public ParamSearchResult(TextParams paramFound, int start, int length)
			{
				ParamFound = paramFound;
				PosInText = start;
				LengthInText = length;
			}

			public bool HasParamFound { get { return ParamFound != null; } }
		}

		private void TextEditor_MouseUp(object sender, MouseEventArgs e)
		{
			this.SelectWholeParam();
		}

		/// <summary>
		/// Only a right-click over a placeholder, or while one is selected, swaps menus. The
		/// current strip is saved only if it is not already the placeholder menu, so a repeated
		/// right-click cannot overwrite the strip that is to be restored.
		/// </summary>
		private void TextEditor_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (IsParamSelected()
					|| IsMouseAboveParam())
				{
					if (TextEditor.ContextMenuStrip != contextMnuSelectedParam)
					{
						m_ActiveCmnu = TextEditor.ContextMenuStrip;
						TextEditor.ContextMenuStrip = contextMnuSelectedParam;
					}
					// Mono's TextBox keeps a built-in ContextMenu, which is shown before any strip.
					TextEditor.ContextMenu = null;
					// The caret moves to the pointer and the placeholder there is selected before
					// the swapped menu opens.
					TextEditor.Select(TextEditor.GetCharIndexFromPosition(e.Location), 0);
					SelectWholeParam();
				}
			}
		}

		/// <summary>
		/// Runs only if the last SelectWholeParam found a placeholder, and edits that placeholder's
		/// range instead of whatever the double-click selected.
		/// </summary>
		private void TextEditor_DoubleClick(object sender, EventArgs e)
		{
			if ((m_SelLength == -1) || (m_PrevStartParam == -1))
				return;

			TextEditor.SelectionStart = m_PrevStartParam;
			TextEditor.SelectionLength = m_SelLength;
			EditSelectedParam();
		}

		private void mnuItemDeleteParam_Click(object sender, EventArgs e)
		{
			SetSelectedText(string.Empty);
		}

		private void mnuItemEditParam_Click(object sender, EventArgs e)
		{
			EditSelectedParam();
		}

		/// <summary>
		/// With text selected, an arrow collapses the selection to one character inside its edge,
		/// and the box's own arrow move then lands on the edge. For a selection at 4 of length 6,
		/// Left puts the caret at 5 and it ends at 4; Right puts it at 9 and it ends at 10. Both
		/// end points lie on the placeholder's edges, so KeyUp does not reselect it.
		/// </summary>
		private void TextEditor_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Left) ||
				(e.KeyCode == Keys.Right) ||
				(e.KeyCode == Keys.Up) ||
				(e.KeyCode == Keys.Down))
			{
				if (TextEditor.SelectionLength > 0)
				{
					if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Up))
					{
						TextEditor.SelectionStart = Math.Max(0, TextEditor.SelectionStart + 1);
					}
					if ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Down))
					{
						TextEditor.SelectionStart = Math.Min(TextEditor.TextLength, TextEditor.SelectionStart + TextEditor.SelectionLength - 1);
					}
					TextEditor.SelectionLength = 0;
				}
			}
		}

		private void TextEditor_KeyUp(object sender, KeyEventArgs e)
		{
			SelectWholeParam();
		}

		#endregion

		#region ContextMenuStip Events

		/// <summary>
		/// Delete needs a selected placeholder, and edit also needs it to be a date. The edit item
		/// is shown only while mnuItemHideExtPrintJobName is not visible.
		/// </summary>
		private void contextMnuSelectedParam_Opening(object sender, CancelEventArgs e)
		{
			TextParams selectedParam = GetSelectedParam();
			mnuItemDeleteParam.Enabled = (selectedParam != null);
			mnuItemEditParam.Enabled = ((selectedParam != null) && (selectedParam is DateTextParams));
			mnuItemEditParam.Visible = !this.mnuItemHideExtPrintJobName.Visible;
		}

		private void contextMnuSelectedParam_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			TextEditor.ContextMenuStrip = m_ActiveCmnu;
		}

		#endregion

		/// <summary>
		/// Assigning null makes the setter fall back to the built-in box, which unhooks an external
		/// editor. The event lists are cleared after base disposal on both the disposing and
		/// finalizer paths.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				TextEditor = null;
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			ValueChanged = null;
			ValueChanging = null;
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextParamsEditor));
			this.btnParams = new System.Windows.Forms.Button();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.contextMnuParams = new System.Windows.Forms.ContextMenu();
			this.mnuItemDate = new System.Windows.Forms.MenuItem();
			this.mnuItemPageNr = new System.Windows.Forms.MenuItem();
			this.mnuFileName = new System.Windows.Forms.MenuItem();
			this.mnuFileDestination = new System.Windows.Forms.MenuItem();
			this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.contextMnuSelectedParam = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuItemDeleteParam = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItemEditParam = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuItemHideExtPrintJobName = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
			this.contextMnuSelectedParam.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnParams
			// 
			resources.ApplyResources(this.btnParams, "btnParams");
			this.errProvider.SetError(this.btnParams, resources.GetString("btnParams.Error"));
			this.errProvider.SetIconAlignment(this.btnParams, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnParams.IconAlignment"))));
			this.errProvider.SetIconPadding(this.btnParams, ((int)(resources.GetObject("btnParams.IconPadding"))));
			this.btnParams.Name = "btnParams";
			this.btnParams.UseVisualStyleBackColor = true;
			this.btnParams.Click += new System.EventHandler(this.btnParams_Click);
			// 
			// txtValue
			// 
			resources.ApplyResources(this.txtValue, "txtValue");
			this.errProvider.SetError(this.txtValue, resources.GetString("txtValue.Error"));
			this.txtValue.HideSelection = false;
			this.errProvider.SetIconAlignment(this.txtValue, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtValue.IconAlignment"))));
			this.errProvider.SetIconPadding(this.txtValue, ((int)(resources.GetObject("txtValue.IconPadding"))));
			this.txtValue.Name = "txtValue";
			// 
			// contextMnuParams
			// 
			this.contextMnuParams.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuItemDate,
            this.mnuItemPageNr,
            this.mnuFileName,
            this.mnuFileDestination});
			resources.ApplyResources(this.contextMnuParams, "contextMnuParams");
			// 
			// mnuItemDate
			// 
			resources.ApplyResources(this.mnuItemDate, "mnuItemDate");
			this.mnuItemDate.Index = 0;
			this.mnuItemDate.Click += new System.EventHandler(this.mnuItemDate_Click);
			// 
			// mnuItemPageNr
			// 
			resources.ApplyResources(this.mnuItemPageNr, "mnuItemPageNr");
			this.mnuItemPageNr.Index = 1;
			this.mnuItemPageNr.Click += new System.EventHandler(this.mnuItemPageNr_Click);
			// 
			// mnuFileName
			// 
			resources.ApplyResources(this.mnuFileName, "mnuFileName");
			this.mnuFileName.Index = 2;
			this.mnuFileName.Click += new System.EventHandler(this.mnuFileName_Click);
			// 
			// mnuFileDestination
			// 
			resources.ApplyResources(this.mnuFileDestination, "mnuFileDestination");
			this.mnuFileDestination.Index = 3;
			this.mnuFileDestination.Click += new System.EventHandler(this.mnuFileDestination_Click);
			// 
			// errProvider
			// 
			this.errProvider.ContainerControl = this;
			resources.ApplyResources(this.errProvider, "errProvider");
			// 
			// contextMnuSelectedParam
			// 
			resources.ApplyResources(this.contextMnuSelectedParam, "contextMnuSelectedParam");
			this.errProvider.SetError(this.contextMnuSelectedParam, resources.GetString("contextMnuSelectedParam.Error"));
			this.errProvider.SetIconAlignment(this.contextMnuSelectedParam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("contextMnuSelectedParam.IconAlignment"))));
			this.errProvider.SetIconPadding(this.contextMnuSelectedParam, ((int)(resources.GetObject("contextMnuSelectedParam.IconPadding"))));
			this.contextMnuSelectedParam.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemDeleteParam,
            this.mnuItemEditParam,
            this.mnuItemHideExtPrintJobName});
			this.contextMnuSelectedParam.Name = "contextMnuSelectedParam";
			this.contextMnuSelectedParam.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMnuSelectedParam_Closed);
			this.contextMnuSelectedParam.Opening += new System.ComponentModel.CancelEventHandler(this.contextMnuSelectedParam_Opening);
			// 
			// mnuItemDeleteParam
			// 
			resources.ApplyResources(this.mnuItemDeleteParam, "mnuItemDeleteParam");
			this.mnuItemDeleteParam.Image = global::JallaVo.Properties.Resources.delete;
			this.mnuItemDeleteParam.Name = "mnuItemDeleteParam";
			this.mnuItemDeleteParam.Click += new System.EventHandler(this.mnuItemDeleteParam_Click);
			// 
			// mnuItemEditParam
			// 
			resources.ApplyResources(this.mnuItemEditParam, "mnuItemEditParam");
			this.mnuItemEditParam.Image = global::JallaVo.Properties.Resources.options;
			this.mnuItemEditParam.Name = "mnuItemEditParam";
			this.mnuItemEditParam.Click += new System.EventHandler(this.mnuItemEditParam_Click);
			// 
			// mnuItemHideExtPrintJobName
			// 
			resources.ApplyResources(this.mnuItemHideExtPrintJobName, "mnuItemHideExtPrintJobName");
			this.mnuItemHideExtPrintJobName.Name = "mnuItemHideExtPrintJobName";
			// 
			// TextParamsEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.btnParams);
			this.errProvider.SetError(this, resources.GetString("$this.Error"));
			this.errProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "TextParamsEditor";
			((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
			this.contextMnuSelectedParam.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

    /// <summary>
    /// Carries a proposed value to ValueChanging listeners. It starts valid with an empty reason,
    /// and a listener can clear IsValid with a reason or change NewValue.
    /// </summary>
    public class ValueChangingEventArgs
    {
		private string m_NewValue;
		private string m_Reason;
		private bool m_IsValid;

        public ValueChangingEventArgs(string newValue)
        {
            m_NewValue = newValue;
			m_Reason = string.Empty;
			m_IsValid = true;
        } 

        public string NewValue
        {
            get { return m_NewValue; }
            set { m_NewValue = value; }
        }

		public bool IsValid
		{
			get { return m_IsValid; }
			set { m_IsValid = value; }
		}

		public string ReasonInValid
		{
			get { return m_Reason; }
			set { m_Reason = value; }
		}
    }
}
