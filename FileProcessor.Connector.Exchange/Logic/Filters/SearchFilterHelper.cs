namespace FileProcessor.Connector.Exchange.Logic.Filters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DorroTia.SharedContracts;
    using EWS = Microsoft.Exchange.WebServices.Data;

    /// <summary>
    /// Which filter types each property allows, and the EWS search filter a filter structure makes.
    /// </summary>
    internal static class SearchFilterHelper
    {
        /// <summary>
        /// All properties are text, so the greater/less comparisons and ExcludesBitmask (numbers,
        /// dates) don't apply, and a part negates through its Not flag, not through the Not type.
        /// </summary>
        public static readonly Dictionary<ExchangeSearchFilterProperty, List<ExchangeSearchFilterType>> SearchFilterPartPropertyTypeMapper = CreateMapper();

        private static readonly Dictionary<ExchangeSearchFilterProperty, EWS.PropertyDefinition> Properties = new Dictionary<ExchangeSearchFilterProperty, EWS.PropertyDefinition>
        {
            { ExchangeSearchFilterProperty.From, EWS.EmailMessageSchema.From },
            { ExchangeSearchFilterProperty.To, EWS.ItemSchema.DisplayTo },
            { ExchangeSearchFilterProperty.Cc, EWS.ItemSchema.DisplayCc },
            { ExchangeSearchFilterProperty.Bcc, EWS.EmailMessageSchema.BccRecipients },
            { ExchangeSearchFilterProperty.Subject, EWS.ItemSchema.Subject },
            { ExchangeSearchFilterProperty.Body, EWS.ItemSchema.Body },
        };

        private static Dictionary<ExchangeSearchFilterProperty, List<ExchangeSearchFilterType>> CreateMapper()
        {
            var mapper = new Dictionary<ExchangeSearchFilterProperty, List<ExchangeSearchFilterType>>();
            foreach (ExchangeSearchFilterProperty property in Enum.GetValues(typeof(ExchangeSearchFilterProperty)))
            {
                mapper[property] = property == ExchangeSearchFilterProperty.Body
                    // a mail body is only searched through, never compared whole
                    ? new List<ExchangeSearchFilterType> { ExchangeSearchFilterType.ContainsSubstring, ExchangeSearchFilterType.Exists }
                    : new List<ExchangeSearchFilterType> { ExchangeSearchFilterType.ContainsSubstring, ExchangeSearchFilterType.IsEqualTo, ExchangeSearchFilterType.IsNotEqualTo, ExchangeSearchFilterType.Exists };
            }
            return mapper;
        }

        /// <summary>
        /// A mail must match every collection; each joins its parts with its own operator.
        /// Collections without parts are left out; null (no filter) when none is left.
        /// </summary>
        public static EWS.SearchFilter CreateSearchFilter(IEnumerable<ISearchFilterPartCollection> collections)
        {
            List<EWS.SearchFilter> filters = (collections ?? Enumerable.Empty<ISearchFilterPartCollection>())
                .Where(c => c.SearchFilterParts.Count > 0)
                .Select(c => (EWS.SearchFilter)new EWS.SearchFilter.SearchFilterCollection(
                    c.LogicalOperator == ExchangeSearchFilterLogicalOperator.Or ? EWS.LogicalOperator.Or : EWS.LogicalOperator.And,
                    c.SearchFilterParts.Select(CreateSearchFilter)))
                .ToList();
            return filters.Count == 0 ? null : new EWS.SearchFilter.SearchFilterCollection(EWS.LogicalOperator.And, filters);
        }

        private static EWS.SearchFilter CreateSearchFilter(ISearchFilterPart part)
        {
            EWS.PropertyDefinition property = Properties[part.SearchFilterProperty];
            EWS.SearchFilter filter;
            switch (part.SearchFilterType)
            {
                case ExchangeSearchFilterType.ContainsSubstring: filter = new EWS.SearchFilter.ContainsSubstring(property, part.Operand); break;
                case ExchangeSearchFilterType.IsEqualTo: filter = new EWS.SearchFilter.IsEqualTo(property, part.Operand); break;
                case ExchangeSearchFilterType.IsNotEqualTo: filter = new EWS.SearchFilter.IsNotEqualTo(property, part.Operand); break;
                case ExchangeSearchFilterType.Exists: filter = new EWS.SearchFilter.Exists(property); break;
                default: throw new NotSupportedException(string.Format("The filter {0} is not supported.", part.DisplayTitle));
            }
            return part.Not ? new EWS.SearchFilter.Not(filter) : filter;
        }
    }
}
