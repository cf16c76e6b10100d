using System;
using System.Windows.Forms;

using DorroTia.SharedContracts;

namespace FileProcessor.Connector.Exchange.UI
{
    /// <summary>
    /// Represents a user control that is used to allow the administrator to customize the ucSearchFilterPartCollection
    /// </summary>
    internal partial class ucSearchFilterPartCollectionSettings : UserControl
    {
        #region VARIABLES
        private ISearchFilterPartCollection _ColToShow;
        #endregion

        #region CTOR
        /// <summary>
        /// Creates a new instance of the ucSearchFilterPartCollectionSettings class
        /// </summary>
        public ucSearchFilterPartCollectionSettings()
        {
            InitializeComponent();
            this.cmbLogicalOperator.SelectedIndexChanged += ucSearchFilterPartSettings.WriteBoundSelection;

            Init();
        }
        #endregion

        #region METHODS
        private void Init()
        {
            // The enum values must be the data source before SelectedItem is bound, or the bound
            // value has no item to select.
            this.cmbLogicalOperator.DataSource = Enum.GetValues(typeof(ExchangeSearchFilterLogicalOperator));
            // This is the default shown until a collection is bound. Binding then replaces it with
            // the collection's value.
            this.cmbLogicalOperator.SelectedItem = ExchangeSearchFilterLogicalOperator.And;
        }
        /// <summary>
        /// Shows the values of the provided collection
        /// </summary>
        /// <param name="colToShow">The collection to show and allow editing the values of it</param>
        public void ShowSettings(ISearchFilterPartCollection colToShow)
        {
            // Clearing first lets this be called again for another collection. WinForms rejects a
            // second binding on the same control property.
            if (this.cmbLogicalOperator.DataBindings != null)
                this.cmbLogicalOperator.DataBindings.Clear();

            _ColToShow = colToShow;

            //Bindings
            this.cmbLogicalOperator.DataBindings.Add("SelectedItem", _ColToShow, "LogicalOperator", false, DataSourceUpdateMode.OnPropertyChanged);
        }
        #endregion
    }
}
