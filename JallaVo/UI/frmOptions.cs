/*
 * Shows one ProgramSettings object in the dialog's controls and writes the edited values back into
 * a settings object. The constructor uses ProgramSettings.Instance both as the settings to show
 * and as the settings to save. ShowSettingsFrom fills the controls, and SaveSettingsTo reads them
 * back between BeginUpdate and EndUpdate. OK validates every child control, writes into
 * ProgSettingsForSaving and calls Save. Backup writes the controls into a DeepCopyObject of the
 * shown settings and stores that to a file. Restore only refills the controls, so its values reach
 * the program settings only through a later OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JallaVo.Logic;
using JallaVo.UI.FileDestinationOptions;
using DorroTia;
using MileNex;
using MileNex.Serialization;
using JallaVo.UI.CustomControls;

namespace JallaVo.UI
{
    public partial class frmOptions : JallaVo.UI.frmBase
    {
        /// <summary>
        /// Settings the controls display; assigning it through ProgSettingsForShowing refreshes
        /// every control.
        /// </summary>
        JallaVo.Logic.ProgramSettings _ProgSettings2Show;
        /// <summary>
        /// Settings target for OK; while null, ProgSettingsForSaving falls back to the shown
        /// settings.
        /// </summary>
        JallaVo.Logic.ProgramSettings _ProgSettings2Save;

        public frmOptions()
        {
            InitializeComponent();

            // Init and the settings load run only when IsRealDesignerMode returns false.
            if (!this.IsRealDesignerMode())
            {
                this.Init();
                // The chained assignment sets the save target first and then the shown settings,
                // whose setter fills the controls.
                this.ProgSettingsForShowing = this.ProgSettingsForSaving = JallaVo.Logic.ProgramSettings.Instance;
            }
        }

        public JallaVo.Logic.ProgramSettings  ProgSettingsForShowing
        {
            get
            {
                return _ProgSettings2Show;
            }

            set
            {
                _ProgSettings2Show = value;

                this.ShowSettings();
            }
        }

        public JallaVo.Logic.ProgramSettings  ProgSettingsForSaving
        {
            get
            {
                return _ProgSettings2Save ?? this.ProgSettingsForShowing;
            }

            set
            {
                _ProgSettings2Save = value;
            }
        }

        private JallaVo.Logic.FileProcessActionType  SelectedFileProcessAction
        {
            get
            {
                // With no selection the action counts as Print, the default-printer entry.
                if (this.cmbPrinters.SelectedItem == null)
                    return FileProcessActionType.Print;

                return (FileProcessActionType)((ListItem)this.cmbPrinters.SelectedItem).Value;
            }
        }

        private string SelectedPrinter
        {
            get
            {
                // For Print the item text is the localized default-printer label, not a printer
                // name, so the real name comes from GetDefaultPrinter.
                if (this.SelectedFileProcessAction == FileProcessActionType.Print)
                    return PrinterSettingsEx.GetDefaultPrinter();

                else
                {
                    return ((ListItem)this.cmbPrinters.SelectedItem).Text;
                }
            }
        }

        private void SelectPrinter(string printer, JallaVo.Logic.FileProcessActionType  actionType)
        {
            if (actionType == FileProcessActionType.Print)
            {
                this.cmbPrinters.SelectedItem = new ListItem(null, actionType);

                return;
            }

            // If no PrintTo item has the saved name, for example an uninstalled printer, index 0
            // stays selected, which Init fills with the default-printer entry.
            int selIdx = 0;

            for (int i = 0; i < this.cmbPrinters.Items.Count; i++)
            {
                ListItem li = this.cmbPrinters.Items[i] as ListItem;

                if ((FileProcessActionType)li.Value == FileProcessActionType.PrintTo && li.Text == printer)
                {
                    selIdx = i;

                    break;
                }
            }

            this.cmbPrinters.SelectedIndex = selIdx;
        }

        private void Init()
        {
            // Invalid input does not trap focus; errors are gathered when OK calls
            // ValidateChildren.
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;

            // The open and save dialogs share one filter built from the resource format and the
            // CopyProgramSettings extension.
            this.ofdOptions.Filter = this.sfdOptions.Filter
                = string.Format(Properties.Resources.frmOptionsFilter, CopyProgramSettings.Extension);

            this.fdcTempLocation.DestinationTypeVisible = false;
            // Overrides the designer value, which hides the example.
            this.fdcTempLocation.DestinationExampleVisible = true;

            this.cmbPrinters.Items.Clear();

            // This entry must be added first because SelectPrinter falls back to index 0.
            this.cmbPrinters.Items.Add(new ListItem(Properties.Resources.frmOptionsDefaultPrinter, FileProcessActionType.Print));

            foreach (string pName in JallaVo.Logic.PrinterSettingsEx.InstalledPrinters())
            {
                this.cmbPrinters.Items.Add(new ListItem(pName, FileProcessActionType.PrintTo));
            }

            // The resource text holds a [ProgName] placeholder that is replaced at run time.
            this.chkPrintUnkownFilesSelf.Text = this.chkPrintUnkownFilesSelf.Text
                .Replace("[ProgName]", GlobalVariables.ProgramName);

            this.lblExtsToPrintSelf.Text = this.lblExtsToPrintSelf.Text
                .Replace("[ProgName]", GlobalVariables.ProgramName);
        }

        private void ShowSettings()
        {
            this.ShowSettingsFrom(this.ProgSettingsForShowing);
        }

        private void ShowSettingsFrom(JallaVo.Logic.ProgramSettings  ps)
        {
            // A null settings object disables the whole form and leaves the controls as they were.
            this.Enabled = (ps != null);

            if (ps == null) return;

            FileProcessCfg fpc = ps.ProcessCfg;

            // The printer must be selected first because SelectedPrinter, read two lines below,
            // depends on the combo selection.
            this.SelectPrinter(fpc.Action.PrinterName, fpc.Action.ActionType);

            this.numDelayTime.Value = fpc.Action.WaitPeriodAfterAction;

            this.ucFileLocations.PrinterName = this.SelectedPrinter;
            this.ucFileLocations.FileLocations = (List<FileLocation>)SerializationHelpers.DeepCopyObject(fpc.FileLocations);

            this.txtPaSucceededFiles.Text = fpc.PostAction.Summary;
            // The Tag holds the PostProcesses object and the text only its Summary; SaveSettingsTo
            // and the edit buttons read the Tag.
            this.txtPaSucceededFiles.Tag = SerializationHelpers.DeepCopyObject(fpc.PostAction);

            this.txtPaFailedFiles.Text = fpc.FailedPostAction.Summary;
            this.txtPaFailedFiles.Tag = SerializationHelpers.DeepCopyObject(fpc.FailedPostAction);

            // The scheduler editor gets the settings' own config object, and SaveSettingsTo later
            // writes into ps.SchedulerCfg through SaveTo.
            this.ucScheduleCfgEditor.Cfg = ps.SchedulerCfg;

            this.fdcTempLocation.FileDestination = (FileDestination)SerializationHelpers.DeepCopyObject(fpc.WorkDirectory);

            this.chkPrintUnkownFilesSelf.Checked = fpc.Action.PrintUnkownFilesSelf;
            this.txtExtsToPrintSelf.Text = fpc.Action.FileExtsToPrintSelf;
            this.chkForceAdobeForPdf.Checked = fpc.Action.ForceAdobeForPdf;

            // This flag comes from GlobalVariables rather than from ps, so restoring a file does
            // not change it.
            this.chkLimitToOneInstance.Checked = GlobalVariables.LimitOneInstanceOnPC;
        }

        private void SaveSettings()
        {
            // The settings are written and saved before the one-instance flag, so a failure
            // setting that flag only shows a warning and the saved settings stay.
            this.SaveSettingsTo(this.ProgSettingsForSaving);

            this.ProgSettingsForSaving.Save();

            try
            {
                GlobalVariables.LimitOneInstanceOnPC = this.chkLimitToOneInstance.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this
                    , string.Format(Properties.Resources.frmOptionsSaveSettingsErr
                        , this.chkLimitToOneInstance.Text, ex.Message
                        , GlobalVariables.ProgramName)
                    , GlobalVariables.ProgramName
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Warning);
            }
        }

        private void SaveSettingsTo(JallaVo.Logic.ProgramSettings  ps)
        {
            // A null target is ignored.
            if (ps == null) return;

            this.ucScheduleCfgEditor.SaveTo(ps.SchedulerCfg);

            FileProcessCfg fpc = ps.ProcessCfg;

            // Every process-config field is written between BeginUpdate and EndUpdate.
            fpc.BeginUpdate();

            fpc.FileLocations = this.ucFileLocations.FileLocations;

            fpc.Action.ActionType = this.SelectedFileProcessAction;
            fpc.Action.PrinterName = this.SelectedPrinter;
            fpc.Action.WaitPeriodAfterAction = (int)this.numDelayTime.Value;

            // The as cast yields null if a Tag holds something other than PostProcesses.
            fpc.PostAction = this.txtPaSucceededFiles.Tag as PostProcesses;
            fpc.FailedPostAction = this.txtPaFailedFiles.Tag as PostProcesses;

            // The direct cast throws InvalidCastException if the destination control returns a
            // type other than LocalFileDestination.
            fpc.WorkDirectory = (LocalFileDestination)this.fdcTempLocation.FileDestination;

            fpc.Action.PrintUnkownFilesSelf = this.chkPrintUnkownFilesSelf.Checked;
            fpc.Action.FileExtsToPrintSelf = this.txtExtsToPrintSelf.Text;
            fpc.Action.ForceAdobeForPdf = this.chkForceAdobeForPdf.Checked;

            fpc.EndUpdate();
        }

        private bool IsValid()
        {
            // Validate(false) checks the focused control even though AutoValidate allows focus
            // changes; ValidateChildren then raises Validating on every child, such as the
            // extension box.
            return this.Validate(false) && this.ValidateChildren();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.IsValid())
            {
                this.SaveSettings();

                this.DialogResult = DialogResult.OK;

                this.Close();
            }
            else
            {
                // Moves focus to the control recorded by SetLastInvalidControl in a Validating
                // handler.
                this.FocusLastInvalidControl();
            }
        }

        private void cmbPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the file-locations control showing the same printer as the combo.
            this.ucFileLocations.PrinterName = this.SelectedPrinter;
        }

        private void btnSaveOptionsTo_Click(object sender, EventArgs e)
        {
            if (this.sfdOptions.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // SaveSettingsTo targets this object rather than ProgSettingsForSaving, and
                    // Save is called only on the CopyProgramSettings wrapper, so a backup writes
                    // only to the chosen file.
                    JallaVo.Logic.ProgramSettings lcPs = SerializationHelpers.DeepCopyObject(this.ProgSettingsForShowing) as JallaVo.Logic.ProgramSettings;

                    this.SaveSettingsTo(lcPs);

                    CopyProgramSettings cps = new CopyProgramSettings(lcPs);

                    cps.Save(this.sfdOptions.FileName);
                }
                catch (Exception ex)
                {
                    // Any failure while copying, filling or saving is reported, and the dialog
                    // stays open.
                    MessageBox.Show(this, ex.Message
                        , GlobalVariables.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnRestoreOptionsFrom_Click(object sender, EventArgs e)
        {
            if (this.ofdOptions.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    CopyProgramSettings cps = CopyProgramSettings.Load(this.ofdOptions.FileName);

                    // Only the controls change; _ProgSettings2Show keeps its object, and Cancel
                    // drops the restored values. If the loaded Settings is null, ShowSettingsFrom
                    // disables the form.
                    this.ShowSettingsFrom(cps.Settings);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message
                        , GlobalVariables.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnEditPoSucceededFiles_Click(object sender, EventArgs e)
        {
            using (frmPostProcesses frdPos = new frmPostProcesses())
            {
                frdPos.Text = this.lblPaSucceededFiles.Text;
                // The editor gets the Tag object, and on OK both the Tag and the summary text take
                // its Processes.
                frdPos.Processes = txtPaSucceededFiles.Tag as PostProcesses;

                if (frdPos.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtPaSucceededFiles.Text = frdPos.Processes.Summary;

                    this.txtPaSucceededFiles.Tag = frdPos.Processes;
                }
            }
        }

        private void btnEditPoFailedFiles_Click(object sender, EventArgs e)
        {
            using (frmPostProcesses frdPos = new frmPostProcesses())
            {
                frdPos.Text = this.lblPaFailedFiles.Text;
                frdPos.Processes = txtPaFailedFiles.Tag as PostProcesses;

                if (frdPos.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtPaFailedFiles.Text = frdPos.Processes.Summary;

                    this.txtPaFailedFiles.Tag = frdPos.Processes;
                }
            }
        }

        private void txtExtsToPrintSelf_Validating(object sender, CancelEventArgs e)
        {
            // Clears any earlier error so a corrected value no longer shows one.
            this.errProv.SetError(this.txtExtsToPrintSelf, null);

            try
            {
                FileProcessAction.ThrowIfExtensionsToPrintSelfNotValid(this.txtExtsToPrintSelf.Text);
            }
            catch (Exception ex)
            {
                // Recorded so FocusLastInvalidControl can return here when OK is refused.
                SetLastInvalidControl(this.txtExtsToPrintSelf);

                this.errProv.SetError(this.txtExtsToPrintSelf, ex.Message);

                // Cancel marks validation as failed, so ValidateChildren in IsValid returns false.
                e.Cancel = true;
            }
        }

        private void lnklblResetExtsToPrintSelf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link has CausesValidation set to false in the designer, so it can be clicked
            // while the box holds an invalid value.
            this.txtExtsToPrintSelf.Text = FileProcessAction.DefaultFileExtsToPrintSelf;
        }
    }
}
