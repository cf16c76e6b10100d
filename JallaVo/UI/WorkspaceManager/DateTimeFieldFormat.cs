/*
 * Lets the user pick or type a date and time format string, shows how it renders for the current
 * time, and accepts it only after a check the caller supplies. The constructor fills the combo
 * with preset formats and selects the first one. Each text change runs CheckFormat, which formats
 * DateTime.Now and then raises the caller's handler; the preview and any error are shown on
 * screen. OK runs the same check again and closes with DialogResult.OK only when it returns null,
 * while Cancel closes through its button's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JallaVo.UI.WorkspaceManager
{
    /// <summary>
    /// Carries a date format to check; a handler sets IsValid to false to refuse it.
    /// </summary>
    public class CheckDateFormatEventArgs : EventArgs
    {
        public CheckDateFormatEventArgs(string dateFormat)
        {
            DateFormat = dateFormat;
            // Starts as accepted, so a handler only has to act to refuse a format; with no
            // handler, every format that renders passes.
            IsValid = true;
        }

        public string DateFormat { get; private set; }

        public bool IsValid { get; set; }
    }

    /// <summary>
    /// Dialog to choose the format of a date placeholder, with a preview of the current time. OK
    /// closes only when the format gives a result and the check handler accepts it.
    /// </summary>
    public class DateTimeFieldFormat : JallaVo.UI.frmBase
    {
        private static readonly string[] CommonFormats =
        {
            "yyyyMMdd", "yyyy-MM-dd", "ddMMyyyy", "dd-MM-yyyy", "yyyyMMdd_HHmmss", "yyyy-MM-dd_HH-mm-ss", "HHmmss", "HH-mm-ss"
        };

        private readonly EventHandler<CheckDateFormatEventArgs> m_CheckDateFormat;

        private Label lblFormat;
        private ComboBox cmbFormat;
        private Label lblExampleCaption;
        private Label lblExample;
        private Button btnOK;
        private Button btnCancel;
        private ErrorProvider errProv;

        public DateTimeFieldFormat(EventHandler<CheckDateFormatEventArgs> checkDateFormat)
        {
            InitializeComponent();

            m_CheckDateFormat = checkDateFormat;
            this.cmbFormat.Items.AddRange(CommonFormats);
            // Changing the text raises TextChanged, so the preview and any error for the first
            // preset are already shown when the dialog opens.
            this.DateTimeFormat = CommonFormats[0];
        }

        public string DateTimeFormat
        {
            get { return this.cmbFormat.Text; }
            set { this.cmbFormat.Text = value; }
        }

        /// <summary>
        /// Returns null when the format is valid, otherwise the reason.
        /// </summary>
        private string CheckFormat(out string example)
        {
            example = string.Empty;
            if (string.IsNullOrEmpty(this.DateTimeFormat))
                return "The format can't be empty.";

            try
            {
                // An unknown single-character standard specifier such as "q" throws
                // FormatException; its message becomes the error, and example stays empty.
                example = DateTime.Now.ToString(this.DateTimeFormat);
            }
            catch (FormatException ex)
            {
                return ex.Message;
            }

            CheckDateFormatEventArgs e = new CheckDateFormatEventArgs(this.DateTimeFormat);
            if (m_CheckDateFormat != null)
                m_CheckDateFormat(this, e);

            return e.IsValid ? null : "This format can't be used here.";
        }

        private void cmbFormat_TextChanged(object sender, EventArgs e)
        {
            string example;
            string err = CheckFormat(out example);
            this.lblExample.Text = example;
            this.errProv.SetError(this.cmbFormat, err);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string example;
            string err = CheckFormat(out example);
            // The error is set before the early return, so a refused format stays marked and the
            // dialog stays open.
            this.errProv.SetError(this.cmbFormat, err);
            if (err != null)
                return;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // errProv is not placed in a components container, so it has to be released here by
            // hand.
            if (disposing)
                this.errProv.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblFormat = new Label();
            this.cmbFormat = new ComboBox();
            this.lblExampleCaption = new Label();
            this.lblExample = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.errProv = new ErrorProvider();
            this.SuspendLayout();
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.Location = new Point(12, 15);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Text = "Date format:";
            // 
            // cmbFormat
            // 
            this.cmbFormat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbFormat.Location = new Point(90, 12);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new Size(200, 21);
            this.cmbFormat.TabIndex = 0;
            this.cmbFormat.TextChanged += new EventHandler(this.cmbFormat_TextChanged);
            // 
            // lblExampleCaption
            // 
            this.lblExampleCaption.AutoSize = true;
            this.lblExampleCaption.Location = new Point(12, 45);
            this.lblExampleCaption.Name = "lblExampleCaption";
            this.lblExampleCaption.Text = "Example:";
            // 
            // lblExample
            // 
            this.lblExample.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblExample.Location = new Point(90, 45);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new Size(200, 15);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(152, 75);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(233, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // errProv
            // 
            this.errProv.ContainerControl = this;
            // 
            // DateTimeFieldFormat
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 110);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.cmbFormat);
            this.Controls.Add(this.lblExampleCaption);
            this.Controls.Add(this.lblExample);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DateTimeFieldFormat";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Date";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
