/*
 * Shows one market sector's page, with news about the sector and a grid of company tiles. On
 * construction it runs a Bing News Search for the sector name and binds the articles to a list;
 * tapping a row opens the article in an in-app browser. Tapping a company tile maps the tile to a
 * ticker, display name and logo, downloads an intraday quote and a daily price series, and reads
 * the current price and the value for each of five earlier business days. These results travel to
 * the chart page only through static fields on MyChartPage, so every one of them must be set
 * before that page is constructed and pushed. The activity indicator doubles as a busy flag, which
 * keeps taps from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WatchSector.YahooFinance;
using System.Linq;
using System.Net;
using System.IO;


namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UtilitiesPage : ContentPage
    {
      
        public static string APIKey = "YOUR_BING_SEARCH_API_KEY";
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";
        /// <summary>
        /// Static, so a value set by any instance is the one every instance sees. BtnSearch_Clicked
        /// reads it as the search query and as the name shown in the no-news alert.
        /// </summary>
        public static string nameCompany { get; set; }
        /// <summary>
        /// Reused for every tap, since DownloadPrices receives this same client each time.
        /// </summary>
        private WebClient yahoo = new WebClient();
        private MyChartPage e1 = new MyChartPage();
        /// <summary>
        /// Set by the tile mapping in OnTapGestureRecognizerTapped and then used to build both
        /// price URLs.
        /// </summary>
        private string stockSymbol;
        


        /// <summary>
        /// Both URLs are rebuilt on every tap from the chosen symbol.
        /// </summary>
        string quoteUrl;
        string dailyPricesUrl;
       




        public UtilitiesPage()
        {

            InitializeComponent();
            // Must be set before the search starts, because the search reads it for its query.
            nameCompany = "Utilities";
            // An async void call: the constructor returns at the first await, and the list fills
            // in later on the UI context.
            BtnSearch_Clicked();
        }
        #region CurrentAndLastPopUp
        async void btnCurrentBadges_Clicked(object sender, System.EventArgs e)
        {

            // Hands the sector symbol to the popup through a static field, which is set before the
            // popup is created and pushed.
            RGPopEB.stockSectorSymbol = "XLU";
            await PopupNavigation.PushAsync(new RGPopEB(), true);
        }
        #endregion
        #region BingNews
        async void BtnSearch_Clicked()
        {
            
            // Rows for the list, built fresh on each search, so no earlier results carry over.
            List<Value> articles = new List<Value>();
            
            
            // Every article in the response's value list becomes a row.
            // When the search fails there are no articles: the list is hidden and the user alerted.
            var response = new ResponseModel { value = new List<Value>() };
            // A WebException from the request leaves the empty response in place, so the loop adds
            // nothing and the no-news branch runs.
            try
            {
                response = JsonConvert.DeserializeObject<ResponseModel>((await BingNewsSearch(nameCompany)).jsonResult);
            }
            catch (WebException)
            {
            }
            for (var i = 0; i < response.value.Count; i++)
            {
                // Articles without an image get a fixed fallback logo, so every row has a
                // thumbnail address.
                if (response.value[i].image != null)
                {
                    articles.Add(new Value
                    {
                        name = response.value[i].name,
                        url = response.value[i].url,
                        testIM = response.value[i].image.thumbnail.contentUrl,

                    });
                }
                else
                {
                    articles.Add(new Value
                    {
                        name = response.value[i].name,
                        url = response.value[i].url,
                        testIM = "https://welvelia.blob.core.windows.net/images/SectorGlanceMissLogo.png",
                        
                    });
                }




            }
            // The empty list is still bound just below, so the list is cleared even when it is
            // hidden.
            if (articles.Count == 0)
            {
                lstnews.IsVisible = false;
                await DisplayAlert("Alert", "news is not available for " + nameCompany, "OK");
            }

            lstnews.ItemsSource = articles;


        }



        /// <summary>
        /// Pairs the raw response body with the response headers whose names start with the two
        /// prefixes filtered below.
        /// </summary>
        private struct SearchResult
        {
            public String jsonResult;
            public Dictionary<String, String> relevantHeaders;
        }

        /// <summary>
        /// Builds the query by escaping the search text, so "Utilities" stays as it is and a space
        /// becomes %20. The subscription key goes in a request header. The response body is
        /// returned as text and left for the caller to deserialize.
        /// </summary>
        static async Task<SearchResult> BingNewsSearch(string searchQuery)
        {

            var uriQuery = baseURl + "?q=" + Uri.EscapeDataString(searchQuery);
            WebRequest request = WebRequest.Create(uriQuery);

            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;
            // For a non-success HTTP status, GetResponseAsync throws a WebException. That is the
            // exception BtnSearch_Clicked catches.
            HttpWebResponse response = (HttpWebResponse)await request.GetResponseAsync();
            // Reads the whole body into one string before any parsing.
            var json = new StreamReader(response.GetResponseStream()).ReadToEnd();

            SearchResult result = new SearchResult()
            {
                jsonResult = json,
                relevantHeaders = new Dictionary<String, String>()
            };

            // The header names are matched by prefix. A header that appears twice keeps only the
            // last value written, because the dictionary indexer overwrites.
            foreach (String header in response.Headers)
            {
                if (header.StartsWith("BingAPIs-") || header.StartsWith("X-MSEdge-"))
                    result.relevantHeaders[header] = response.Headers[header];
            }
            // Closes the response stream too, which the reader has read to its end.
            response.Dispose();

            return result;
        }

        async void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection after navigation raises this event again with a null item.
            // This guard turns that second call into a no-op.
            if (e.SelectedItem == null)
            {
                return;
            }

            var item = (Value)e.SelectedItem;
            var url = item.url;
            // The browser page takes the sector name from a static field, so it has to be set
            // before the page is constructed.
            InAppBrowserXaml.nameCompanyTwo = "Utilities";
            await Navigation.PushAsync(new InAppBrowserXaml(url));
            // Deselecting lets the same row be tapped again and still raise the event.
            lstnews.SelectedItem = null;
        } 
        #endregion
        private async void OnTapGestureRecognizerTapped(object sender, EventArgs args)

        {
            // A tap while an earlier one still loads is ignored: it would change the values that
            // one is filling.
            if (styledActivityIndicator.IsRunning)
                return;
            #region stockSymbolImage
            // The tapped Frame's ClassId picks the company. Each if tests the title against one
            // label and sets the symbol, full name and logo for the chart page. The labels differ
            // from one another, so at most one block runs.
            string title = ((Frame)sender).ClassId;
            if (title == "Ameren Corporation")
            {
                stockSymbol = "AEE";
                MyChartPage.nameCompany = "Ameren Corporation";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Ameren.png";
            }
            if (title == "American Electric")
            {
                stockSymbol = "AEP";
                MyChartPage.nameCompany = "American Electric Power";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/AEP.png";
            }

            if (title == "The AES Corp.")
            {
                stockSymbol = "AES";
                MyChartPage.nameCompany = "The AES Corp.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/AES.png";
            }

            if (title == "Atmos Energy Corp.")
            {
                stockSymbol = "ATO";
                MyChartPage.nameCompany = "Atmos Energy Corp.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/AtmosEnergy.png";
            }

            if (title == "American Water")
            {
                stockSymbol = "AWK";
                MyChartPage.nameCompany = "American Water Works";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/AmericanWater.png";
            }

            if (title == "CMS Energy Corp.")
            {
                stockSymbol = "CMS";
                MyChartPage.nameCompany = "CMS Energy Corp.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/CMSEnergy.png";
            }

            if (title == "CenterPoint Energy")
            {
                stockSymbol = "CNP";
                MyChartPage.nameCompany = "CenterPoint Energy";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Centerpoint.png";
            }
            if (title == "Dominion Energy")
            {
                stockSymbol = "D";
                MyChartPage.nameCompany = "Dominion Energy";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Dominion.png";
            }
            if (title == "DTE Energy")
            {
                stockSymbol = "DTE";
                MyChartPage.nameCompany = "DTE Energy";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/DTEEnergy.png";
            }
            if (title == "Duke Energy Corp.")
            {
                stockSymbol = "DUK";
                MyChartPage.nameCompany = "Duke Energy Corp.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/DukeEnergy.png";
            }
            if (title == "Consolidated Edison")
            {
                stockSymbol = "ED";
                MyChartPage.nameCompany = "Consolidated Edison";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Consolidated.png";
            }
            if (title == "Edison International")
            {
                stockSymbol = "EIX";
                MyChartPage.nameCompany = "Edison International";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Edison.png";
            }
            if (title == "Eversource Energy")
            {
                stockSymbol = "ES";
                MyChartPage.nameCompany = "Eversource Energy";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Eversource.png";
            }

            if (title == "Entergy Corp.")
            {
                stockSymbol = "ETR";
                MyChartPage.nameCompany = "Entergy Corp.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Entergy.png";
            }
            if (title == "Evergy, Inc.")
            {
                stockSymbol = "EVRG";
                MyChartPage.nameCompany = "Evergy, Inc.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Evergy.png";
            }
            if (title == "Exelon Corp.")
            {
                stockSymbol = "EXC";
                MyChartPage.nameCompany = "Exelon Corp.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Exelon.png";
            }
            if (title == "FirstEnergy Corp.")
            {
                stockSymbol = "FE";
                MyChartPage.nameCompany = "FirstEnergy Corp.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/FirstEnergy.png";
            }
            if (title == "Alliant Energy Corp.")
            {
                stockSymbol = "LNT";
                MyChartPage.nameCompany = "Alliant Energy Corp.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Alliant.png";
            }
            if (title == "NextEra Energy, Inc.")
            {
                stockSymbol = "NEE";
                MyChartPage.nameCompany = "NextEra Energy, Inc.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/NexteraEnergy.png";
            }
            if (title == "NiSource, Inc.")
            {
                stockSymbol = "NI";
                MyChartPage.nameCompany = "NiSource, Inc.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Nisource.png";
            }
            if (title == "NRG Energy, Inc.")
            {
                stockSymbol = "NRG";
                MyChartPage.nameCompany = "NRG Energy, Inc.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/NRGEnergy.png";
            }
            if (title == "Public Service Ent.")
            {
                stockSymbol = "PEG";
                MyChartPage.nameCompany = "Public Service Enterprise Group";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/PublicService.png";
            }
            if (title == "Pinnacle West Capital")
            {
                stockSymbol = "PNW";
                MyChartPage.nameCompany = "Pinnacle West Capital";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/PinnacleWest.png";
            }
            if (title == "PPL Corporation")
            {
                stockSymbol = "PPL";
                MyChartPage.nameCompany = "PPL Corporation";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/PPL.png";
            }
            if (title == "The Southern Co.")
            {
                stockSymbol = "SO";
                MyChartPage.nameCompany = "The Southern Company";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/Southern.png";
            }
            if (title == "Sempra")
            {
                stockSymbol = "SRE";
                MyChartPage.nameCompany = "Sempra";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/SempraEnergy.png";
            }
            if (title == "WEC Energy Group")
            {
                stockSymbol = "WEC";
                MyChartPage.nameCompany = "WEC Energy Group";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/WECEnergy.png";
            }
            if (title == "Xcel Energy, Inc.")
            {
                stockSymbol = "XEL";
                MyChartPage.nameCompany = "Xcel Energy, Inc.";
                MyChartPage.saveImageCo = "https://welvelia.blob.core.windows.net/images/XcelEnergy.png";
            }
            #endregion
            // All MyChartPage statics must be in place before the page is constructed at the end
            // of this method.
            MyChartPage.saveStockSymbol = stockSymbol;
            // The Yahoo Finance chart endpoint with 5-minute bars. Only the current market price
            // from its meta section is used.
            quoteUrl = "https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m";
            // The Alpha Vantage daily series. Its "Time Series (Daily)" object is keyed by date
            // strings, and the five lookups below read from it.
            dailyPricesUrl = "https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHAVANTAGE_API_KEY";


            // Setting this flag makes the guard at the top ignore further taps until it is
            // cleared.
            styledActivityIndicator.IsRunning = true;


            // The downloads run while the main thread goes on.
            string[] downloads = await this.DownloadPrices(styledActivityIndicator, yahoo, quoteUrl, dailyPricesUrl);
            if (downloads == null)
                return;
            // The two results arrive in the order of the URLs passed: the quote first, then the
            // daily series.
            string quote = downloads[0], dailyPrices = downloads[1];

            // Each later date is derived from the one before it, so the five lookups step back one
            // business day at a time, starting before today, to days the daily series holds.
            DateTime testDay = DateUtil.PreviousBusinessDay(DateTime.Today, dailyPrices);

            // The series keys use two-digit months and days. Single-digit values get a leading
            // zero, so month 3 becomes "03" and month 11 stays "11". The day is padded the same
            // way.
            string year = testDay.Year.ToString();
            string month = testDay.Month.ToString();
            if (month == "1" || month == "2" || month == "3" || month == "4" || month == "5" || month == "6" || month == "7" || month == "8" || month == "9")
            {
                month = "0" + month;
            }
            string day = testDay.Day.ToString();
            if (day == "1" || day == "2" || day == "3" || day == "4" || day == "5" || day == "6" || day == "7" || day == "8" || day == "9")
            {
                day = "0" + day;
            }

            // The key has the form year-month-day, for example "...-03-07". The chained lookup
            // needs this key to be present under "Time Series (Daily)", where the date was taken
            // from.
            var date = year + "-" + month + "-" + day;
            // The series text is parsed again at each of the five lookups. The entry for the date
            // is read as an object whose properties hold that day's figures.
            JObject oneDayAgo = JToken.Parse(dailyPrices)["Time Series (Daily)"][date].Value<JObject>();
            // The same variable is reused for the display form month/day/year, for example
            // "03/07/…", which is handed to the chart page.
            date = month + "/" + day + "/" + year;

            // The property values are taken in the order the JSON lists them, so an index picks a
            // field by position rather than by name.
            List<JToken> Values = oneDayAgo.Properties().Select(p => p.Value).ToList();




            // The quote JSON is deserialized into the Root model. The price comes from the first
            // chart result's meta.
            var priceJson = JsonConvert.DeserializeObject<Root>(quote);
            double stockPrice = priceJson.chart.result[0].meta.regularMarketPrice;
            // Converted with the current culture's number format.
            MyChartPage.stockPriceCurrent = stockPrice.ToString();

            // Second lookup: the same key building and padding, one business day before the first
            // date.
            DateTime testDayTwo = DateUtil.PreviousBusinessDay(testDay, dailyPrices);
            string year2 = testDayTwo.Year.ToString();
            string month2 = testDayTwo.Month.ToString();
            if (month2 == "1" || month2 == "2" || month2 == "3" || month2 == "4" || month2 == "5" || month2 == "6" || month2 == "7" || month2 == "8" || month2 == "9")
            {
                month2 = "0" + month2;
            }
            string day2 = testDayTwo.Day.ToString();
            if (day2 == "1" || day2 == "2" || day2 == "3" || day2 == "4" || day2 == "5" || day2 == "6" || day2 == "7" || day2 == "8" || day2 == "9")
            {
                day2 = "0" + day2;
            }
            var date2 = year2 + "-" + month2 + "-" + day2;
            JObject twoDayAgo = JToken.Parse(dailyPrices)["Time Series (Daily)"][date2].Value<JObject>();
            // Display form for the second day, built just like the first.
            date2 = month2 + "/" + day2 + "/" + year2;
            List<JToken> Values2 = twoDayAgo.Properties().Select(p => p.Value).ToList();

            // The fourth value of each day's entry, by position, becomes that day's price on the
            // chart page.
            MyChartPage.stockPriceOneDay = Values[3].ToString();
            MyChartPage.stockPriceOneDayDate = date;


            MyChartPage.stockPriceTwoDay = Values2[3].ToString();
            MyChartPage.stockPriceTwoDayDate = date2;
            // Third lookup, stepping back from the second date.
            DateTime testDayThree = DateUtil.PreviousBusinessDay(testDayTwo, dailyPrices);
            string year3 = testDayThree.Year.ToString();
            string month3 = testDayThree.Month.ToString();
            if (month3 == "1" || month3 == "2" || month3 == "3" || month3 == "4" || month3 == "5" || month3 == "6" || month3 == "7" || month3 == "8" || month3 == "9")
            {
                month3 = "0" + month3;
            }
            string day3 = testDayThree.Day.ToString();
            if (day3 == "1" || day3 == "2" || day3 == "3" || day3 == "4" || day3 == "5" || day3 == "6" || day3 == "7" || day3 == "8" || day3 == "9")
            {
                day3 = "0" + day3;
            }
            var date3 = year3 + "-" + month3 + "-" + day3;
            JObject threeDayAgo = JToken.Parse(dailyPrices)["Time Series (Daily)"][date3].Value<JObject>();
            date3 = month3 + "/" + day3 + "/" + year3;
            List<JToken> Values3 = threeDayAgo.Properties().Select(p => p.Value).ToList();
            // Fourth lookup, stepping back from the third date.
            DateTime testDayFour = DateUtil.PreviousBusinessDay(testDayThree, dailyPrices);
            string year4 = testDayFour.Year.ToString();
            string month4 = testDayFour.Month.ToString();
            if (month4 == "1" || month4 == "2" || month4 == "3" || month4 == "4" || month4 == "5" || month4 == "6" || month4 == "7" || month4 == "8" || month4 == "9")
            {
                month4 = "0" + month4;
            }
            string day4 = testDayFour.Day.ToString();
            if (day4 == "1" || day4 == "2" || day4 == "3" || day4 == "4" || day4 == "5" || day4 == "6" || day4 == "7" || day4 == "8" || day4 == "9")
            {
                day4 = "0" + day4;
            }
            var date4 = year4 + "-" + month4 + "-" + day4;
            JObject fourDayAgo = JToken.Parse(dailyPrices)["Time Series (Daily)"][date4].Value<JObject>();
            date4 = month4 + "/" + day4 + "/" + year4;

            List<JToken> Values4 = fourDayAgo.Properties().Select(p => p.Value).ToList();
            // Fifth lookup, stepping back from the fourth date, so five consecutive earlier
            // business days are covered.
            DateTime testDayFive = DateUtil.PreviousBusinessDay(testDayFour, dailyPrices);
            string year5 = testDayFive.Year.ToString();
            string month5 = testDayFive.Month.ToString();
            if (month5 == "1" || month5 == "2" || month5 == "3" || month5 == "4" || month5 == "5" || month5 == "6" || month5 == "7" || month5 == "8" || month5 == "9")
            {
                month5 = "0" + month5;
            }
            string day5 = testDayFive.Day.ToString();
            if (day5 == "1" || day5 == "2" || day5 == "3" || day5 == "4" || day5 == "5" || day5 == "6" || day5 == "7" || day5 == "8" || day5 == "9")
            {
                day5 = "0" + day5;
            }
            var date5 = year5 + "-" + month5 + "-" + day5;
            JObject fiveDayAgo = JToken.Parse(dailyPrices)["Time Series (Daily)"][date5].Value<JObject>();
            date5 = month5 + "/" + day5 + "/" + year5;
            List<JToken> Values5 = fiveDayAgo.Properties().Select(p => p.Value).ToList();
            // Days three to five are published only after all five entries have been read.
            MyChartPage.stockPriceThreeDay = Values3[3].ToString();
            MyChartPage.stockPriceThreeDayDate = date3;

            MyChartPage.stockPriceFourDay = Values4[3].ToString();
            MyChartPage.stockPriceFourDayDate = date4;

            MyChartPage.stockPriceFiveDay = Values5[3].ToString();
            MyChartPage.stockPriceFiveDayDate = date5;


            // The tile's ClassId is passed as the page title. All the figures the page needs were
            // already placed in its static fields above.
            await Navigation.PushAsync(new MyChartPage(title));

            // Stopped only after the chart page push has completed, or by DownloadPrices when the
            // prices can't be had.
            styledActivityIndicator.IsRunning = false;

        }
    }
}
