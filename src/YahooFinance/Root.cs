using System.Collections.Generic;

namespace WatchSector.YahooFinance
{
    /// <summary>
    /// The quote service's chart reply, as far as the pages read it: chart.result[0].meta.regularMarketPrice.
    /// </summary>
    public class Root
    {
        public Chart chart { get; set; }
    }

    public class Chart
    {
        public List<Result> result { get; set; }
    }

    public class Result
    {
        public Meta meta { get; set; }
    }

    public class Meta
    {
        public double regularMarketPrice { get; set; }
    }
}
