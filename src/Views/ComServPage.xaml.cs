/*
 * Shows news articles about the Communication Services sector and opens chart data for the
 * sector's companies. At construction the page runs a Bing News search for the sector name and
 * fills the lstnews list. Choosing an article opens it in an in-app browser. Tapping a company
 * frame maps the frame's ClassId to a ticker, display name and logo, downloads an intraday quote
 * and a daily price series, and then pushes a chart page. This page passes data to MyChartPage,
 * RGPopEB and InAppBrowserXaml through their static fields, so those fields are always set before
 * the page or popup is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json.Linq;
using WatchSector.YahooFinance;
using Rg.Plugins.Popup.Services;

namespace WatchSector.Views
{	
    public partial class ComServPage : ContentPage
    {
        /// <summary>
        /// Set by the tap handler and kept between taps. If a ClassId matches none of the names,
        /// this keeps the previous tap's symbol.
        /// </summary>
        string stockSymbol;
        /// <summary>
        /// Static, so every instance of this page shares it. The search uses it as the query, and
        /// the empty-news alert shows it.
        /// </summary>
        public static string nameCompany { get; set; }
        /// <summary>
        /// One WebClient lives as long as the page and is passed to DownloadPrices on each tap. The
        /// indicator check at the top of the tap handler stops two taps from using it at the same
        /// time.
        /// </summary>
        WebClient yahoo = new WebClient();
        /// <summary>
        /// Rebuilt from stockSymbol on each tap, like dailyPricesUrl below.
        /// </summary>
        string quoteUrl;
        string dailyPricesUrl;

        MyChartPage e1 = new MyChartPage();
        public ComServPage ()
		{
			// Creates the XAML-named elements, such as lstnews and styledActivityIndicator, that
			// the handlers below use.
			InitializeComponent ();

            // Must be set before the search starts, because BtnSearch_Clicked builds its query
            // from this static field.
            nameCompany = "Communication Services";
            // The news request is awaited, so the constructor returns before the articles arrive.
            BtnSearch_Clicked();

        }

        /// <summary>
        /// Sets the popup's static symbol first, so the value is already there when the popup is
        /// created and pushed.
        /// </summary>
        async void btnCurrentBadges_Clicked(object sender, EventArgs e)
        {
            RGPopEB.stockSectorSymbol = "XLC";
            await PopupNavigation.PushAsync(new RGPopEB());
        }

        /// <summary>
        /// Runs once from the constructor and is not bound to a button event. It copies each search
        /// hit into a new Value that holds only the name, the url and a thumbnail address in
        /// testIM, which is what the list shows.
        /// </summary>
        private async void BtnSearch_Clicked()
        {

            // Starts empty and is always assigned to ItemsSource, even when it stays empty.
            List<Value> articles = new List<Value>();
            // When the search fails there are no articles: the list is hidden and the user alerted.
            ResponseModel rm = new ResponseModel { value = new List<Value>() };
            // Only a WebException is caught. A deserialization exception still leaves the method.
            // After a caught WebException, rm keeps its empty list, so the loop adds nothing.
            try
            {
                rm = JsonConvert.DeserializeObject<ResponseModel>((await BingNewsSearch(nameCompany)).jsonResult);
            }
            catch (WebException)
            {
            }
            for (int i = 0; i < rm.value.Count; i++)
            {
                // A hit with no image gets a fixed placeholder logo URL, so every row has an image
                // address.
                if (rm.value[i].image != null)
                    articles.Add(new Value { name = rm.value[i].name, url = rm.value[i].url, testIM = rm.value[i].image.thumbnail.contentUrl });
                else
                    articles.Add(new Value { name = rm.value[i].name, url = rm.value[i].url, testIM = "https://assets.example/images/SectorGlanceMissLogo.png" });
            }
            // DisplayAlert is awaited, so ItemsSource below is set only after the user dismisses
            // the alert.
            if (articles.Count == 0)
            {
            lstnews.IsVisible = false;
            await DisplayAlert("Alert", "news is not available for " + nameCompany, "OK");
            }
            lstnews.ItemsSource = articles;
        }

        /// <summary>
        /// Sent by BingNewsSearch as the Ocp-Apim-Subscription-Key header of every request.
        /// </summary>
        public static string APIKey = "YOUR_BING_SEARCH_KEY";
        /// <summary>
        /// The escaped query is added to this as the q parameter.
        /// </summary>
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";

        /// <summary>
        /// Returns the raw JSON body along with selected response headers. BtnSearch_Clicked reads
        /// only jsonResult from the result.
        /// </summary>
        private static async Task<SearchResult> BingNewsSearch(string searchQuery)
        {

            // EscapeDataString percent-encodes the query. For example, "Communication Services"
            // becomes "Communication%20Services".
            var uriQuery = baseURl + "?q=" + Uri.EscapeDataString(searchQuery);

            var request = WebRequest.Create(uriQuery);
            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;
            // The response is awaited, so the main thread goes on meanwhile. A failed request
            // throws a WebException.
            var response = (HttpWebResponse)await request.GetResponseAsync();
            // Reads the whole body into one string before the headers are copied and the response
            // is disposed.
            var json = new System.IO.StreamReader(
                response.GetResponseStream()).ReadToEnd();

            var searchResult = new SearchResult()
            {
                jsonResult = json,
                relevantHeaders = new Dictionary<string, string>()
            };

            // Keeps only headers whose names begin with "BingAPIs-" or "X-MSEdge-". StartsWith
            // here is case-sensitive, so other header names are dropped.
            foreach (string header in response.Headers)
            {
                if (header.StartsWith("BingAPIs-") || header.StartsWith("X-MSEdge-"))
                    searchResult.relevantHeaders[header] = response.Headers[header];
            }
            // Closes the response stream too, which the reader has read to its end.
            response.Dispose();

            return searchResult;
        }
        /// <summary>
        /// Opens the chosen article in an in-app browser and then clears the selection, so the same
        /// article can be chosen again.
        /// </summary>
        private async void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem at the end raises this event again with null. This return ends
            // that second call.
            if (e.SelectedItem == null)
            {
                return;
            }
            // The list items come from the articles list built in BtnSearch_Clicked, so each
            // selection is a Value.
            string url = (e.SelectedItem as Value).url;
            // The browser page's static company name is set before that page is constructed.
            InAppBrowserXaml.nameCompanyTwo = "Communication Services";
            await Navigation.PushAsync(new InAppBrowserXaml(url));
            lstnews.SelectedItem = null;
        }

        private async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // A tap while an earlier one still loads is ignored: it would change the values that
            // one is filling.
            if (styledActivityIndicator.IsRunning)
                return;
            // The handler expects a Frame as sender. Any other sender makes this cast throw an
            // InvalidCastException.
            var frame = (Frame)sender;

            // The ClassId picks the company. Names are compared exactly and case-sensitively, and
            // each if is tested in turn, since none is an else-if.
            string n = frame.ClassId;
            // Each match sets three things: the ticker used in both download URLs, the chart
            // page's display name, and the chart page's logo address.
            if (n == "Activision Blizzard")
            {
                stockSymbol = "ATVI";
                MyChartPage.nameCompany = "Activision Blizzard, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Activision.png";
            }
            if (n == "Charter Comm.")
            {
                stockSymbol = "CHTR";
                MyChartPage.nameCompany = "Charter Communications";
                MyChartPage.saveImageCo = "https://assets.example/images/Charter.png";
            }
            if (n == "Comcast Corp.")
            {
                stockSymbol = "CMCSA";
                MyChartPage.nameCompany = "Comcast Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Comcast.png";
            }
            if (n == "Walt Disney Co.")
            {
                stockSymbol = "DIS";
                MyChartPage.nameCompany = "Walt Disney Company";
                MyChartPage.saveImageCo = "https://assets.example/images/WaltDisney.png";
            }
            if (n == "Discovery, Inc.")
            {
                stockSymbol = "DISCA";
                MyChartPage.nameCompany = "Discovery, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Discovery.png";
            }
            if (n == "DISH Network Corp.")
            {
                stockSymbol = "DISH";
                MyChartPage.nameCompany = "DISH Network Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/Dish.png";
            }
            if (n == "Electronic Arts, Inc.")
            {
                stockSymbol = "EA";
                MyChartPage.nameCompany = "Electronic Arts, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/EA.png";
            }
            if (n == "Facebook, Inc.")
            {
                stockSymbol = "FB";
                MyChartPage.nameCompany = "Facebook, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Facebook.png";
            }
            if (n == "Fox Corporation")
            {
                stockSymbol = "FOX";
                MyChartPage.nameCompany = "Fox Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Fox.png";
            }
            if (n == "Fox Corp. A")
            {
                stockSymbol = "FOXA";
                MyChartPage.nameCompany = "Fox Corp. A";
                MyChartPage.saveImageCo = "https://assets.example/images/Fox.png";
            }
            if (n == "Alphabet Inc.")
            {
                stockSymbol = "GOOGL";
                MyChartPage.nameCompany = "Alphabet, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Alphabet.png";
            }
            // Shares its display name and logo with "Alphabet Inc." but uses a different ticker.
            // The Fox, Discovery and News Corporation pairs work the same way.
            if (n == "Alphabet Inc. C")
            {
                stockSymbol = "GOOG";
                MyChartPage.nameCompany = "Alphabet, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Alphabet.png";
            }
            if (n == "Interpublic Group")
            {
                stockSymbol = "IPG";
                MyChartPage.nameCompany = "Interpublic Group";
                MyChartPage.saveImageCo = "https://assets.example/images/Interpublic.png";
            }
            if (n == "Lumen Technologies")
            {
                stockSymbol = "LUMN";
                MyChartPage.nameCompany = "Lumen Technologies, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Lumen.png";
            }
            if (n == "Live Nation Ent.")
            {
                stockSymbol = "LYV";
                MyChartPage.nameCompany = "Live Nation Entertainment, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/LiveNation.png";
            }
            if (n == "Match Group, Inc.")
            {
                stockSymbol = "MTCH";
                MyChartPage.nameCompany = "Match Group, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Match.png";
            }
            if (n == "Netflix, Inc.")
            {
                stockSymbol = "NFLX";
                MyChartPage.nameCompany = "Netflix, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Netflix.png";
            }
            if (n == "News Corporation")
            {
                stockSymbol = "NWS";
                MyChartPage.nameCompany = "News Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/News.png";
            }
            if (n == "Omnicom Group, Inc.")
            {
                stockSymbol = "OMC";
                MyChartPage.nameCompany = "Omnicom Group, Inc";
                MyChartPage.saveImageCo = "https://assets.example/images/Omnicom.png";
            }
            if (n == "AT&T, Inc.")
            {
                stockSymbol = "T";
                MyChartPage.nameCompany = "AT&T, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/ATT.png";
            }
            if (n == "T-Mobile, Inc.")
            {
                stockSymbol = "TMUS";
                MyChartPage.nameCompany = "T-Mobile, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/TMobile.png";
            }
            if (n == "Discovery, Inc. C")
            {
                stockSymbol = "DISCK";
                MyChartPage.nameCompany = "Discovery, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Discovery.png";
            }
            if (n == "News Corporation A")
            {
                stockSymbol = "NWSA";
                MyChartPage.nameCompany = "News Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/News.png";
            }
            if (n == "Take-Two Interactive")
            {
                stockSymbol = "TTWO";
                MyChartPage.nameCompany = "Take-Two Interactive Software, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/TakeTwo.png";
            }
            if (n == "Twitter, Inc.")
            {
                stockSymbol = "TWTR";
                MyChartPage.nameCompany = "Twitter, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Twitter.png";
            }
            if (n == "ViacomCBS, Inc.")
            {
                stockSymbol = "VIAC";
                MyChartPage.nameCompany = "ViacomCBS, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Viacomcbs.png";
            }
            if (n == "Verizon Comm.")
            {
                stockSymbol = "VZ";
                MyChartPage.nameCompany = "Verizon Communications";
                MyChartPage.saveImageCo = "https://assets.example/images/Verizon.png";
            }
            // All MyChartPage statics are filled here and below, before the page is created at the
            // end of this method.
            MyChartPage.saveStockSymbol = stockSymbol;
            // An intraday chart request with 5-minute bars. Only meta.regularMarketPrice of its
            // first result is read below.
            quoteUrl = "https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m";
            // Requests the daily series. Its JSON is indexed below under the "Time Series (Daily)"
            // key.
            dailyPricesUrl = "https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHAVANTAGE_KEY";

            // start up the ActivityIndicator animation
            styledActivityIndicator.IsRunning = true;

            // Both downloads run one after the other on this single WebClient, before any page is
            // pushed, while the main thread goes on.
            string[] downloads = await this.DownloadPrices(styledActivityIndicator, yahoo, quoteUrl, dailyPricesUrl);
            if (downloads == null)
                return;
            // The first element is the quote JSON and the second is the daily series, matching the
            // order of the URLs passed in.
            string downloadString = downloads[0], dailyPrices = downloads[1];
            /// --------------- ONE ----------------

            DateTime today = DateTime.Today;
            // The newest daily price looked up belongs to the business day before today, not to
            // today. Each day is one the daily series holds.
            DateTime lastTradingDay = DateUtil.PreviousBusinessDay(today, dailyPrices);
            // Year, month and day are turned into strings separately, so that the key can be built
            // in the series' year-month-day form.
            string oneYear = lastTradingDay.Year.ToString();
            string oneMonth = lastTradingDay.Month.ToString();
            // Pads a one-digit month to two digits. For example, 3 becomes "03", while 11 stays
            // "11". The day is padded the same way on the next lines.
            if (oneMonth == "1" || oneMonth == "2" || oneMonth == "3" || oneMonth == "4" || oneMonth == "5" || oneMonth == "6" || oneMonth == "7" || oneMonth == "8" || oneMonth == "9") oneMonth = "0" + oneMonth;
            string oneDay = lastTradingDay.Day.ToString();
            if (oneDay == "1" || oneDay == "2" || oneDay == "3" || oneDay == "4" || oneDay == "5" || oneDay == "6" || oneDay == "7" || oneDay == "8" || oneDay == "9") oneDay = "0" + oneDay;
            // Builds the key as year-dash-month-dash-day. For example, year 2024, month "03" and
            // day "07" give "2024-03-07".
            string oneDayDate = oneYear + "-" + (oneMonth) + "-" + oneDay;

            var jsonPriceDaily = JToken.Parse(dailyPrices);
            // The key is present in "Time Series (Daily)", as the date was taken from it.
            var oneDayPriceFirst = jsonPriceDaily["Time Series (Daily)"][oneDayDate].Value<JObject>();
            // After the lookup, the same parts are reused in month/day/year order for display. For
            // example, "03/07/2024".
            oneDayDate = oneMonth + "/" + oneDay + "/" + oneYear;

            // Takes the day's field values in the order the JSON lists them. Index 3 below is the
            // fourth of these values.
            List<JToken> listOneDayP = oneDayPriceFirst.Properties().Select(p => p.Value).ToList();


            var rootResultCurrent = JsonConvert.DeserializeObject<Root>(downloadString);
            // The first chart result's current market price becomes the chart page's current
            // price. Its text form follows the current culture.
            double theResultCurrent = rootResultCurrent.chart.result[0].meta.regularMarketPrice;
            MyChartPage.stockPriceCurrent = theResultCurrent.ToString();

            /// --------------- TWO ----------------

            DateTime lastTradingDay1 = DateUtil.PreviousBusinessDay(lastTradingDay, dailyPrices);
            // Each following block starts from the day found by the block before it. This gives
            // five trading days, newest first, all taken from the same series.
            string twoYear = lastTradingDay1.Year.ToString();
            string twoMonth = lastTradingDay1.Month.ToString();
            if (twoMonth == "1" || twoMonth == "2" || twoMonth == "3" || twoMonth == "4" || twoMonth == "5" || twoMonth == "6" || twoMonth == "7" || twoMonth == "8" || twoMonth == "9") twoMonth = "0" + twoMonth;
            string twoDay = lastTradingDay1.Day.ToString();
            if (twoDay == "1" || twoDay == "2" || twoDay == "3" || twoDay == "4" || twoDay == "5" || twoDay == "6" || twoDay == "7" || twoDay == "8" || twoDay == "9") twoDay = "0" + twoDay;
            string twoDayDate = twoYear + "-" + (twoMonth) + "-" + twoDay;

            // Parses the same dailyPrices string again. The tree is the same as jsonPriceDaily,
            // and blocks three to five do the same.
            var jsonPriceDaily2 = JToken.Parse(dailyPrices);
            var twoDayPriceFirst = jsonPriceDaily2["Time Series (Daily)"][twoDayDate].Value<JObject>();
            twoDayDate = twoMonth + "/" + twoDay + "/" + twoYear;

            List<JToken> listTwoDayP = twoDayPriceFirst.Properties().Select(p => p.Value).ToList();
            // The first day's value is stored only here, after the second day is parsed. The order
            // of these assignments doesn't change the result.
            MyChartPage.stockPriceOneDay = listOneDayP[3].ToString();
            MyChartPage.stockPriceOneDayDate = oneDayDate;
            MyChartPage.stockPriceTwoDay = listTwoDayP[3].ToString();
            MyChartPage.stockPriceTwoDayDate = twoDayDate;


            /// --------------- THREE ----------------
            DateTime lastTradingDay2 = DateUtil.PreviousBusinessDay(lastTradingDay1, dailyPrices);
            // The third day back, padded and keyed exactly as in the blocks above.
            string threeYear = lastTradingDay2.Year.ToString();
            string threeMonth = lastTradingDay2.Month.ToString();
            if (threeMonth == "1" || threeMonth == "2" || threeMonth == "3" || threeMonth == "4" || threeMonth == "5" || threeMonth == "6" || threeMonth == "7" || threeMonth == "8" || threeMonth == "9") threeMonth = "0" + threeMonth;
            string threeDay = lastTradingDay2.Day.ToString();
            if (threeDay == "1" || threeDay == "2" || threeDay == "3" || threeDay == "4" || threeDay == "5" || threeDay == "6" || threeDay == "7" || threeDay == "8" || threeDay == "9") threeDay = "0" + threeDay;
            string threeDayDate = threeYear + "-" + (threeMonth) + "-" + threeDay;
            var jsonPriceDaily3 = JToken.Parse(dailyPrices);
            var threeDayPriceFirst = jsonPriceDaily3["Time Series (Daily)"][threeDayDate].Value<JObject>();
            threeDayDate = threeMonth + "/" + threeDay + "/" + threeYear;

            List<JToken> listThreeDayP = threeDayPriceFirst.Properties().Select(p => p.Value).ToList();
            MyChartPage.stockPriceThreeDay = listThreeDayP[3].ToString();
            MyChartPage.stockPriceThreeDayDate = threeDayDate;

            /// --------------- FOUR ----------------
            DateTime lastTradingDay3 = DateUtil.PreviousBusinessDay(lastTradingDay2, dailyPrices);
            // The fourth day back, built the same way.
            string fourYear = lastTradingDay3.Year.ToString();
            string fourMonth = lastTradingDay3.Month.ToString();
            if (fourMonth == "1" || fourMonth == "2" || fourMonth == "3" || fourMonth == "4" || fourMonth == "5" || fourMonth == "6" || fourMonth == "7" || fourMonth == "8" || fourMonth == "9") fourMonth = "0" + fourMonth;
            string fourDay = lastTradingDay3.Day.ToString();
            if (fourDay == "1" || fourDay == "2" || fourDay == "3" || fourDay == "4" || fourDay == "5" || fourDay == "6" || fourDay == "7" || fourDay == "8" || fourDay == "9") fourDay = "0" + fourDay;
            string fourDayDate = fourYear + "-" + (fourMonth) + "-" + fourDay;
            var jsonPriceDaily4 = JToken.Parse(dailyPrices);
            var fourDayPriceFirst = jsonPriceDaily4["Time Series (Daily)"][fourDayDate].Value<JObject>();
            fourDayDate = fourMonth + "/" + fourDay + "/" + fourYear;

            List<JToken> listFourDayP = fourDayPriceFirst.Properties().Select(p => p.Value).ToList();
            MyChartPage.stockPriceFourDay = listFourDayP[3].ToString();
            MyChartPage.stockPriceFourDayDate = fourDayDate;
            /// --------------- FIVE----------------
            DateTime lastTradingDay4 = DateUtil.PreviousBusinessDay(lastTradingDay3, dailyPrices);
            // The fifth and oldest day. Its key, like the others, must exist in the series, or the
            // lookup fails.
            string fiveYear = lastTradingDay4.Year.ToString();
            string fiveMonth = lastTradingDay4.Month.ToString();
            if (fiveMonth == "1" || fiveMonth == "2" || fiveMonth == "3" || fiveMonth == "4" || fiveMonth == "5" || fiveMonth == "6" || fiveMonth == "7" || fiveMonth == "8" || fiveMonth == "9") fiveMonth = "0" + fiveMonth;
            string fiveDay = lastTradingDay4.Day.ToString();
            if (fiveDay == "1" || fiveDay == "2" || fiveDay == "3" || fiveDay == "4" || fiveDay == "5" || fiveDay == "6" || fiveDay == "7" || fiveDay == "8" || fiveDay == "9") fiveDay = "0" + fiveDay;
            string fiveDayDate = fiveYear + "-" + (fiveMonth) + "-" + fiveDay;
            var jsonPriceDaily5 = JToken.Parse(dailyPrices);
            var fiveDayPriceFirst = jsonPriceDaily5["Time Series (Daily)"][fiveDayDate].Value<JObject>();
            fiveDayDate = fiveMonth + "/" + fiveDay + "/" + fiveYear;

            List<JToken> listFiveDayP = fiveDayPriceFirst.Properties().Select(p => p.Value).ToList();
            MyChartPage.stockPriceFiveDay = listFiveDayP[3].ToString();
            MyChartPage.stockPriceFiveDayDate = fiveDayDate;

            // Passes the tapped ClassId to the chart page. The price and date statics were all set
            // above, before this page is created.
            await Navigation.PushAsync(new MyChartPage(n));
            // The indicator is stopped after navigation; DownloadPrices stops it when the prices
            // can't be had.
            styledActivityIndicator.IsRunning = false;
        }

        /// <summary>
        /// Holds the Bing response body together with the headers that BingNewsSearch filtered out
        /// of the response.
        /// </summary>
        private struct SearchResult
        {
            public string jsonResult;
            public Dictionary<string, string> relevantHeaders;
        }
    }
}
