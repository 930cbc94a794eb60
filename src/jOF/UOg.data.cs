using System;
using System.Globalization;
using static ElvoRio.BFPublicEnums;

namespace jOF
{
    public abstract partial class UOg
    {
        /// <summary>
        /// When set, a date of today or yesterday is written as the word "Today" or "Yesterday"
        /// instead of the date; a report that needs the plain date turns it off first.
        /// </summary>
        public static bool eOf = true;

        /// <summary>
        /// The date as text for logs and reports. MonthDayYearWords writes the month as a word
        /// ("March 5, 2024", as the culture names the month; the current culture when culture is
        /// null); Day gives the whole date; includeTime adds the culture's short time; includeYear
        /// false leaves the year out. DayOfWeekOptionEnum.None names no day of the week.
        /// </summary>
        public static string QO4(DateTime value, IFormatProvider? culture, DateFormattingFormatEnum format, DateFormattingModeEnum mode, DayOfWeekOptionEnum dayOfWeek, bool includeTime, bool includeYear)
        {
            IFormatProvider provider = culture ?? CultureInfo.CurrentCulture;
            string date;
            if (eOf && value.Date == DateTime.Today)
            {
                date = "Today";
            }
            else if (eOf && value.Date == DateTime.Today.AddDays(-1))
            {
                date = "Yesterday";
            }
            else
            {
                date = value.ToString(includeYear ? "MMMM d, yyyy" : "MMMM d", provider);
            }

            if (includeTime)
            {
                date += " " + value.ToString("t", provider);
            }
            return date;
        }
    }
}
