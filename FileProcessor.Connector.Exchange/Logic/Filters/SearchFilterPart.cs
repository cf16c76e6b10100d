/*
 * Holds one search condition made of four values: a negation flag, the property to search, the
 * kind of match and the operand text. It raises change notifications so bound views can follow
 * edits. Each setter stores and announces only a value that differs from the current one. Because
 * the derived title reads all four values, every setter also announces DisplayTitle.
 */
namespace FileProcessor.Connector.Exchange.Logic.Filters
{
    using System;
    using System.ComponentModel;
    using DorroTia.SharedContracts;

    /// <summary>
    /// Binary serialization writes the four backing fields; the event is excluded below.
    /// </summary>
    [Serializable]
    internal class SearchFilterPart : ISearchFilterPart, INotifyPropertyChanged
    {
        #region [ ISearchFilterPart ]
        private bool _Not;
        private ExchangeSearchFilterProperty _SearchFilterProperty;
        private ExchangeSearchFilterType _SearchFilterType;
        private string _Operand;

        /// <summary>
        /// Made of all four values, e.g. NOT Subject: ContainsSubstring "invoice".
        /// Enum.GetName gives null for an undefined value, which formats as empty text.
        /// </summary>
        public string DisplayTitle { get { return string.Format("{0}{1}: {2} \"{3}\"", Not ? "NOT " : "", Enum.GetName(typeof(ExchangeSearchFilterProperty), SearchFilterProperty), Enum.GetName(typeof(ExchangeSearchFilterType), SearchFilterType), Operand); } }
        public bool Not
        {
            get { return _Not; }
            set
            {
                // Assigning the value already held stores nothing and raises no event.
                if (_Not != value)
                {
                    _Not = value;
                    NotifyPropertyChanged("Not");
                    // DisplayTitle has no setter of its own, so its change must be announced from
                    // each value it reads.
                    NotifyPropertyChanged("DisplayTitle");
                }
            }
        }
        public ExchangeSearchFilterProperty SearchFilterProperty
        {
            get { return _SearchFilterProperty; }
            set
            {
                if (_SearchFilterProperty != value)
                {
                    _SearchFilterProperty = value;
                    NotifyPropertyChanged("SearchFilterProperty");
                    NotifyPropertyChanged("DisplayTitle");
                }
            }
        }
        public ExchangeSearchFilterType SearchFilterType
        {
            get { return _SearchFilterType; }
            set
            {
                if (_SearchFilterType != value)
                {
                    _SearchFilterType = value;
                    NotifyPropertyChanged("SearchFilterType");
                    NotifyPropertyChanged("DisplayTitle");
                }
            }
        }
        public string Operand
        {
            get { return _Operand; }
            set
            {
                // String inequality compares content, so an equal string with another reference
                // raises nothing, while null to empty text does raise.
                if (_Operand != value)
                {
                    _Operand = value;
                    NotifyPropertyChanged("Operand");
                    NotifyPropertyChanged("DisplayTitle");
                }
            }
        }

        /// <summary>
        /// Lists and debuggers that show the part without a template display the same title.
        /// </summary>
        public override string ToString() { return DisplayTitle; }
        #endregion [ ISearchFilterPart ]

        #region [ INotifyPropertyChanged ]
        /// <summary>
        /// Handlers are not written out with the part, so a deserialized part starts with no
        /// subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the event field is null, so nothing is raised.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName) { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); } }
        #endregion [ INotifyPropertyChanged ]
    }
}
