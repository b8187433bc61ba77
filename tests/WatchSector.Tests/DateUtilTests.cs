/*
 * Checks DateUtil.PreviousBusinessDay on fixed dates: from a midweek day it steps back one day,
 * and from Monday or Sunday it lands on the Friday before.
 */
using System;
using Xunit;

namespace WatchSector.Tests
{
    public class DateUtilTests
    {
        [Theory]
        [InlineData("2026-12-16", "2026-12-15")] // Wednesday: Tuesday
        [InlineData("2026-12-14", "2026-12-11")] // Monday: the Friday before
        [InlineData("2026-12-13", "2026-12-11")] // Sunday: Friday
        public void PreviousBusinessDaySkipsTheWeekend(string day, string previous)
        {
            Assert.Equal(DateTime.Parse(previous), DateUtil.PreviousBusinessDay(DateTime.Parse(day)));
        }
    }
}
