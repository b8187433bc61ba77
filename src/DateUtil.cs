using System;

namespace WatchSector
{
    public static class DateUtil
    {
        /// <summary>
        /// The weekday before the given date; Saturday and Sunday are skipped.
        /// </summary>
        public static DateTime PreviousBusinessDay(DateTime date)
        {
            do
            {
                date = date.AddDays(-1);
            }
            while (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday);
            return date;
        }
    }
}
