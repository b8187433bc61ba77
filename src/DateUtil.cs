using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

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

        /// <summary>
        /// The latest day before the given date in a daily-series reply. The series holds only the
        /// days the market traded, so market holidays and days with no data yet are skipped too.
        /// </summary>
        public static DateTime PreviousBusinessDay(DateTime date, string dailyPrices) =>
            JObject.Parse(dailyPrices)["Time Series (Daily)"].Children<JProperty>()
                .Select(day => DateTime.ParseExact(day.Name, "yyyy-MM-dd", CultureInfo.InvariantCulture))
                .Where(day => day < date)
                .Max();
    }
}
