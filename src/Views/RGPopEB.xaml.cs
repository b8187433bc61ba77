/*
 * Builds a popup that shows a fund's current price and its last five daily closes, then charts
 * those closes. The constructor reads the symbol from the static stockSectorSymbol, which callers
 * must set before creating the page. It then downloads two JSON documents synchronously: an
 * intraday chart quote from Yahoo Finance and a daily time series from Alpha Vantage. It walks
 * back five dates through DateUtil.PreviousBusinessDay, looks each one up in the daily series, and
 * stores the prices and dates in static string properties. OnAppearing later parses those trimmed
 * strings into a Microcharts line chart, and the button closes the popup.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microcharts;
using Microcharts.Forms;
using SkiaSharp;
using Entry = Microcharts.ChartEntry;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;

namespace WatchSector.Views
{
	public partial class RGPopEB : PopupPage
	{
        /// <summary>
        /// Copied once from the static stockSectorSymbol in the constructor, so changing that
        /// property later does not affect a popup that is already built.
        /// </summary>
        string stockSymbol;
        /// <summary>
        /// One WebClient serves both downloads; DownloadString blocks the constructor until each
        /// response arrives and throws a WebException if a request fails, so construction fails on
        /// a network error.
        /// </summary>
        WebClient yahoo = new WebClient();
        string quoteUrl;
        string dailyPricesUrl;
        MyChartPage e1 = new MyChartPage();
 
        /// <summary>
        /// Static, so one value is shared by every instance and must be assigned before the
        /// constructor runs, because the symbol goes straight into both request URLs.
        /// </summary>
        public static string stockSectorSymbol  { get; set; }
        /// <summary>
        /// These static strings carry results from the constructor to OnAppearing; the OneDay to
        /// FiveDay pairs run from the newest close back to the oldest, and the prices end up as
        /// whole-dollar text after truncation below.
        /// </summary>
        public static string stockPriceCurrent    { get; set; }
        public static string stockPriceOneDay { get; set; }
        public static string stockPriceOneDayDate { get; set; }
        public static string stockPriceTwoDay { get; set; }
        public static string stockPriceTwoDayDate { get; set; }
        public static string stockPriceThreeDay { get; set; }
        public static string stockPriceThreeDayDate { get; set; }
        public static string stockPriceFourDay { get; set; }
        public static string stockPriceFourDayDate { get; set; }
        public static string stockPriceFiveDay { get; set; }
        public static string stockPriceFiveDayDate { get; set; }

        public RGPopEB()
		{
			InitializeComponent();

            stockSymbol = stockSectorSymbol;
            lblCurrentSPName.Text = "SPDR Fund (" + stockSymbol + ") Current Price: ";
            // interval=5m asks for five-minute bars, but only meta.regularMarketPrice from the
            // first result is read from this response.
            quoteUrl = "https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m";
            // Without an outputsize parameter the service returns its compact daily series, so
            // every date looked up below must fall within it.
            dailyPricesUrl = "https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHAVANTAGE_API_KEY";

            // Both downloads finish before any parsing, so if either fails, only the header label
            // set above has been filled.
            var quote = yahoo.DownloadString(quoteUrl);
            var dailyPrices = yahoo.DownloadString(dailyPricesUrl);

            var priceToday = DateTime.Today;
            // Each date is chained from the previous result, with the raw daily JSON passed along,
            // so the five lookups below use exactly the dates these calls return.
            var priceYesterday = DateUtil.PreviousBusinessDay(priceToday, dailyPrices);
            var priceYesMinusOne = DateUtil.PreviousBusinessDay(priceYesterday, dailyPrices);
            var priceYesMinusTwo = DateUtil.PreviousBusinessDay(priceYesMinusOne, dailyPrices);
            var priceYesMinusThree = DateUtil.PreviousBusinessDay(priceYesMinusTwo, dailyPrices);
            var priceYesMinusFour = DateUtil.PreviousBusinessDay(priceYesMinusThree, dailyPrices);


            var yesYear = priceYesterday.Year.ToString();
            var yesMonth = priceYesterday.Month.ToString();
            // Pads a one-digit month with a leading zero so the key matches the series' yyyy-MM-dd
            // keys; for example March 5, 2021 becomes 2021-03-05.
            if (yesMonth == "1" || yesMonth == "2" || yesMonth == "3" || yesMonth == "4" || yesMonth == "5" || yesMonth == "6" ||
                yesMonth == "7" || yesMonth == "8" || yesMonth == "9")
            { yesMonth = "0" + yesMonth; }
            var yesDay = priceYesterday.Day.ToString();
            // Same zero padding for the day, so day 5 becomes 05 and the key keeps its fixed
            // width.
            if (yesDay == "1" || yesDay == "2" || yesDay == "3" || yesDay == "4" || yesDay == "5" || yesDay == "6" ||
                yesDay == "7" || yesDay == "8" || yesDay == "9")
            { yesDay = "0" + yesDay; }
            var yesFinal = yesYear + "-" + yesMonth + "-" + yesDay;
            var dailyPricesObject = JObject.Parse(dailyPrices);
            // Indexing a JObject by a missing key yields null, so a date that is not a key in the
            // series makes the Properties call below throw a NullReferenceException.
            var objDailyPricesInfo = (JObject)dailyPricesObject["Time Series (Daily)"][yesFinal];

            yesFinal = yesMonth + "/" + yesDay + "/" + yesYear; //For calling the arrange later
            var propDailyPricesInfo = objDailyPricesInfo.Properties();
            // The values keep the field order of the JSON object, which is why index 3 later picks
            // the fourth field, the "4. close" entry in Alpha Vantage's daily layout.
            var valuesDailyPricesInfo = propDailyPricesInfo.Select(p => p.Value).ToList();
            ///////////////////

            var root = JsonConvert.DeserializeObject<WatchSector.YahooFinance.Root>(quote);
            // The current price is stored through its default ToString, so it keeps its decimals,
            // unlike the daily closes.
            var stockPriceNum = root.chart.result[0].meta.regularMarketPrice;
            stockPriceCurrent = stockPriceNum.ToString();

            var yesMinusOneYear = priceYesMinusOne.Year.ToString();
            var yesMinusOneMonth = priceYesMinusOne.Month.ToString();
            if (yesMinusOneMonth == "1" || yesMinusOneMonth == "2" || yesMinusOneMonth == "3" || yesMinusOneMonth == "4" || yesMinusOneMonth == "5" || yesMinusOneMonth == "6" ||
                yesMinusOneMonth == "7" || yesMinusOneMonth == "8" || yesMinusOneMonth == "9")
            { yesMinusOneMonth = "0" + yesMinusOneMonth; }
            var yesMinusOneDay = priceYesMinusOne.Day.ToString();
            if (yesMinusOneDay == "1" || yesMinusOneDay == "2" || yesMinusOneDay == "3" || yesMinusOneDay == "4" || yesMinusOneDay == "5" || yesMinusOneDay == "6" ||
                yesMinusOneDay == "7" || yesMinusOneDay == "8" || yesMinusOneDay == "9")
            { yesMinusOneDay = "0" + yesMinusOneDay; }
            var yesMinusOneFinal = yesMinusOneYear + "-" + yesMinusOneMonth + "-" + yesMinusOneDay;
            var dailyPricesObjectMinusOne = JObject.Parse(dailyPrices);
            var objDailyPricesInfoMinusOne = (JObject)dailyPricesObjectMinusOne["Time Series (Daily)"][yesMinusOneFinal];

            yesMinusOneFinal = yesMinusOneMonth + "/" + yesMinusOneDay + "/" + yesMinusOneYear; //For calling the arrange later
            var propDailyPricesInfoMinusOne = objDailyPricesInfoMinusOne.Properties();
            var valuesDailyPricesInfoMinusOne = propDailyPricesInfoMinusOne.Select(p => p.Value).ToList();

            // OneDay is the close for the first returned date and TwoDay the one before it; the
            // stored dates are in MM/dd/yyyy form, for example 03/05/2021.
            stockPriceOneDay = valuesDailyPricesInfo[3].ToString();
            stockPriceOneDayDate = yesFinal;
            stockPriceTwoDay = valuesDailyPricesInfoMinusOne[3].ToString();
            stockPriceTwoDayDate = yesMinusOneFinal;

            ///////Two minus

            var yesMinusTwoYear = priceYesMinusTwo.Year.ToString();
            var yesMinusTwoMonth = priceYesMinusTwo.Month.ToString();
            if (yesMinusTwoMonth == "1" || yesMinusTwoMonth == "2" || yesMinusTwoMonth == "3" || yesMinusTwoMonth == "4" || yesMinusTwoMonth == "5" || yesMinusTwoMonth == "6" ||
                yesMinusTwoMonth == "7" || yesMinusTwoMonth == "8" || yesMinusTwoMonth == "9")
            { yesMinusTwoMonth = "0" + yesMinusTwoMonth; }
            var yesMinusTwoDay = priceYesMinusTwo.Day.ToString();
            if (yesMinusTwoDay == "1" || yesMinusTwoDay == "2" || yesMinusTwoDay == "3" || yesMinusTwoDay == "4" || yesMinusTwoDay == "5" || yesMinusTwoDay == "6" ||
                yesMinusTwoDay == "7" || yesMinusTwoDay == "8" || yesMinusTwoDay == "9")
            { yesMinusTwoDay = "0" + yesMinusTwoDay; }
            var yesMinusTwoFinal = yesMinusTwoYear + "-" + yesMinusTwoMonth + "-" + yesMinusTwoDay;
            // Each block parses the same downloaded text again and differs only in which date it
            // looks up and which fields receive the result.
            var dailyPricesObjectMinusTwo = JObject.Parse(dailyPrices);
            var objDailyPricesInfoMinusTwo = (JObject)dailyPricesObjectMinusTwo["Time Series (Daily)"][yesMinusTwoFinal];

            yesMinusTwoFinal = yesMinusTwoMonth + "/" + yesMinusTwoDay + "/" + yesMinusTwoYear; //For calling the arrange later
            var propDailyPricesInfoMinusTwo = objDailyPricesInfoMinusTwo.Properties();
            var valuesDailyPricesInfoMinusTwo = propDailyPricesInfoMinusTwo.Select(p => p.Value).ToList();

            //////Three minus
            var yesMinusThreeYear = priceYesMinusThree.Year.ToString();
            var yesMinusThreeMonth = priceYesMinusThree.Month.ToString();
            if (yesMinusThreeMonth == "1" || yesMinusThreeMonth == "2" || yesMinusThreeMonth == "3" || yesMinusThreeMonth == "4" || yesMinusThreeMonth == "5" || yesMinusThreeMonth == "6" ||
                yesMinusThreeMonth == "7" || yesMinusThreeMonth == "8" || yesMinusThreeMonth == "9")
            { yesMinusThreeMonth = "0" + yesMinusThreeMonth; }
            var yesMinusThreeDay = priceYesMinusThree.Day.ToString();
            if (yesMinusThreeDay == "1" || yesMinusThreeDay == "2" || yesMinusThreeDay == "3" || yesMinusThreeDay == "4" || yesMinusThreeDay == "5" || yesMinusThreeDay == "6" ||
                yesMinusThreeDay == "7" || yesMinusThreeDay == "8" || yesMinusThreeDay == "9")
            { yesMinusThreeDay = "0" + yesMinusThreeDay; }
            var yesMinusThreeFinal = yesMinusThreeYear + "-" + yesMinusThreeMonth + "-" + yesMinusThreeDay;
            var dailyPricesObjectMinusThree = JObject.Parse(dailyPrices);
            var objDailyPricesInfoMinusThree = (JObject)dailyPricesObjectMinusThree["Time Series (Daily)"][yesMinusThreeFinal];

            yesMinusThreeFinal = yesMinusThreeMonth + "/" + yesMinusThreeDay + "/" + yesMinusThreeYear; //For calling the arrange later
            var propDailyPricesInfoMinusThree = objDailyPricesInfoMinusThree.Properties();
            var valuesDailyPricesInfoMinusThree = propDailyPricesInfoMinusThree.Select(p => p.Value).ToList();

            ///Four minus

            var yesMinusFourYear = priceYesMinusFour.Year.ToString();
            var yesMinusFourMonth = priceYesMinusFour.Month.ToString();
            if (yesMinusFourMonth == "1" || yesMinusFourMonth == "2" || yesMinusFourMonth == "3" || yesMinusFourMonth == "4" || yesMinusFourMonth == "5" || yesMinusFourMonth == "6" ||
                yesMinusFourMonth == "7" || yesMinusFourMonth == "8" || yesMinusFourMonth == "9")
            { yesMinusFourMonth = "0" + yesMinusFourMonth; }
            var yesMinusFourDay = priceYesMinusFour.Day.ToString();
            if (yesMinusFourDay == "1" || yesMinusFourDay == "2" || yesMinusFourDay == "3" || yesMinusFourDay == "4" || yesMinusFourDay == "5" || yesMinusFourDay == "6" ||
                yesMinusFourDay == "7" || yesMinusFourDay == "8" || yesMinusFourDay == "9")
            { yesMinusFourDay = "0" + yesMinusFourDay; }
            var yesMinusFourFinal = yesMinusFourYear + "-" + yesMinusFourMonth + "-" + yesMinusFourDay;
            var dailyPricesObjectMinusFour = JObject.Parse(dailyPrices);
            var objDailyPricesInfoMinusFour = (JObject)dailyPricesObjectMinusFour["Time Series (Daily)"][yesMinusFourFinal];

            yesMinusFourFinal = yesMinusFourMonth + "/" + yesMinusFourDay + "/" + yesMinusFourYear; //For calling the arrange later
            var propDailyPricesInfoMinusFour = objDailyPricesInfoMinusFour.Properties();
            var valuesDailyPricesInfoMinusFour = propDailyPricesInfoMinusFour.Select(p => p.Value).ToList();

            /////Arrange

            stockPriceThreeDay = valuesDailyPricesInfoMinusTwo[3].ToString();
            stockPriceThreeDayDate = yesMinusTwoFinal;
            stockPriceFourDay = valuesDailyPricesInfoMinusThree[3].ToString();
            stockPriceFourDayDate = yesMinusThreeFinal;
            stockPriceFiveDay = valuesDailyPricesInfoMinusFour[3].ToString();
            stockPriceFiveDayDate = yesMinusFourFinal;

            // The header shows the current price untruncated with a dollar sign in front.
            lblCurrentSP.Text = "$" + stockPriceCurrent;

            Title = "Communication Services";

            // Cuts at the decimal point rather than rounding: "432.8700" becomes "432", and a
            // string without a point is kept as it is.
            var dotOneDay = stockPriceOneDay.IndexOf(".");

            if (dotOneDay >= 0)
            { stockPriceOneDay = stockPriceOneDay.Substring(0, dotOneDay); }

            lblOneDayPrice.Text = "$" + stockPriceOneDay;

          // The length of the first date decides how all five are trimmed, so the same rule is
          // applied to every one of them.
          var dateLength = stockPriceOneDayDate.Length; //For removing the year from the dates.
          // For a 9-character date such as 3/05/2021, Remove(4, 5) drops "/2021" and leaves 3/05.
          if (dateLength == 9)
            {

             stockPriceOneDayDate = stockPriceOneDayDate.Remove(4, 5); stockPriceTwoDayDate = stockPriceTwoDayDate.Remove(4, 5); 
             stockPriceThreeDayDate = stockPriceThreeDayDate.Remove(4, 5); stockPriceFourDayDate = stockPriceFourDayDate.Remove(4, 5);
                stockPriceFiveDayDate = stockPriceFiveDayDate.Remove(4, 5);
            }

            // With the zero padding above, dates are 10 characters, for example 03/05/2021;
            // Remove(5, 5) drops "/2021" and leaves 03/05 for the labels.
            if (dateLength == 10)
            {

              stockPriceOneDayDate = stockPriceOneDayDate.Remove(5, 5); stockPriceTwoDayDate = stockPriceTwoDayDate.Remove(5, 5);
             stockPriceThreeDayDate = stockPriceThreeDayDate.Remove(5, 5); stockPriceFourDayDate = stockPriceFourDayDate.Remove(5, 5);
             stockPriceFiveDayDate = stockPriceFiveDayDate.Remove(5, 5);
            }

            lblOneDayDate.Text = stockPriceOneDayDate;

            // The same truncation is applied to the remaining days, and OnAppearing parses these
            // shortened strings, so the chart plots whole dollars.
            var dotTwoDay = stockPriceTwoDay.IndexOf(".");

            if (dotTwoDay >= 0)
            { stockPriceTwoDay = stockPriceTwoDay.Substring(0, dotTwoDay); }

            lblTwoDayPrice.Text = "$" + stockPriceTwoDay;
            lblTwoDayDate.Text = stockPriceTwoDayDate;

            var dotThreeDay = stockPriceThreeDay.IndexOf(".");

            if (dotThreeDay >= 0)
            { stockPriceThreeDay = stockPriceThreeDay.Substring(0, dotThreeDay); }

            lblThreeDayPrice.Text = "$" + stockPriceThreeDay;
            lblThreeDayDate.Text = stockPriceThreeDayDate;

            var dotFourDay = stockPriceFourDay.IndexOf(".");

            if (dotFourDay >= 0)
            { stockPriceFourDay = stockPriceFourDay.Substring(0, dotFourDay); }

            lblFourDayPrice.Text = "$" + stockPriceFourDay;
            lblFourDayDate.Text = stockPriceFourDayDate;

            var dotFiveDay = stockPriceFiveDay.IndexOf(".");

            if (dotFiveDay >= 0)
            { stockPriceFiveDay = stockPriceFiveDay.Substring(0, dotFiveDay); }

            lblFiveDayPrice.Text = "$" + stockPriceFiveDay;
            lblFiveDayDate.Text = stockPriceFiveDayDate;
        }


        /// <summary>
        /// Runs after the constructor has filled the static prices, so the chart uses the truncated
        /// values; float.Parse throws if any of them is empty or not a number.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            var chartOneDays = float.Parse(stockPriceOneDay);
            var chartTwoDays = float.Parse(stockPriceTwoDay);
            var chartThreeDays = float.Parse(stockPriceThreeDay);
            var chartFourDays = float.Parse(stockPriceFourDay);
            var chartWeekPrice = float.Parse(stockPriceFiveDay);

            // Entries run from oldest (FiveDay) to newest (OneDay) so the line reads left to right
            // in time, and each point gets its own fixed color.
            var entries = new[]
            {

                  new Entry(chartWeekPrice)
                {
                    Color = SKColor.Parse("#2c3e50")

                },
                 new Entry(chartFourDays)
                {
                    Color = SKColor.Parse("#77d065")
                },
                 new Entry(chartThreeDays)
                {
                    Color = SKColor.Parse("#b455b6")

                },
                 new Entry(chartTwoDays)
                {
                    Color = SKColor.Parse("#3498db")
                },
                   new Entry(chartOneDays)
                {
                    Color = SKColor.Parse("#FFA500")
                }
            };

            // Assigning a new LineChart replaces any earlier one, so each time the page appears
            // the chart is rebuilt from the current static values.
            chartView.Chart = new LineChart()
            {
                Entries = entries,

                LineMode = LineMode.Straight,
                LineSize = 8,
                PointMode = PointMode.Square,
                PointSize = 18,

            };
        }

        /// <summary>
        /// Removes this particular popup from the Rg.Plugins popup stack instead of popping
        /// whatever popup is on top.
        /// </summary>
        async void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            await PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}
