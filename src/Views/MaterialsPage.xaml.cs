/*
 * Lists Materials sector news from Bing News Search, and for a tapped company tile gathers a live
 * quote plus five daily closing prices before opening a chart page for it. The constructor starts
 * the news search without waiting; the search builds thumbnail-bearing items for the list, or
 * hides the list and alerts when none come back. A tile tap maps the tile's ClassId to a symbol,
 * display name and logo, downloads the chart and daily series through the shared WebClient, and
 * walks back five held trading days. Results pass to MyChartPage, RGPopEB and InAppBrowserXaml
 * through their static fields, which must be set before each page is constructed. The activity
 * indicator is both the loading display and the busy flag that blocks overlapping taps.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using WatchSector.YahooFinance;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaterialsPage : ContentPage
    {
        /// <summary>
        /// Set by the tap handler's matching branch; a tap whose ClassId matches no branch leaves
        /// the previous tap's symbol in place, or null before any match.
        /// </summary>
        string stockSymbol;
        /// <summary>
        /// Static because the static BingNewsSearch reads it; sent as the subscription key header
        /// on every news request.
        /// </summary>
        public static string APIKey = "YOUR_BING_SEARCH_API_KEY";
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";
        /// <summary>
        /// One client per page, passed to DownloadPrices for both downloads of a tap; the busy
        /// check at the top of the tap handler keeps a second tap from using it while those run.
        /// </summary>
        WebClient yahoo = new WebClient();
        /// <summary>
        /// Rebuilt from stockSymbol on every tap, so it reflects only the latest company.
        /// </summary>
        string quoteUrl;
        string dailyPricesUrl;
        /// <summary>
        /// Static, so every instance of this page shares it; it is both the news query text and the
        /// name in the no-news alert.
        /// </summary>
        public static string nameCompany { get; set; }
        private MyChartPage e1 = new MyChartPage();

        public MaterialsPage()
        {
            InitializeComponent();
            // Must be assigned before the search call, which reads it synchronously to build the
            // query.
            nameCompany = "Materials";
            // BingNewsSearch is awaited, so the page is constructed while the news request runs.
            BtnSearch_Clicked();
            
        }

        private async void btnCurrentBadges_Clicked(object sender, EventArgs e)
        {
            // Static field, assigned before the popup is constructed so the popup finds the sector
            // symbol already set.
            RGPopEB.stockSectorSymbol = "XLB";
            await PopupNavigation.PushAsync(new RGPopEB());
        }

        /// <summary>
        /// Runs up to its first await inside the constructor, then finishes on the UI context once
        /// the response arrives; the list's items are set only after that.
        /// </summary>
        private async void BtnSearch_Clicked()
        {


            var articles = new List<Value>();
            // The query is the sector name, so the results are sector headlines rather than ones
            // for a single company.
            // When the search fails there are no articles: the list is hidden and the user alerted.
            ResponseModel rm = new ResponseModel { value = new List<Value>() };
            // Only WebException is caught here; a JSON error or any other exception leaves this
            // async void method unhandled instead of falling through to the empty-list path.
            try
            {
                rm = JsonConvert.DeserializeObject<ResponseModel>((await BingNewsSearch(nameCompany)).jsonResult);
            }
            catch (WebException)
            {
            }

            // Each result becomes exactly one article, e.g. three results, one without an image,
            // give three articles, one of them carrying the placeholder logo.
            for (int i = 0; i < rm.value.Count; i++)
            {
                // Reads image.thumbnail.contentUrl only when image is present; a result with no
                // image takes the else branch.
                if (rm.value[i].image != null)
                {
                    articles.Add(new Value
                    {
                        name = rm.value[i].name,
                        url = rm.value[i].url,
                        testIM = rm.value[i].image.thumbnail.contentUrl
                    });

                }
                else
                {
                    articles.Add(new Value
                    {
                        name = rm.value[i].name,
                        url = rm.value[i].url,
                        testIM = "https://images.example/images/SectorGlanceMissLogo.png"
                    });
                }
            }


            // Reached with zero articles both when the search threw and when it returned no
            // results.
            if (articles.Count == 0)
            {
                lstnews.IsVisible = false;

                await DisplayAlert("Alert", "news is not available for " + nameCompany, "OK");
            }

            // Assigned even when empty, so the list is always bound to a fresh collection after a
            // search.
            lstnews.ItemsSource = articles;

        }

        /// <summary>
        /// Pairs the raw response body with the subset of response headers whose names carry the
        /// two Bing prefixes.
        /// </summary>
        struct SearchResult
        {
            public String jsonResult;
            public Dictionary<String, String> relevantHeaders;
        }

        /// <summary>
        /// Builds the query URL, sends it with the key header, reads the whole body as text and
        /// copies the matching headers; any failure surfaces as an exception to the caller.
        /// </summary>
        static async Task<SearchResult> BingNewsSearch(string searchQuery)
        {
            // Construct the URI of the search request
            var uriQuery = baseURl + "?q=" + Uri.EscapeDataString(searchQuery);

            // Perform the Web request and get the response
            WebRequest request = HttpWebRequest.Create(uriQuery);
            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;
            // For an error status HttpWebRequest throws WebException here, which BtnSearch_Clicked
            // catches and treats as no news.
            HttpWebResponse response = (HttpWebResponse)await request.GetResponseAsync();
            // Reads the entire body into memory before any parsing; deserialization happens in the
            // caller.
            string json = new StreamReader(response.GetResponseStream()).ReadToEnd();

            // Create result object for return
            var searchResult = new SearchResult()
            {
                jsonResult = json,
                relevantHeaders = new Dictionary<String, String>()
            };

            foreach (string header in response.Headers)
            {
                // StartsWith here is case-sensitive, so a header spelled in different case is not
                // copied; a header such as Content-Type is skipped.
                if (header.StartsWith("BingAPIs-") || header.StartsWith("X-MSEdge-"))
                {
                    // Indexer assignment, so a repeated header name keeps the last value instead
                    // of throwing.
                    searchResult.relevantHeaders[header] = response.Headers[header];
                }
            }
            // Closes the response stream too, which the reader has read to its end.
            response.Dispose();

            return searchResult;
        }

        private async void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem at the end raises this event again with null; this return
            // stops that second call before the cast and the .url read.
            if (e.SelectedItem == null)
                return;

            string url = ((Value)e.SelectedItem).url;

            // Static, assigned before the browser page is constructed so it is in place when that
            // page is built.
            InAppBrowserXaml.nameCompanyTwo = "Materials";

            await Navigation.PushAsync(new InAppBrowserXaml(url));

            // Runs after the push completes; with no selection left, tapping the same article
            // again still raises ItemSelected.
            lstnews.SelectedItem = null;
        }

        /// <summary>
        /// Maps the tapped tile to a company, downloads its prices, fills the MyChartPage statics
        /// with the current price and five dated closes, then opens that page.
        /// </summary>
        async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // A tap while an earlier one still loads is ignored: it would change the values that
            // one is filling.
            if (styledActivityIndicator.IsRunning)
                return;

            // ClassId on the tapped Frame is the only link between a tile and its company; it must
            // match one of the literal titles below exactly.
            string title = ((Frame)sender).ClassId;
            // Independent ifs, not else-if; since the titles differ at most one branch sets the
            // symbol, name and logo.
            if (title == "Albemarle Corp.")
            {
                stockSymbol = "ALB";
                MyChartPage.nameCompany = "Albemarle Corp.";
                MyChartPage.saveImageCo = "https://images.example/images/Albemarle.png";

            }

            if (title == "Air Products, Inc.")
            {
                stockSymbol = "APD";
                // The chart page's name can differ from the tile title: the tile "Air Products,
                // Inc." shows as "Air Products and Chemicals, Inc.".
                MyChartPage.nameCompany = "Air Products and Chemicals, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/AirProducts.png";
            }
            if (title == "Avery Dennison")
            {
                stockSymbol = "AVY";
                MyChartPage.nameCompany = "Avery Dennison Corp.";
                MyChartPage.saveImageCo = "https://images.example/images/AveryDennison.png";
            }

            if (title == "Ball Corporation")
            {
                stockSymbol = "BLL";
                MyChartPage.nameCompany = "Ball Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/Ball.png";
            }

            if (title == "Celanese Corp.")
            {
                stockSymbol = "CE";
                MyChartPage.nameCompany = "Celanese Corp.";
                MyChartPage.saveImageCo = "https://images.example/images/Celanese.png";
            }

            if (title == "Amcor plc")
            {
                stockSymbol = "AMCR";
                MyChartPage.nameCompany = "Amcor plc";
                // This company uses the same placeholder logo as news items without a thumbnail.
                MyChartPage.saveImageCo = "https://images.example/images/SectorGlanceMissLogo.png";
            }

            if (title == "CF Industries")
            {
                stockSymbol = "CF";
                MyChartPage.nameCompany = "CF Industries";
                MyChartPage.saveImageCo = "https://images.example/images/CFIndustries.png";
            }

            if (title == "Corteva, Inc.")
            {
                stockSymbol = "CTVA";
                MyChartPage.nameCompany = "Corteva, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/Corteva.png";
            }
            if (title == "DuPont de Nemours")
            {
                stockSymbol = "DD";
                MyChartPage.nameCompany = "DuPont de Nemours";
                MyChartPage.saveImageCo = "https://images.example/images/Dupont.png";
            }

            if (title == "Dow, Inc.")
            {
                stockSymbol = "DOW";
                MyChartPage.nameCompany = "Dow, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/Dow.png";
            }

            if (title == "Ecolab, Inc.")
            {
                stockSymbol = "ECL";
                MyChartPage.nameCompany = "Ecolab, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/Ecolab.png";
            }

            if (title == "Eastman Chemical")
            {
                stockSymbol = "EMN";
                MyChartPage.nameCompany = "Eastman Chemical";
                MyChartPage.saveImageCo = "https://images.example/images/Eastman.png";
            }

            if (title == "Freeport-McMoRan")
            {
                stockSymbol = "FCX";
                MyChartPage.nameCompany = "Freeport-McMoRan";
                MyChartPage.saveImageCo = "https://images.example/images/Freeport.png";

            }

            if (title == "FMC Corporation")
            {
                stockSymbol = "FMC";
                MyChartPage.nameCompany = "FMC Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/FMC.png";
            }

            if (title == "International Flavors")
            {
                stockSymbol = "IFF";
                MyChartPage.nameCompany = "International Flavors & Fragrances Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/IntFlavors.png";
            }

            if (title == "International Paper")
            {
                stockSymbol = "IP";
                MyChartPage.nameCompany = "International Paper";
                MyChartPage.saveImageCo = "https://images.example/images/IntPaper.png";
            }

            if (title == "Linde, plc")
            {
                stockSymbol = "LIN";
                MyChartPage.nameCompany = "Linde, plc";
                MyChartPage.saveImageCo = "https://images.example/images/Linde.png";
            }

            if (title == "LyondellBasell")
            {
                stockSymbol = "LYB";
                MyChartPage.nameCompany = "LyondellBasell Industries";
                MyChartPage.saveImageCo = "https://images.example/images/Lyondell.png";
            }
            if (title == "Martin Marietta")
            {
                stockSymbol = "MLM";
                MyChartPage.nameCompany = "Martin Marietta Materials, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/Martin.png";
            }

            if (title == "The Mosaic Company")
            {
                stockSymbol = "MOS";
                MyChartPage.nameCompany = "The Mosaic Company";
                MyChartPage.saveImageCo = "https://images.example/images/Mosaic.png";
            }

            if (title == "Newmont Corp.")
            {
                stockSymbol = "NEM";
                MyChartPage.nameCompany = "Newmont Corp.";
                MyChartPage.saveImageCo = "https://images.example/images/Newmont.png";
            }

            if (title == "Nucor Corp.")
            {
                stockSymbol = "NUE";
                MyChartPage.nameCompany = "Nucor Corp.";
                MyChartPage.saveImageCo = "https://images.example/images/Nucor.png";
            }

            if (title == "Packaging Corp.")
            {
                stockSymbol = "PKG";
                MyChartPage.nameCompany = "Packaging Corporation of America";
                MyChartPage.saveImageCo = "https://images.example/images/Packaging.png";
            }

            if (title == "PPG Industries")
            {
                stockSymbol = "PPG";
                MyChartPage.nameCompany = "PPG Industries";
                MyChartPage.saveImageCo = "https://images.example/images/PPGIndustries.png";
            }

            if (title == "Sealed Air Corp.")
            {
                stockSymbol = "SEE";
                MyChartPage.nameCompany = "Sealed Air Corp.";
                MyChartPage.saveImageCo = "https://images.example/images/SealedAir.png";
            }
            if (title == "Sherwin-Williams")
            {
                stockSymbol = "SHW";
                MyChartPage.nameCompany = "The Sherwin-Williams Company";
                MyChartPage.saveImageCo = "https://images.example/images/Sherwin.png";
            }

            if (title == "Vulcan Materials")
            {
                stockSymbol = "VMC";
                MyChartPage.nameCompany = "Vulcan Materials Company";
                MyChartPage.saveImageCo = "https://images.example/images/Vulcan.png";
            }

            if (title == "WestRock Company")
            {
                stockSymbol = "WRK";
                MyChartPage.nameCompany = "WestRock Company";
                MyChartPage.saveImageCo = "https://images.example/images/Westrock.png";
            }

            // Symbol, name and logo statics are already overwritten at this point, so they change
            // even if the downloads below fail.
            MyChartPage.saveStockSymbol = stockSymbol;
            // For symbol ALB this yields the chart URL ending in "/chart/ALB?interval=5m", whose
            // JSON supplies the current price.
            quoteUrl = "https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m";
            // Daily series for the same symbol; its "Time Series (Daily)" object supplies the five
            // closing prices.
            dailyPricesUrl = "https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHAVANTAGE_API_KEY";

            // Set before the await, so a tap arriving during the downloads sees it running and is
            // ignored.
            styledActivityIndicator.IsRunning = true;
            // Both downloads run through the one shared WebClient while the main thread goes on,
            // the chart first and then the daily series.
            string[] downloads = await this.DownloadPrices(styledActivityIndicator, yahoo, quoteUrl, dailyPricesUrl);
            // A null result ends the tap with no page push; the price statics keep whatever values
            // they held before.
            if (downloads == null)
                return;
            // Index 0 holds the chart text and index 1 the daily series, in the order the URLs
            // were passed.
            string downloadString = downloads[0], dailyPrices = downloads[1];

            // One Day Stock Price: each day is one the daily series holds.
            DateTime previousBusinessDay = DateUtil.PreviousBusinessDay(DateTime.Today, dailyPrices);

            // Month and day are padded below to two digits; month 3 becomes "03" and day 12 stays
            // "12", matching the series' yyyy-MM-dd keys.
            string yearNow = previousBusinessDay.Year.ToString();
            string monthNow = previousBusinessDay.Month.ToString();

            // Only the one-digit values 1 to 9 are padded; months 10 to 12 and days 10 to 31
            // already have two digits.
            if (monthNow == "1" || monthNow == "2" || monthNow == "3" || monthNow == "4" || monthNow == "5" || monthNow == "6" || monthNow == "7" || monthNow == "8" || monthNow == "9")
            {
                monthNow = "0" + monthNow;
            }

            string dayNow = previousBusinessDay.Day.ToString();

            if (dayNow == "1" || dayNow == "2" || dayNow == "3" || dayNow == "4" || dayNow == "5" || dayNow == "6" || dayNow == "7" || dayNow == "8" || dayNow == "9")
            {
                dayNow = "0" + dayNow;
            }

            // With month 3 and day 5 the key is the year followed by "-03-05".
            string key = yearNow + "-" + monthNow + "-" + dayNow;



            // Reads the daily series entry whose key is the date in yyyy-MM-dd form, an entry the
            // series holds, as the date was taken from it.
            JObject jsonObj = JToken.Parse(dailyPrices)["Time Series (Daily)"][key].Value<JObject>();

            // The same padded parts are reused as the MM/dd/yyyy text handed to MyChartPage, e.g.
            // "03/05/" followed by the year.
            key = monthNow + "/" + dayNow + "/" + yearNow;
            // Values in the entry's property order; index 3 is its fourth property, the close in
            // this series' layout, which later feeds MyChartPage.
            var values = jsonObj.Properties().Select(p => p.Value).ToList();

            Root root = JsonConvert.DeserializeObject<Root>(downloadString);
            // Takes meta of the first chart result only; the chart text must contain at least one
            // result.
            double price = root.chart.result[0].meta.regularMarketPrice;
            
            // double.ToString uses the current culture, so the decimal separator follows the
            // device settings.
            MyChartPage.stockPriceCurrent = price.ToString();


            // Two day
            DateTime previousBusinessDayTwoDay = DateUtil.PreviousBusinessDay(previousBusinessDay, dailyPrices);

            string yearNowTwoDay = previousBusinessDayTwoDay.Year.ToString();
            string monthNowTwoDay = previousBusinessDayTwoDay.Month.ToString();

            if (monthNowTwoDay == "1" || monthNowTwoDay == "2" || monthNowTwoDay == "3" || monthNowTwoDay == "4" || monthNowTwoDay == "5" || monthNowTwoDay == "6" || monthNowTwoDay == "7" || monthNowTwoDay == "8" || monthNowTwoDay == "9")
            {
                monthNowTwoDay = "0" + monthNowTwoDay;
            }

            string dayNowTwoDay = previousBusinessDayTwoDay.Day.ToString();

            if (dayNowTwoDay == "1" || dayNowTwoDay == "2" || dayNowTwoDay == "3" || dayNowTwoDay == "4" || dayNowTwoDay == "5" || dayNowTwoDay == "6" || dayNowTwoDay == "7" || dayNowTwoDay == "8" || dayNowTwoDay == "9")
            {
                dayNowTwoDay = "0" + dayNowTwoDay;
            }

            string keyTwo = yearNowTwoDay + "-" + monthNowTwoDay + "-" + dayNowTwoDay;

            // Each day re-parses the whole daily text and looks up its own key; a key missing from
            // the series would fail at this lookup.
            JObject jsonObjectTwoDay = JToken.Parse(dailyPrices)["Time Series (Daily)"][keyTwo].Value<JObject>();

            // keyTwo switches from the lookup form to the display form after the lookup, as key
            // does for the first day.
            keyTwo = monthNowTwoDay + "/" + dayNowTwoDay + "/" + yearNowTwoDay;

            var valuesTwoDay = jsonObjectTwoDay.Properties().Select(p => p.Value).ToList();

            // Index 3 of each day's values, the same position as the first day, gives the price
            // for each labelled date.
            MyChartPage.stockPriceOneDay = values[3].ToString();
            MyChartPage.stockPriceOneDayDate = key;
            MyChartPage.stockPriceTwoDay = valuesTwoDay[3].ToString();
            MyChartPage.stockPriceTwoDayDate = keyTwo;

            // Three day
            DateTime previousBusinessDayThreeDay = DateUtil.PreviousBusinessDay(previousBusinessDayTwoDay, dailyPrices);

            string yearNowThreeDay = previousBusinessDayThreeDay.Year.ToString();
            string monthNowThreeDay = previousBusinessDayThreeDay.Month.ToString();

            if (monthNowThreeDay == "1" || monthNowThreeDay == "2" || monthNowThreeDay == "3" || monthNowThreeDay == "4" || monthNowThreeDay == "5" || monthNowThreeDay == "6" || monthNowThreeDay == "7" || monthNowThreeDay == "8" || monthNowThreeDay == "9")
            {
                monthNowThreeDay = "0" + monthNowThreeDay;
            }

            string dayNowThreeDay = previousBusinessDayThreeDay.Day.ToString();

            if (dayNowThreeDay == "1" || dayNowThreeDay == "2" || dayNowThreeDay == "3" || dayNowThreeDay == "4" || dayNowThreeDay == "5" || dayNowThreeDay == "6" || dayNowThreeDay == "7" || dayNowThreeDay == "8" || dayNowThreeDay == "9")
            {
                dayNowThreeDay = "0" + dayNowThreeDay;
            }

            string keyThreeDay = yearNowThreeDay + "-" + monthNowThreeDay + "-" + dayNowThreeDay;
            JObject jsonObjectThreeDay = JToken.Parse(dailyPrices)["Time Series (Daily)"][keyThreeDay].Value<JObject>();
            keyThreeDay = monthNowThreeDay + "/" + dayNowThreeDay + "/" + yearNowThreeDay;
            var valuesThreeDay = jsonObjectThreeDay.Properties().Select(p => p.Value).ToList();


            // Four day
            DateTime previousBusinessDayFourDay = DateUtil.PreviousBusinessDay(previousBusinessDayThreeDay, dailyPrices);

            string yearNowFourDay = previousBusinessDayFourDay.Year.ToString();
            string monthNowFourDay = previousBusinessDayFourDay.Month.ToString();

            if (monthNowFourDay == "1" || monthNowFourDay == "2" || monthNowFourDay == "3" || monthNowFourDay == "4" || monthNowFourDay == "5" || monthNowFourDay == "6" || monthNowFourDay == "7" || monthNowFourDay == "8" || monthNowFourDay == "9")
            {
                monthNowFourDay = "0" + monthNowFourDay;
            }

            string dayNowFourDay = previousBusinessDayFourDay.Day.ToString();

            if (dayNowFourDay == "1" || dayNowFourDay == "2" || dayNowFourDay == "3" || dayNowFourDay == "4" || dayNowFourDay == "5" || dayNowFourDay == "6" || dayNowFourDay == "7" || dayNowFourDay == "8" || dayNowFourDay == "9")
            {
                dayNowFourDay = "0" + dayNowFourDay;
            }

            string keyFourDay = yearNowFourDay + "-" + monthNowFourDay + "-" + dayNowFourDay;

            JObject jsonObjectFourDay = JToken.Parse(dailyPrices)["Time Series (Daily)"][keyFourDay].Value<JObject>();

            keyFourDay = monthNowFourDay + "/" + dayNowFourDay + "/" + yearNowFourDay;
            var valuesFourDay = jsonObjectFourDay.Properties().Select(p => p.Value).ToList();

            // Five day
            DateTime previousBusinessDayFiveDay = DateUtil.PreviousBusinessDay(previousBusinessDayFourDay, dailyPrices);

            string yearNowFiveDay = previousBusinessDayFiveDay.Year.ToString();
            string monthNowFiveDay = previousBusinessDayFiveDay.Month.ToString();

            if (monthNowFiveDay == "1" || monthNowFiveDay == "2" || monthNowFiveDay == "3" || monthNowFiveDay == "4" || monthNowFiveDay == "5" || monthNowFiveDay == "6" || monthNowFiveDay == "7" || monthNowFiveDay == "8" || monthNowFiveDay == "9")
            {
                monthNowFiveDay = "0" + monthNowFiveDay;
            }

            string dayNowFiveDay = previousBusinessDayFiveDay.Day.ToString();

            if (dayNowFiveDay == "1" || dayNowFiveDay == "2" || dayNowFiveDay == "3" || dayNowFiveDay == "4" || dayNowFiveDay == "5" || dayNowFiveDay == "6" || dayNowFiveDay == "7" || dayNowFiveDay == "8" || dayNowFiveDay == "9")
            {
                dayNowFiveDay = "0" + dayNowFiveDay;
            }

            string keyFiveDay = yearNowFiveDay + "-" + monthNowFiveDay + "-" + dayNowFiveDay;

            JObject jsonObjectFiveDay = JToken.Parse(dailyPrices)["Time Series (Daily)"][keyFiveDay].Value<JObject>();

            keyFiveDay = monthNowFiveDay + "/" + dayNowFiveDay + "/" + yearNowFiveDay;
            var valuesFiveDay = jsonObjectFiveDay.Properties().Select(p => p.Value).ToList();

            // The last three prices and dates are written here, after all five lookups have
            // succeeded.
            MyChartPage.stockPriceThreeDay = valuesThreeDay[3].ToString();
            MyChartPage.stockPriceThreeDayDate = keyThreeDay;
            MyChartPage.stockPriceFourDay = valuesFourDay[3].ToString();
            MyChartPage.stockPriceFourDayDate = keyFourDay;
            MyChartPage.stockPriceFiveDay = valuesFiveDay[3].ToString();
            MyChartPage.stockPriceFiveDayDate = keyFiveDay;

            // All MyChartPage statics are assigned before the page is constructed. The indicator
            // is switched off only after the push completes, or by DownloadPrices when the prices
            // can't be had.
            await Navigation.PushAsync(new MyChartPage(title));
            // Reached only after the chart page is pushed; until then the busy check keeps further
            // taps out.
            styledActivityIndicator.IsRunning = false;
        }

    }

}
