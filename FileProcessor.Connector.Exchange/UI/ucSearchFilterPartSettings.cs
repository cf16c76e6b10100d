using System;
using System.Windows.Forms;

using DorroTia.SharedContracts;
using FileProcessor.Connector.Exchange.Logic.Filters;
using MileNex;

namespace FileProcessor.Connector.Exchange.UI
{
    /// <summary>
    /// Represents a user control that is used to allow the administrator to customize the ucSearchFilterPart
    /// </summary>
    internal partial class ucSearchFilterPartSettings : UserControl
    {
        #region VARIABLES
        private ISearchFilterPart _PartToShow;
        #endregion

        #region CTOR
        /// <summary>
        /// Creates a new instance of the ucSearchFilterPartSettings class
        /// </summary>
        public ucSearchFilterPartSettings()
        {
            // The preview label exists only after InitializeComponent, so the update must follow
            // it.
            InitializeComponent();
            this.cmbFilterProperty.SelectedIndexChanged += WriteBoundSelection;
            this.cmbFilterType.SelectedIndexChanged += WriteBoundSelection;
            this.txtFilterText.TextChanged += WriteBoundSelection;
            this.chkNotInverse.CheckedChanged += WriteBoundSelection;

            //Update the helper text
            if(!this.IsRealDesignerMode())
                this.UpdateInverseLabel();
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Shows the values of the provided search filter
        /// </summary>
        /// <param name="partToShow">The search filter part to show and allow editing the values of it</param>
        public void ShowSettings(ISearchFilterPart partToShow)
        {
            // Each control's old binding is removed before rebinding, because adding a second
            // binding to one property throws. This lets one control show different parts in turn.
            if (this.cmbFilterProperty.DataBindings != null)
                this.cmbFilterProperty.DataBindings.Clear();

            if (this.cmbFilterType.DataBindings != null)
                this.cmbFilterType.DataBindings.Clear();

            if (this.txtFilterText.DataBindings != null)
                this.txtFilterText.DataBindings.Clear();

            if (this.chkNotInverse.DataBindings != null)
                this.chkNotInverse.DataBindings.Clear();

            _PartToShow = partToShow;

            // Clearing DataSource empties the lists; Items.Clear throws once a DataSource is set.
            this.cmbFilterType.DataSource = null;
            this.cmbFilterProperty.DataSource = null;

            //Set the sources
            this.cmbFilterProperty.DataSource = Enum.GetValues(typeof(ExchangeSearchFilterProperty));

            //Check for the specific type of that property
            if (_PartToShow != null && SearchFilterHelper.SearchFilterPartPropertyTypeMapper.ContainsKey(_PartToShow.SearchFilterProperty))
            {
                // The filter types offered depend on the property, and are looked up only here. If
                // the part is null or its property is unmapped, the list stays empty.
                this.cmbFilterType.DataSource = SearchFilterHelper.SearchFilterPartPropertyTypeMapper[_PartToShow.SearchFilterProperty];
            }

            //Bindings
            this.cmbFilterProperty.DataBindings.Add("SelectedItem", _PartToShow, "SearchFilterProperty", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cmbFilterType.DataBindings.Add("SelectedItem", _PartToShow, "SearchFilterType", false, DataSourceUpdateMode.OnPropertyChanged);
            // Every keystroke or click is written straight into the part, with no cancel step, by
            // WriteBoundSelection: under Mono a cleared binding still writes its own changes.
            this.txtFilterText.DataBindings.Add("Text", _PartToShow, "Operand", false, DataSourceUpdateMode.Never);
            this.chkNotInverse.DataBindings.Add("Checked", _PartToShow, "Not", false, DataSourceUpdateMode.Never);
        }
        /// <summary>
        /// SelectedItem has no change event for its binding to follow, and Mono doesn't write it
        /// back on validation either, so each new selection (or text, or check) is written to the
        /// bound item at once.
        /// </summary>
        internal static void WriteBoundSelection(object sender, EventArgs e)
        {
            foreach (Binding binding in ((Control)sender).DataBindings)
                binding.WriteValue();
        }
        private void chkNotInverse_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateInverseLabel();
        }
        private void cmbFilterType_SelectedValueChanged(object sender, EventArgs e)
        {
            this.UpdateInverseLabel();
        }
        private void UpdateInverseLabel()
        {
            // Shows the current type's enum name, or "Filter" with no part. The text reads only
            // the type, never the checkbox state.
            this.lblInverseInfo.Text = String.Format("= NOT( {0} )", _PartToShow != null ? Enum.GetName(typeof(ExchangeSearchFilterType), _PartToShow.SearchFilterType) : "Filter");
        }
        #endregion
    }
}
