/*
 * A dialog that edits a FileSorterInfo in place. Setting Sorter copies its enabled flag, sorting
 * type, sort order and regex into the controls through ShowSorter. OK validates the controls, then
 * SaveSorter writes their values back into the same object. The enable checkbox and the regex
 * radio button switch their panels on and off, and each validator checks Enabled, so those
 * switches decide which checks apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MileNex;
using JallaVo.Logic;
using SortOrder = JallaVo.Logic.SortOrder;

namespace JallaVo.UI.FilesGroups
{
	public partial class frmFileSorting : frmBase
	{
		#region CTOR
		public frmFileSorting()
			: this(null)
		{
		}

		public frmFileSorting(FileSorterInfo sorter)
			: base()			
		{
			InitializeComponent();

			if (!this.IsRealDesignerMode())
			{
				// The combo must be filled before Sorter is set, because ShowSorter selects an
				// order item from it.
				FillCmbs();
				Sorter = sorter;
			}
		}
		#endregion
		#region Properties
		private FileSorterInfo _Sorter;

		public FileSorterInfo Sorter
		{
			get { return _Sorter; }
			set
			{
				// Assigning the same instance again does not refresh the controls. At
				// construction, a null sorter equals the null field, so ShowSorter is not called
				// and the controls keep their designer defaults.
				if(Object.Equals(value, _Sorter))
				{
					return;
				}

				_Sorter = value;
				ShowSorter();
			}
		}
		
		private SortOrder SelectedSortOrder
		{
			get
			{
				ListItem item = cmbSorting.SelectedItem as ListItem;

				if (item == null || item.Value == null)
				{
					return SortOrder.None;
				}

				return (SortOrder)item.Value;
			}
			set
			{
				cmbSorting.SelectedItem = new ListItem(null, value);
			}
		}

		private BasicFileSortingType SelectedSortingType
		{
			get
			{
				// At most one of these radio buttons is checked, since they share one group box;
				// None means none is checked.
				if (rdbtnSortModifyDate.Checked)
					return BasicFileSortingType.ModifyDate;
				else if (rdbtnSortName.Checked)
					return BasicFileSortingType.Name;
				else if (rdbtnSortRegexName.Checked)
					return BasicFileSortingType.RegexName;
				else if (rdbtnSortSize.Checked)
					return BasicFileSortingType.Size;

				return BasicFileSortingType.None;
			}
			set
			{
				switch (value)
				{
					case BasicFileSortingType.ModifyDate:
						rdbtnSortModifyDate.Checked = true;
						break;
					case BasicFileSortingType.Name:
						rdbtnSortName.Checked = true;
						break;
					case BasicFileSortingType.RegexName:
						rdbtnSortRegexName.Checked = true;
						break;
					case BasicFileSortingType.Size:
						rdbtnSortSize.Checked = true;
						break;
					default:
						// Clearing every button makes the getter return None.
						rdbtnSortSize.Checked = rdbtnSortRegexName.Checked = rdbtnSortName.Checked = rdbtnSortModifyDate.Checked = false;
						break;
				}
			}
		}
		#endregion
		#region Common
		private void FillCmbs()
		{
			cmbSorting.Items.Clear();
			cmbSorting.Items.Add(new ListItem("Ascending", SortOrder.Ascending));
			cmbSorting.Items.Add(new ListItem("Descending", SortOrder.Descending));
		}
		#endregion
		#region Show
		private void ShowSorter()
		{
			if (Sorter == null)
			{
				this.chkEnableSorting.Checked = false;
				return;
			}

			this.chkEnableSorting.Checked = Sorter.Enabled;

			this.SelectedSortingType = Sorter.SortingType;

			this.SelectedSortOrder = Sorter.FileSorter.SortOrder;

			if (Sorter.SortingType == BasicFileSortingType.RegexName)
			{
				// This cast assumes FileSorter is a RegexNameFileSorter whenever SortingType is
				// RegexName; any other sorter type throws.
				this.txtSortRegexName.Text = ((RegexNameFileSorter)(Sorter.FileSorter)).SortRegex;
			}
			else
			{
				this.txtSortRegexName.Text = string.Empty;
			}
		}
		#endregion
		#region Save
		private bool IsValid()
		{
			// Validate(false) runs validation for the focused control, and ValidateChildren covers
			// the visible controls.
			return this.Validate(false) && this.ValidateChildren(ValidationConstraints.Visible);
		}
		private void SaveSorter()
		{
			// Values are written into the existing Sorter object, so the caller sees the changes
			// through its own reference.
			Sorter.Enabled = chkEnableSorting.Checked;

			Sorter.SortingType = this.SelectedSortingType;

			Sorter.FileSorter.SortOrder = this.SelectedSortOrder;

			if (Sorter.SortingType == BasicFileSortingType.RegexName)
			{
				((RegexNameFileSorter)(Sorter.FileSorter)).SortRegex = this.txtSortRegexName.Text;
			}
		}
		#endregion
		#region Events
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Nothing has been saved at this point, so cancelling leaves Sorter exactly as it was
			// passed in.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!IsValid())
			{
				return;
			}
			
			SaveSorter();

			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void chkEnableSorting_CheckedChanged(object sender, EventArgs e)
		{
			// Turning the panel off makes its child controls report Enabled as false, so their
			// validators skip the empty checks.
			this.pnlSorting.Enabled = chkEnableSorting.Checked;
		}

		private void rdbtnSortRegexName_CheckedChanged(object sender, EventArgs e)
		{
			this.pnlSortRegexName.Enabled = rdbtnSortRegexName.Checked;
		}

		private void cmbSorting_Validating(object sender, CancelEventArgs e)
		{
			// The old error is cleared first, so a corrected selection removes the marker.
			errProv.SetError(this.cmbSorting, string.Empty);

			if (cmbSorting.Enabled && cmbSorting.SelectedItem == null)
			{
				e.Cancel = true;

				errProv.SetError(this.cmbSorting, "!");
			}
		}

		private void btnEditSortNameRegex_Click(object sender, EventArgs e)
		{
			// The tester starts with the current pattern and IgnoreCase, and only OK copies its
			// result back into the text box.
			using (RegexTesterFrm f = new RegexTesterFrm(this.txtSortRegexName.Text, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
			{
				if (f.ShowDialog() == DialogResult.OK)
				{
					this.txtSortRegexName.Text = f.RegexString;
				}
			}
		}

		private void txtSortRegexName_Validating(object sender, CancelEventArgs e)
		{
			// The error marker is placed on the edit button, not on the text box.
			errProv.SetError(this.btnEditSortNameRegex , string.Empty);

			if (this.txtSortRegexName.Enabled && string.IsNullOrEmpty(this.txtSortRegexName.Text))
			{
				e.Cancel = true;

				errProv.SetError(this.btnEditSortNameRegex, "!");
			}
		}

		private void txtSortRegexName_Validated(object sender, EventArgs e)
		{

		}

		private void cmbSorting_Validated(object sender, EventArgs e)
		{

		}
		#endregion
	}

}
