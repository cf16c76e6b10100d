/*
 * Edits the printer options held by a PrinterConfig in a user control. Assigning PrinterConfig
 * runs ShowPrinterConfig, which lists the installed printers, fills the paper size and source
 * lists for the configured printer, and copies each flag and value into the controls. Save writes
 * them back between BeginUpdate and EndUpdate. Picking another printer refills only the paper
 * lists, keeping selections that are equal. Each value control is enabled only while its check box
 * is checked, and the whole control is disabled while no config is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using JallaVo.Logic;

namespace JallaVo.UI
{
    /// <summary>
    /// Edits the printer options of a PrinterConfig: the printer (when it may be chosen) and, each
    /// only when "use specific" is checked, paper size, paper source, orientation and copies. The
    /// values go into PrinterConfig on Save.
    /// </summary>
    public class ucBasePrinterOptions : UserControl
    {
        private PrinterConfig m_PrinterConfig;
        /// <summary>
        /// Save writes the printer name only while this is true.
        /// </summary>
        private bool m_CanChoosePrinterName = true;

        private Label lblPrinter;
        private ComboBox cmbPrinter;
        private CheckBox chkPaperSize;
        private ComboBox cmbPaperSize;
        private CheckBox chkPaperSource;
        private ComboBox cmbPaperSource;
        private CheckBox chkOrientation;
        private ComboBox cmbOrientation;
        private CheckBox chkCopies;
        private NumericUpDown numCopies;

        public ucBasePrinterOptions()
        {
            InitializeComponent();

            this.cmbOrientation.Items.Add(new ListItem("Portrait", JallaVo.Logic.Orientation.Portrait));
            this.cmbOrientation.Items.Add(new ListItem("Landscape", JallaVo.Logic.Orientation.Landscape));

            // No config is set yet, so this disables the control and leaves the printer list
            // empty.
            ShowPrinterConfig();
        }

        [DefaultValue(true)]
        public bool CanChoosePrinterName
        {
            get { return m_CanChoosePrinterName; }
            set
            {
                m_CanChoosePrinterName = value;
                this.cmbPrinter.Enabled = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PrinterConfig PrinterConfig
        {
            get { return m_PrinterConfig; }
            set
            {
                m_PrinterConfig = value;
                ShowPrinterConfig();
            }
        }

        private string SelectedPrinter
        {
            get { return this.cmbPrinter.SelectedItem as string; }
        }

        /// <summary>
        /// Writes the shown options into PrinterConfig.
        /// </summary>
        public void Save()
        {
            PrinterConfig cfg = PrinterConfig;
            if (cfg == null)
                return;

            cfg.BeginUpdate();
            try
            {
                // SelectedPrinter is null when nothing is selected, for example when the config
                // had no printer name; the stored name is then kept.
                if (CanChoosePrinterName && SelectedPrinter != null)
                    cfg.PrinterName = SelectedPrinter;

                cfg.UseSpecificPaperSize = this.chkPaperSize.Checked;
                // The flag is always written, but the value only when the option is checked and an
                // item is picked, so an unchecked option keeps its earlier value.
                if (this.chkPaperSize.Checked && this.cmbPaperSize.SelectedItem != null)
                    cfg.PaperSize = (PrintPaperSize)this.cmbPaperSize.SelectedItem;

                cfg.UseSpecificPaperSource = this.chkPaperSource.Checked;
                if (this.chkPaperSource.Checked && this.cmbPaperSource.SelectedItem != null)
                    cfg.PaperSource = (PrintPaperSource)this.cmbPaperSource.SelectedItem;

                cfg.UseSpecificOrientation = this.chkOrientation.Checked;
                if (this.chkOrientation.Checked && this.cmbOrientation.SelectedItem != null)
                    cfg.Orientation = (JallaVo.Logic.Orientation)((ListItem)this.cmbOrientation.SelectedItem).Value;

                cfg.UseSpecificCopies = this.chkCopies.Checked;
                if (this.chkCopies.Checked)
                    cfg.Copies = (short)this.numCopies.Value;
            }
            finally
            {
                // EndUpdate runs in finally, so the config is not left in update mode if a cast
                // throws.
                cfg.EndUpdate();
            }
        }

        private void ShowPrinterConfig()
        {
            PrinterConfig cfg = PrinterConfig;
            this.Enabled = (cfg != null);

            this.cmbPrinter.Items.Clear();
            if (cfg == null)
                return;

            foreach (string printer in PrinterSettingsEx.InstalledPrinters())
                this.cmbPrinter.Items.Add(printer);
            // A configured printer that is no longer installed is still listed, so the stored name
            // can stay selected.
            if (!string.IsNullOrEmpty(cfg.PrinterName) && !this.cmbPrinter.Items.Contains(cfg.PrinterName))
                this.cmbPrinter.Items.Add(cfg.PrinterName);
            this.cmbPrinter.SelectedItem = cfg.PrinterName;

            // The paper lists are filled before their values are selected, because SelectEqual
            // searches the current items.
            FillPrinterLists(cfg.PrinterName);

            this.chkPaperSize.Checked = cfg.UseSpecificPaperSize;
            SelectEqual(this.cmbPaperSize, cfg.PaperSize);
            this.chkPaperSource.Checked = cfg.UseSpecificPaperSource;
            SelectEqual(this.cmbPaperSource, cfg.PaperSource);
            this.chkOrientation.Checked = cfg.UseSpecificOrientation;
            this.cmbOrientation.SelectedItem = new ListItem(null, cfg.Orientation);
            this.chkCopies.Checked = cfg.UseSpecificCopies;
            // The value is clamped to 1 through 999 because NumericUpDown throws when Value is
            // outside its range; a stored 0 shows as 1.
            this.numCopies.Value = Math.Max(this.numCopies.Minimum, Math.Min(this.numCopies.Maximum, cfg.Copies));

            CheckEnabled();
        }

        /// <summary>
        /// Fills the paper sizes and sources the printer offers, keeping an equal selection.
        /// </summary>
        private void FillPrinterLists(string printerName)
        {
            object selSize = this.cmbPaperSize.SelectedItem;
            object selSource = this.cmbPaperSource.SelectedItem;

            this.cmbPaperSize.Items.Clear();
            this.cmbPaperSource.Items.Clear();

            // With no printer name, or no page settings returned, the paper lists stay empty and
            // only the earlier selections are put back.
            PageSettings ps = string.IsNullOrEmpty(printerName) ? null : PrinterSettingsEx.TryGetDefaultPageSettings(printerName);
            if (ps != null)
            {
                try
                {
                    foreach (PaperSize size in ps.PrinterSettings.PaperSizes)
                        this.cmbPaperSize.Items.Add(new PrintPaperSize(size));
                    foreach (PaperSource source in ps.PrinterSettings.PaperSources)
                        this.cmbPaperSource.Items.Add(new PrintPaperSource(source));
                }
                catch (Exception ex)
                {
                    // If reading the printer's lists fails, the error is logged and the lists keep
                    // the items added so far.
                    MileNex.ExceptionHandler.LogException(ex);
                }
            }

            SelectEqual(this.cmbPaperSize, selSize);
            SelectEqual(this.cmbPaperSource, selSource);
        }

        /// <summary>
        /// Selects the item equal to value; a value the printer does not offer is added.
        /// </summary>
        private static void SelectEqual(ComboBox cmb, object value)
        {
            if (value == null)
                return;

            foreach (object item in cmb.Items)
            {
                // The static Equals handles null and then uses the item's own Equals.
                if (Equals(item, value))
                {
                    cmb.SelectedItem = item;
                    return;
                }
            }
            // Add returns the new item's index, so the value is appended and selected in one step;
            // for example, a stored size the printer lacks shows up at the end of the list.
            cmb.SelectedIndex = cmb.Items.Add(value);
        }

        private void CheckEnabled()
        {
            this.cmbPaperSize.Enabled = this.chkPaperSize.Checked;
            this.cmbPaperSource.Enabled = this.chkPaperSource.Checked;
            this.cmbOrientation.Enabled = this.chkOrientation.Checked;
            this.numCopies.Enabled = this.chkCopies.Checked;
        }

        private void chkSpecific_CheckedChanged(object sender, EventArgs e)
        {
            CheckEnabled();
        }

        private void cmbPrinter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only the paper lists follow the printer; the flags and other values stay as they are
            // shown.
            FillPrinterLists(SelectedPrinter);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblPrinter = new Label();
            this.cmbPrinter = new ComboBox();
            this.chkPaperSize = new CheckBox();
            this.cmbPaperSize = new ComboBox();
            this.chkPaperSource = new CheckBox();
            this.cmbPaperSource = new ComboBox();
            this.chkOrientation = new CheckBox();
            this.cmbOrientation = new ComboBox();
            this.chkCopies = new CheckBox();
            this.numCopies = new NumericUpDown();
            ((ISupportInitialize)(this.numCopies)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new Point(9, 15);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Text = "Printer:";
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrinter.Location = new Point(170, 12);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new Size(220, 21);
            this.cmbPrinter.TabIndex = 0;
            this.cmbPrinter.SelectionChangeCommitted += new EventHandler(this.cmbPrinter_SelectionChangeCommitted);
            // 
            // chkPaperSize
            // 
            this.chkPaperSize.AutoSize = true;
            this.chkPaperSize.Location = new Point(12, 49);
            this.chkPaperSize.Name = "chkPaperSize";
            this.chkPaperSize.TabIndex = 1;
            this.chkPaperSize.Text = "Use paper size:";
            this.chkPaperSize.UseVisualStyleBackColor = true;
            this.chkPaperSize.CheckedChanged += new EventHandler(this.chkSpecific_CheckedChanged);
            // 
            // cmbPaperSize
            // 
            this.cmbPaperSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbPaperSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaperSize.Location = new Point(170, 47);
            this.cmbPaperSize.Name = "cmbPaperSize";
            this.cmbPaperSize.Size = new Size(220, 21);
            this.cmbPaperSize.TabIndex = 2;
            // 
            // chkPaperSource
            // 
            this.chkPaperSource.AutoSize = true;
            this.chkPaperSource.Location = new Point(12, 78);
            this.chkPaperSource.Name = "chkPaperSource";
            this.chkPaperSource.TabIndex = 3;
            this.chkPaperSource.Text = "Use paper source:";
            this.chkPaperSource.UseVisualStyleBackColor = true;
            this.chkPaperSource.CheckedChanged += new EventHandler(this.chkSpecific_CheckedChanged);
            // 
            // cmbPaperSource
            // 
            this.cmbPaperSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmbPaperSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaperSource.Location = new Point(170, 76);
            this.cmbPaperSource.Name = "cmbPaperSource";
            this.cmbPaperSource.Size = new Size(220, 21);
            this.cmbPaperSource.TabIndex = 4;
            // 
            // chkOrientation
            // 
            this.chkOrientation.AutoSize = true;
            this.chkOrientation.Location = new Point(12, 107);
            this.chkOrientation.Name = "chkOrientation";
            this.chkOrientation.TabIndex = 5;
            this.chkOrientation.Text = "Use orientation:";
            this.chkOrientation.UseVisualStyleBackColor = true;
            this.chkOrientation.CheckedChanged += new EventHandler(this.chkSpecific_CheckedChanged);
            // 
            // cmbOrientation
            // 
            this.cmbOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrientation.Location = new Point(170, 105);
            this.cmbOrientation.Name = "cmbOrientation";
            this.cmbOrientation.Size = new Size(120, 21);
            this.cmbOrientation.TabIndex = 6;
            // 
            // chkCopies
            // 
            this.chkCopies.AutoSize = true;
            this.chkCopies.Location = new Point(12, 136);
            this.chkCopies.Name = "chkCopies";
            this.chkCopies.TabIndex = 7;
            this.chkCopies.Text = "Use number of copies:";
            this.chkCopies.UseVisualStyleBackColor = true;
            this.chkCopies.CheckedChanged += new EventHandler(this.chkSpecific_CheckedChanged);
            // 
            // numCopies
            // 
            this.numCopies.Location = new Point(170, 134);
            this.numCopies.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCopies.Name = "numCopies";
            this.numCopies.Size = new Size(60, 20);
            this.numCopies.TabIndex = 8;
            this.numCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ucBasePrinterOptions
            // 
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.chkPaperSize);
            this.Controls.Add(this.cmbPaperSize);
            this.Controls.Add(this.chkPaperSource);
            this.Controls.Add(this.cmbPaperSource);
            this.Controls.Add(this.chkOrientation);
            this.Controls.Add(this.cmbOrientation);
            this.Controls.Add(this.chkCopies);
            this.Controls.Add(this.numCopies);
            this.Name = "ucBasePrinterOptions";
            this.Size = new Size(400, 170);
            ((ISupportInitialize)(this.numCopies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
