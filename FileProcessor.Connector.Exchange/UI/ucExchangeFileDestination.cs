/*
 * Edits the settings of an Exchange file destination in a WinForms panel. The constructor fills
 * the version and folder drop-downs with every value of their enums and selects the defaults.
 * OnFileDestinationChanged copies the destination's fields into the controls, and Save writes them
 * back into the same object. Both methods cast FileDestination to IExchangeFileDestination, and
 * both do nothing while it is null. The attachment sub-options are usable only while the
 * get-attachments box is checked; UpdateUI enforces this after construction and on every change of
 * that box.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MileNex;
using DorroTia.SharedContracts;
using FileProcessor.Infrastructure.BaseImplementations.Forms;

namespace FileProcessor.Connector.Exchange.UI
{
    public partial class ucExchangeFileDestination : ucBaseFileDestinationCtrl
    {

        /// <summary>
        /// Selected on construction and written by Save whenever the version drop-down has no
        /// selection.
        /// </summary>
        private readonly ExchangeVersion ExchangeVersion_Default = ExchangeVersion.Exchange2013_SP1;
        private readonly ExchangeWellKnownFolderName ExchangeFolder_Default = ExchangeWellKnownFolderName.Inbox;

        public ucExchangeFileDestination()
        {
            InitializeComponent();
            // The drop-downs are bound only at run time, so under the real designer they stay
            // empty and UpdateUI is not run.
            if (!this.IsRealDesignerMode())
            {
                cmbExchangeVersion.DataSource = Enum.GetValues(typeof(ExchangeVersion));
                cmbExchangeVersion.SelectedItem = ExchangeVersion_Default;

                cmbExchangeFolder.DataSource = Enum.GetValues(typeof(ExchangeWellKnownFolderName));
                cmbExchangeFolder.SelectedItem = ExchangeFolder_Default;

                // CheckedChanged fires only on a change, so this call matches the enabled state to
                // the box's initial value.
                UpdateUI();
            }
        }

        public override void Save()
        {
            if (base.FileDestination != null)
            {
                IExchangeFileDestination dest = (IExchangeFileDestination)base.FileDestination;

                if (string.IsNullOrWhiteSpace(txtAutodiscoverUrl.Text))
                {
                    dest.AutodiscoverUrl = null;
                }
                else
                {
                    // Text that is not an absolute URI throws here, before any other field is
                    // written, so the destination is left as it was.
                    dest.AutodiscoverUrl = new Uri(txtAutodiscoverUrl.Text);
                }

                dest.UserName = txtUserName.Text;
                dest.Password = txtPassword.Text;
                dest.EmailAddress = txtEmailAddress.Text;
                dest.Domain = txtDomain.Text;

                // An index of -1 means nothing is selected; falling back to the default means a
                // version is always written.
                if (cmbExchangeVersion.SelectedIndex != -1)
                {
                    dest.ExchangeVersion = (ExchangeVersion)cmbExchangeVersion.SelectedItem;
                }
                else
                {
                    dest.ExchangeVersion = ExchangeVersion_Default;
                }

                if (cmbExchangeFolder.SelectedIndex != -1)
                {
                    dest.ExchangeFolder = (ExchangeWellKnownFolderName)cmbExchangeFolder.SelectedItem;
                }
                else
                {
                    dest.ExchangeFolder = ExchangeFolder_Default;
                }
                
                dest.ImpersonatedUserSMTPAddress = txtImpersonatedUserSMTPAddress.Text;

                if (ucSearchFilterSettings1.FilterStructure != null)
                {
                    // ToList copies the items into a new list, so the destination does not share
                    // the list object the filter control is showing.
                    dest.SearchFilterPartCollections = ucSearchFilterSettings1.FilterStructure.ToList();
                }
                else
                {
                    dest.SearchFilterPartCollections = null;
                }
                dest.GetAttachments = chkGetAttachments.Checked;
                dest.GetOnlyAttachments = chkGetOnlyAttachments.Checked;
                dest.FilterAttachments = chkFilterAttachments.Checked;
                dest.AttachmentsFilterRegex = txtAttachmentsFilter.Text;
            }
        }

        protected override void OnFileDestinationChanged()
        {
            if (base.FileDestination != null)
            {
                IExchangeFileDestination dest = (IExchangeFileDestination)base.FileDestination;

                txtUserName.Text = dest.UserName;
                txtPassword.Text = dest.Password;
                txtEmailAddress.Text = dest.EmailAddress;
                txtDomain.Text = dest.Domain;
                if (dest.AutodiscoverUrl == null)
                {
                    txtAutodiscoverUrl.Text = null;
                }
                else
                {
                    txtAutodiscoverUrl.Text = dest.AutodiscoverUrl.OriginalString;
                }
                cmbExchangeVersion.SelectedItem = dest.ExchangeVersion;
                cmbExchangeFolder.SelectedItem = dest.ExchangeFolder;
                txtImpersonatedUserSMTPAddress.Text = dest.ImpersonatedUserSMTPAddress;
                if (dest.SearchFilterPartCollections!=null)
                {
                    // This BindingList wraps the destination's list rather than copying it, so
                    // edits in the filter control reach that list even before Save runs.
                    ucSearchFilterSettings1.FilterStructure = new BindingList<ISearchFilterPartCollection>(dest.SearchFilterPartCollections);
                }
                else
                {
                    // With no stored filters, the filter control still gets a non-null, empty
                    // structure to edit.
                    ucSearchFilterSettings1.FilterStructure = new BindingList<ISearchFilterPartCollection>();
                }

                // The handler runs UpdateUI only if this value differs from the current one.
                chkGetAttachments.Checked = dest.GetAttachments;
                chkGetOnlyAttachments.Checked = dest.GetOnlyAttachments;
                chkFilterAttachments.Checked = dest.FilterAttachments;
                txtAttachmentsFilter.Text = dest.AttachmentsFilterRegex;
            }
        }

        private void chkGetAttachments_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            // Only the enabled state changes; the sub-option values are kept, and Save stores them
            // even when the box is unchecked.
            bool enabled = chkGetAttachments.Checked;
            chkGetOnlyAttachments.Enabled = enabled;
            chkFilterAttachments.Enabled = enabled;
            txtAttachmentsFilter.Enabled = enabled;
            lblAttFilterRegex.Enabled = enabled;
        }
    }
}
