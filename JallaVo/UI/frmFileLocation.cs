using System;
using System.Windows.Forms;
using JallaVo.Logic;
using SerializationHelpers = MileNex.Serialization.SerializationHelpers;

namespace JallaVo.UI
{
    /// <summary>
    /// User Interface for File Locations details
    /// </summary>
    public partial class frmFileLocation : frmBase
    {
        private FileLocation m_FileLocation;

        /// <summary>
        /// Constructor
        /// </summary>
        public frmFileLocation()
        {
            InitializeComponent();
            // The printer name cannot be chosen here; only the other printer options can be
            // edited.
            ucPrinterOptions.CanChoosePrinterName = false;
            fileDestinationChanger.TypesToExclude = DorroTia.DestConnectorType.PartnerDLL.ToString();
        }

        /// <summary>
        /// Gets or sets the file location.
        /// </summary>
        /// <value>The file location.</value>
        public FileLocation FileLocation
        {
            get
            {
                return m_FileLocation;
            }
            set
            {
                // Setting the property refreshes every control at once; a null value disables the
                // tabs and leaves the controls showing their previous values.
                m_FileLocation = value;
                ShowFileLocation();
            }
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        private bool IsValid()
        {
            //per form validation
            //field to field validations will work only if the fields settings are correct in designer (property CausesValidation)
            bool bValid = Validate(false) && ValidateChildren();
            // Both validations run, so the focus moves to the last control that failed.
            if (!bValid)
            {
                FocusLastInvalidControl();
            }

            return bValid;
        }

        /// <summary>
        /// Shows the file location.
        /// </summary>
        private void ShowFileLocation()
        {
            tbCtrlMain.Enabled = (FileLocation != null);
            if (FileLocation == null)
            {
                return;
            }

            // The destination is edited on a deep copy, so Cancel leaves FileLocation.Destination
            // unchanged; it is only replaced in SaveFileLocation.
            fileDestinationChanger.FileDestination = (DorroTia.FileDestination)SerializationHelpers.DeepCopyObject(FileLocation.Destination);
            txtMask.Text = FileLocation.Mask;
            chkRenameFiles.Checked = FileLocation.Renaming.Enabled;
            txtParamsEdtrRenameFormat.Value = FileLocation.Renaming.Format;
            filesGroupEditor.FilesGroup = FileLocation.FilesGroup;
            ucPrinterOptions.PrinterConfig = FileLocation.PrinterCfg;
            chkDontPrintFiles.Checked = FileLocation.SkipPrintAction;
        }

        /// <summary>
        /// Saves the file location.
        /// </summary>
        private void SaveFileLocation()
        {
            if (FileLocation == null)
            {
                return;
            }

            FileLocation.Destination = fileDestinationChanger.FileDestination;
            FileLocation.Mask = txtMask.Text;
            FileLocation.Renaming.Enabled = chkRenameFiles.Checked;
            FileLocation.Renaming.Format = txtParamsEdtrRenameFormat.Value;
            // Each editor must flush its pending edits with Save before its property is read back
            // into FileLocation.
            filesGroupEditor.Save();            
            FileLocation.FilesGroup = filesGroupEditor.FilesGroup;
            ucPrinterOptions.Save();            
            FileLocation.PrinterCfg = ucPrinterOptions.PrinterConfig;
            FileLocation.SkipPrintAction = chkDontPrintFiles.Checked;   
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                // FileLocation is changed only after validation passes; an invalid form stays open
                // with nothing saved.
                SaveFileLocation();

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void chkRenameFiles_CheckedChanged(object sender, EventArgs e)
        {
            grpRenameFiles.Enabled = chkRenameFiles.Checked;
        }

        private void chkDontPrintFiles_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDontPrintFiles.Checked)
            {
                // Skipping printing also disables renaming, though chkRenameFiles keeps its
                // Checked state, so SaveFileLocation still saves Renaming.Enabled as it was.
                grpRenameFiles.Enabled = chkRenameFiles.Enabled = false;
                tbCtrlMain.TabPages.Remove(tbPagePrintCfg);
            }
            else
            {
                chkRenameFiles.Enabled = true;
                // Re-enabling the checkbox does not restore the group by itself; calling the
                // handler syncs grpRenameFiles with the current Checked state.
                chkRenameFiles_CheckedChanged(null, EventArgs.Empty); 
                if (!tbCtrlMain.TabPages.Contains(tbPagePrintCfg))
                {
                    // Index 1 puts the print page back between the location page and the files
                    // group page, its place in the designer order. The Contains check stops it
                    // being added twice.
                    tbCtrlMain.TabPages.Insert(1, tbPagePrintCfg);
                }
            }
        }
    }
}
