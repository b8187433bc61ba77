/*
 * Shows one company's name, logo, current price and five recent closes, with a line chart of those
 * closes, and opens an overview popup on request. All its data comes from static properties that
 * SectorPage fills before calling the titled constructor, which copies them into the labels once.
 * OnAppearing reads the five closes again to build the chart. The overview button downloads the
 * overview reply and passes its fields to OverviewPopup through that popup's statics in the same
 * way.
 */
using System;
using System.Globalization;
using System.Net;
using Microcharts;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Entry = Microcharts.ChartEntry;

namespace WatchSector.Views
{
    /// <summary>
    /// The company's counterpart of RGPopEB: its current price and the closes of its last five
    /// weekdays. The sector pages fill the statics before they create the page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyChartPage : ContentPage
    {
        /// <summary>
        /// These are shared statics, not instance data: only one set exists, so the values stay
        /// from the last tap until a later tap overwrites them.
        /// </summary>
        public static string nameCompany { get; set; }
        public static string saveImageCo { get; set; }
        public static string saveStockSymbol { get; set; }
        public static string stockPriceCurrent { get; set; }
        /// <summary>
        /// OneDay is the newest close and FiveDay the oldest; each Date is MM/dd/yyyy text, and
        /// each price is a decimal string that OnAppearing parses with '.' as the separator.
        /// </summary>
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

        public MyChartPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so that InitializeComponent creates the named
        /// labels before they are written.
        /// </summary>
        public MyChartPage(string title) : this()
        {
            Title = title;
            lblCompanyName.Text = nameCompany;
            imgCompanyLogo.Source = saveImageCo;
            // The current price is shown as given, while the closes below lose their cents through
            // WholeDollars.
            lblCurrentSP.Text = "$" + stockPriceCurrent;

            lblOneDayPrice.Text = "$" + WholeDollars(stockPriceOneDay);
            lblTwoDayPrice.Text = "$" + WholeDollars(stockPriceTwoDay);
            lblThreeDayPrice.Text = "$" + WholeDollars(stockPriceThreeDay);
            lblFourDayPrice.Text = "$" + WholeDollars(stockPriceFourDay);
            lblFiveDayPrice.Text = "$" + WholeDollars(stockPriceFiveDay);

            // In MonthDay, MM/dd/yyyy text loses its last slash and the year after it, leaving
            // MM/dd.
            lblOneDayDate.Text = MonthDay(stockPriceOneDayDate);
            lblTwoDayDate.Text = MonthDay(stockPriceTwoDayDate);
            lblThreeDayDate.Text = MonthDay(stockPriceThreeDayDate);
            lblFourDayDate.Text = MonthDay(stockPriceFourDayDate);
            lblFiveDayDate.Text = MonthDay(stockPriceFiveDayDate);
        }

        // A close as whole dollars, the cents cut off as RGPopEB cuts them.
        static string WholeDollars(string price) => price.Split('.')[0];

        // A month/day/year date without its year.
        static string MonthDay(string date) => date.Substring(0, date.LastIndexOf('/'));

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The chart is rebuilt on each appearance from the statics as they are at that moment.
            // Entries run from FiveDay to OneDay, so the line goes from the oldest close on the
            // left to the newest on the right. Parsing is invariant, so a '.' decimal reads the
            // same under any device culture.
            chartView.Chart = new LineChart()
            {
                Entries = new[]
                {
                    new Entry(float.Parse(stockPriceFiveDay, CultureInfo.InvariantCulture)) { Color = SKColor.Parse("#2c3e50") },
                    new Entry(float.Parse(stockPriceFourDay, CultureInfo.InvariantCulture)) { Color = SKColor.Parse("#77d065") },
                    new Entry(float.Parse(stockPriceThreeDay, CultureInfo.InvariantCulture)) { Color = SKColor.Parse("#b455b6") },
                    new Entry(float.Parse(stockPriceTwoDay, CultureInfo.InvariantCulture)) { Color = SKColor.Parse("#3498db") },
                    new Entry(float.Parse(stockPriceOneDay, CultureInfo.InvariantCulture)) { Color = SKColor.Parse("#FFA500") },
                },
                LineMode = LineMode.Straight,
                LineSize = 8,
                PointMode = PointMode.Square,
                PointSize = 18,
            };
        }

        /// <summary>
        /// Reads the company overview from the daily-series service and opens it in OverviewPopup;
        /// when it can't be had, the user is alerted.
        /// </summary>
        async void btnOverview_Clicked(object sender, EventArgs e)
        {
            JObject overview;
            try
            {
                // The ticker comes from the static that the sector page set for this company
                // before opening the page.
                overview = JObject.Parse(await new WebClient().DownloadStringTaskAsync(
                    "https://www.alphavantage.co/query?function=OVERVIEW&symbol=" + saveStockSymbol + "&apikey=YOUR_ALPHAVANTAGE_KEY"));
            }
            catch (WebException)
            {
                await DisplayAlert("Alert", "overview is not available, try again later", "OK");
                return;
            }

            // The popup's statics are filled before it is created, so they are in place when it is
            // made; a field absent from the reply leaves its static null.
            OverviewPopup.companyTitle = nameCompany;
            OverviewPopup.saveImageCo = saveImageCo;
            OverviewPopup.savePERatio = (string)overview["PERatio"];
            OverviewPopup.saveEPS = (string)overview["EPS"];
            OverviewPopup.savePEGRatio = (string)overview["PEGRatio"];
            OverviewPopup.saveBookValue = (string)overview["BookValue"];
            OverviewPopup.saveROE = (string)overview["ReturnOnEquityTTM"];

            // The second argument animates the popup in.
            await PopupNavigation.PushAsync(new OverviewPopup(), true);
        }
    }
}
