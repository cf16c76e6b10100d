using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DorroTia.SharedContracts;
using FileProcessor.Connector.Exchange.Logic.Filters;

namespace FileProcessor.Connector.Exchange.UI
{
    /// <summary>
    /// Edits the search filters of a mailbox location: a tree of the filter collections with their
    /// filter parts, and beside it the settings of the selected one.
    /// </summary>
    internal partial class ucSearchFilterSettings : UserControl
    {
        #region VARIABLES
        private BindingList<ISearchFilterPartCollection> _FilterStructure = new BindingList<ISearchFilterPartCollection>();
        #endregion

        #region CTOR
        public ucSearchFilterSettings()
        {
            InitializeComponent();
            ShowSelected();
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// The filter collections edited; adding and removing changes this list and the collections in it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<ISearchFilterPartCollection> FilterStructure
        {
            get { return _FilterStructure; }
            set
            {
                _FilterStructure = value;
                tvFilters.Nodes.Clear();
                if (value != null)
                {
                    foreach (ISearchFilterPartCollection col in value)
                    {
                        TreeNode node = AddNode(tvFilters.Nodes, col);
                        foreach (ISearchFilterPart part in col.SearchFilterParts)
                            AddNode(node.Nodes, part);
                    }
                }
                tvFilters.ExpandAll();
                ShowSelected();
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// The node shows the item's title and follows its changes.
        /// </summary>
        private TreeNode AddNode(TreeNodeCollection nodes, INotifyPropertyChanged item)
        {
            TreeNode node = nodes.Add(item.ToString());
            node.Tag = item;
            item.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "DisplayTitle")
                    node.Text = item.ToString();
                else if (e.PropertyName == "SearchFilterProperty")
                    OnSearchFilterPropertyChanged((ISearchFilterPart)item);
            };
            return node;
        }

        /// <summary>
        /// The filter types offered follow the property: a type it doesn't allow becomes the first one
        /// it does, and the part is shown again once the changing binding is done.
        /// </summary>
        private void OnSearchFilterPropertyChanged(ISearchFilterPart part)
        {
            List<ExchangeSearchFilterType> allowed = SearchFilterHelper.SearchFilterPartPropertyTypeMapper[part.SearchFilterProperty];
            if (!allowed.Contains(part.SearchFilterType))
                part.SearchFilterType = allowed[0];
            // A control closed already still gets the events of the parts it showed.
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new Action(ShowSelected));
        }

        private void ShowSelected()
        {
            object item = tvFilters.SelectedNode == null ? null : tvFilters.SelectedNode.Tag;
            ucPartCollectionSettings.Visible = item is ISearchFilterPartCollection;
            ucPartSettings.Visible = item is ISearchFilterPart;
            if (item is ISearchFilterPartCollection)
                ucPartCollectionSettings.ShowSettings((ISearchFilterPartCollection)item);
            if (item is ISearchFilterPart)
                ucPartSettings.ShowSettings((ISearchFilterPart)item);
            btnAddPart.Enabled = btnRemove.Enabled = item != null;
        }

        private void tvFilters_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowSelected();
        }

        private void btnAddCollection_Click(object sender, EventArgs e)
        {
            var col = new SearchFilterPartCollection { LogicalOperator = ExchangeSearchFilterLogicalOperator.And };
            _FilterStructure.Add(col);
            tvFilters.SelectedNode = AddNode(tvFilters.Nodes, col);
        }

        /// <summary>
        /// Adds a "subject contains" part to the selected collection, or to the collection of the selected part.
        /// </summary>
        private void btnAddPart_Click(object sender, EventArgs e)
        {
            TreeNode colNode = tvFilters.SelectedNode.Parent ?? tvFilters.SelectedNode;
            var part = new SearchFilterPart { SearchFilterProperty = ExchangeSearchFilterProperty.Subject, SearchFilterType = ExchangeSearchFilterType.ContainsSubstring };
            ((ISearchFilterPartCollection)colNode.Tag).SearchFilterParts.Add(part);
            tvFilters.SelectedNode = AddNode(colNode.Nodes, part);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            TreeNode node = tvFilters.SelectedNode;
            if (node.Parent == null)
                _FilterStructure.Remove((ISearchFilterPartCollection)node.Tag);
            else
                ((ISearchFilterPartCollection)node.Parent.Tag).SearchFilterParts.Remove((ISearchFilterPart)node.Tag);
            node.Remove();
            ShowSelected();
        }
        #endregion
    }
}
