using System;
using System.Collections.Generic;
using MileNex.Properties;

namespace MileNex
{
    public static class DateStrings
    {
        /// <summary>
        /// Whole days only, counted as years of 365 days, months of 30 and weeks of 7: 45 days gives
        /// "1 month, 2 weeks and 1 day". Less than a day gives "0 days".
        /// </summary>
        public static string FormatTimeSpan(TimeSpan timeSpan)
        {
            int days = Math.Max(0, timeSpan.Days);
            var parts = new List<string>();
            AddPart(parts, days / 365, Resources.Date_Year, Resources.Date_Years);
            days %= 365;
            AddPart(parts, days / 30, Resources.Date_Month, Resources.Date_Months);
            days %= 30;
            AddPart(parts, days / 7, Resources.Date_Week, Resources.Date_Weeks);
            AddPart(parts, days % 7, Resources.Date_Day, Resources.Date_Days);

            if (parts.Count == 0)
                return string.Format("0 {0}", Resources.Date_Days);
            if (parts.Count == 1)
                return parts[0];
            return string.Join(", ", parts.GetRange(0, parts.Count - 1)) + " " + Resources.And + " " + parts[parts.Count - 1];
        }

        private static void AddPart(List<string> parts, int count, string single, string plural)
        {
            if (count > 0)
                parts.Add(string.Format("{0} {1}", count, count == 1 ? single : plural));
        }
    }
}
