using System;
using System.Collections.Generic;
using System.Globalization;

namespace JallaVo.UI.TimeTableEditor
{
    /// <summary>
    /// Weekday names and order for the current culture.
    /// </summary>
    public static class DayOfWeekProvider
    {
        public static string GetLocalizedDay(DayOfWeek day)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(day);
        }

        /// <summary>
        /// All seven days, starting at the culture's first day of the week.
        /// </summary>
        public static IEnumerable<DayOfWeek> GetDaysOfWeek()
        {
            int first = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            for (int i = 0; i < 7; i++)
            {
                yield return (DayOfWeek)((first + i) % 7);
            }
        }
    }
}
