/*
 * Compares files by the part of their name that SortRegex picks out. InnerCompare takes that part
 * from each name through GetSortPart, compares the two as numbers when both parse as long, and
 * otherwise as culture-aware text ignoring case.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using DorroTia;

namespace JallaVo.Logic
{
    /// <summary>
    /// Sorts files on the part of their name that SortRegex matches (ignoring case); matches that
    /// are both whole numbers are compared as numbers. A name without a match sorts as empty.
    /// </summary>
    [Serializable]
    public class RegexNameFileSorter : BasicFileSorter
    {
        #region Constructors
        public RegexNameFileSorter()
        {
        }

        public RegexNameFileSorter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion

        public string SortRegex { get; set; }

        #region Implementation of abstract members
        public override BasicFileSortingType SortingType => BasicFileSortingType.RegexName;

        protected override int InnerCompare(IBasicFileInfo x, IBasicFileInfo y)
        {
            string mx = GetSortPart(x.FileID.Name), my = GetSortPart(y.FileID.Name);
            long nx, ny;
            // Numeric parsing makes "7" sort before "12", where text would put "12" first; "007"
            // and "7" compare equal.
            if (long.TryParse(mx, out nx) && long.TryParse(my, out ny))
            {
                return nx.CompareTo(ny);
            }
            return string.Compare(mx, my, StringComparison.CurrentCultureIgnoreCase);
        }
        #endregion

        private string GetSortPart(string name)
        {
            // A null or empty SortRegex compares whole names.
            return string.IsNullOrEmpty(SortRegex) ? name : Regex.Match(name, SortRegex, RegexOptions.IgnoreCase).Value;
        }

        public override bool Equals(object obj)
        {
            RegexNameFileSorter other = obj as RegexNameFileSorter;
            return base.Equals(obj) && (other == null || other.SortRegex == SortRegex);
        }

        public override int GetHashCode()
        {
            // SortRegex is left out of the hash, so sorters that differ only in it share a hash.
            return base.GetHashCode();
        }
    }
}
