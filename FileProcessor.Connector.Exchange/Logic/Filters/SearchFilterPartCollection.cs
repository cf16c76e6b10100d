/*
 * Groups search filter parts under one logical operator and raises change notifications the same
 * way as SearchFilterPart. The title is only the operator's enum name. The parts list is created
 * on first read, so reads never return null, even after a null assignment. Only replacing the
 * whole list is announced; adding or removing items raises no event from this class.
 */
namespace FileProcessor.Connector.Exchange.Logic.Filters
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using DorroTia.SharedContracts;

    [Serializable]
    internal class SearchFilterPartCollection : ISearchFilterPartCollection, INotifyPropertyChanged
    {
        #region [ ISearchFilterPartCollection ]
        private ExchangeSearchFilterLogicalOperator _LogicalOperator;
        private List<ISearchFilterPart> _SearchFilterParts;

        /// <summary>
        /// An operator value outside the enum gives a null title.
        /// </summary>
        public string DisplayTitle { get { return Enum.GetName(typeof(ExchangeSearchFilterLogicalOperator), LogicalOperator); } }
        public ExchangeSearchFilterLogicalOperator LogicalOperator
        {
            get { return _LogicalOperator; }
            set
            {
                if (_LogicalOperator != value)
                {
                    _LogicalOperator = value;
                    NotifyPropertyChanged("LogicalOperator");
                    NotifyPropertyChanged("DisplayTitle");
                }
            }
        }
        public List<ISearchFilterPart> SearchFilterParts
        {
            get
            {
                // This lazy creation raises no notification, though the list reference changes
                // from null.
                if (_SearchFilterParts == null) { _SearchFilterParts = new List<ISearchFilterPart>(); }
                return _SearchFilterParts;
            }
            set
            {
                // Reference comparison: assigning the same list instance raises nothing, while a
                // different list with equal items still notifies. DisplayTitle does not depend on
                // the list, so it is not announced here.
                if (_SearchFilterParts != value)
                {
                    _SearchFilterParts = value;
                    NotifyPropertyChanged("SearchFilterParts");
                }
            }
        }

        public override string ToString() { return DisplayTitle; }
        #endregion [ ISearchFilterPartCollection ]

        #region [ INotifyPropertyChanged ]
        /// <summary>
        /// The subscriber list is skipped by serialization, so a deserialized collection starts
        /// with none.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName) { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); } }
        #endregion [ INotifyPropertyChanged ]
    }
}
