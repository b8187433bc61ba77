/*
 * Shows energy-sector news and passes price data for a chosen energy company to a chart page. On
 * construction it searches the Bing news endpoint for "Energy", turns each result into a row with
 * a name, a link and a thumbnail, and binds those rows to the list. Selecting a row opens its link
 * in an in-app browser page. Tapping a company frame maps the frame's ClassId to a ticker, a name
 * and a logo, then downloads a quote and a daily price series. It walks back through the series
 * five business days and stores the current price, closes and dates in MyChartPage's static fields
 * before pushing that page. Pages exchange values through static fields set before each target
 * page is created.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using WatchSector.YahooFinance;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnergyPage : ContentPage
    {
        /// <summary>
        /// Sent as the Ocp-Apim-Subscription-Key header on every news request; being static, one
        /// value serves all instances.
        /// </summary>
        public static string APIKey = "YOUR_BING_SEARCH_KEY";
        /// <summary>
        /// The news endpoint; BingNewsSearch appends "?q=" and the escaped query to it.
        /// </summary>
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";
        /// <summary>
        /// Static query text for the news search and the alert message; the constructor sets it
        /// before starting the search, so the newest page decides its value.
        /// </summary>
        public static string nameCompany { get; set; }

        /// <summary>
        /// One client kept for the page's lifetime and handed to DownloadPrices on each company
        /// tap.
        /// </summary>
        WebClient yahoo = new WebClient();
        /// <summary>
        /// Set by the tap handler's matching branch and kept between taps, so a ClassId that
        /// matches no branch reuses the previous tap's symbol.
        /// </summary>
        string stockSymbol;
        string quoteUrl;
        string dailyPricesUrl;
        MyChartPage e1 = new MyChartPage();

        public EnergyPage()
        {
            InitializeComponent();

            nameCompany = "Energy";

            // The search is an async void call that is not awaited, so the constructor returns at
            // its first await and the list fills in later.
            BtnSearch_Clicked();
        }
        async void btnCurrentBadges_Clicked(object sender, EventArgs e)
        {
            // The popup reads the sector symbol from this static, so it has to be set before the
            // popup is constructed.
            RGPopEB.stockSectorSymbol = "XLE";
            await PopupNavigation.PushAsync(new RGPopEB(), true);
        }

        private async void BtnSearch_Clicked()
        {
            var articles = new List<Value>();

            // The response JSON must contain a "value" array, because the loop reads its Count
            // directly.
            // When the search fails there are no articles: the list is hidden and the user alerted.
            var response = new ResponseModel { value = new List<Value>() };
            try
            {
                // Only a WebException is caught; in that case response keeps the empty default
                // list built above, so the loop below runs zero times.
                response = JsonConvert.DeserializeObject<ResponseModel>((await BingNewsSearch(nameCompany)).jsonResult);
            }
            catch (WebException)
            {
            }

            // Each result is reduced to name, url and testIM (the thumbnail URL). A result with no
            // image gets a fixed logo URL instead, so every row has an image source.
            for (var i = 0; i < response.value.Count; i++)
            {
                if (response.value[i].image != null)
                {
                    articles.Add(new Value
                    {
                        name = response.value[i].name,
                        url = response.value[i].url,
                        testIM = response.value[i].image.thumbnail.contentUrl
                    });
                }
                else
                {
                    articles.Add(new Value
                    {
                        name = response.value[i].name,
                        url = response.value[i].url,
                        testIM = "https://images.example/images/SectorGlanceMissLogo.png"
                    });
                }
            }

            // For an empty list the list view is hidden and an alert awaited, and then the empty
            // list is still assigned as the source below.
            if (articles.Count == 0)
            {
                lstnews.IsVisible = false;
                await DisplayAlert("Alert", "news is not available for " + nameCompany, "OK");
            }

            lstnews.ItemsSource = articles;
        }

        /// <summary>
        /// Builds the query URL, attaches the key header, awaits the response, and returns the raw
        /// JSON together with any headers whose names begin with "BingAPIs-" or "X-MSEdge-".
        /// </summary>
        private static async Task<SearchResult> BingNewsSearch(string searchQuery)
        {
            // EscapeDataString keeps the query a single parameter: "Energy" passes unchanged,
            // while "Oil Gas" would become "Oil%20Gas".
            var uriQuery = baseURl + "?q=" + Uri.EscapeDataString(searchQuery);

            WebRequest request = HttpWebRequest.Create(uriQuery);
            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;
            // The response is awaited, so the calling thread goes on meanwhile. Only the body and
            // the selected headers are returned, and the response, with its stream, is closed.
            using (var response = (HttpWebResponse)await request.GetResponseAsync())
            {
                // Reads the whole body into one string; the caller deserializes it only after this
                // method returns.
                var json = new StreamReader(response.GetResponseStream()).ReadToEnd();

                return new SearchResult()
                {
                    jsonResult = json,
                    relevantHeaders = response.Headers.AllKeys.Where(h => h.StartsWith("BingAPIs-") || h.StartsWith("X-MSEdge-"))
                    .ToDictionary(k => k, k => response.Headers[k]),
                };
            }
        }
        /// <summary>
        /// Opens the selected article in an in-app browser page and then clears the selection, so
        /// the same row can be chosen again.
        /// </summary>
        private async void ListView_OnItemSelected(Object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem at the end raises this event again with null; this early
            // return ends that second call.
            if (e.SelectedItem == null)
                return;

            var urlFromResult = ((Value)e.SelectedItem).url;

            // The browser page reads this static, so it is set before the page is constructed.
            InAppBrowserXaml.nameCompanyTwo = "Energy";

            await Navigation.PushAsync(new InAppBrowserXaml(urlFromResult));
            lstnews.SelectedItem = null;
        }
        private async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // A tap while an earlier one still loads is ignored: it would change the values that
            // one is filling.
            if (styledActivityIndicator.IsRunning)
                return;
            // Each company frame carries its display title in ClassId. The branches below compare
            // it exactly, so the text must match character for character.
            var frame = (Frame)sender;

            // Each matching branch sets three things: the ticker used in both download URLs, the
            // full company name, and the logo URL for the chart page.
            var title = frame.ClassId;
            if (title == "APA Corporation")
            {
                stockSymbol = "APA";
                MyChartPage.nameCompany = "APA Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/Apa.png";
            }
            if (title == "Baker Hughes")
            {
                stockSymbol = "BKR";
                MyChartPage.nameCompany = "Baker Hughes Company";
                MyChartPage.saveImageCo = "https://images.example/images/BakerHughes.png";
            }
            if (title == "ConocoPhillips")
            {
                stockSymbol = "COP";
                MyChartPage.nameCompany = "ConocoPhillips";
                MyChartPage.saveImageCo = "https://images.example/images/Conoco.png";
            }
            if (title == "Chevron Corp.")
            {
                stockSymbol = "CVX";
                MyChartPage.nameCompany = "Chevron Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/Chevron.png";
            }
            if (title == "Devon Energy Corp.")
            {
                stockSymbol = "DVN";
                MyChartPage.nameCompany = "Devon Energy Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/Devon.png";
            }
            if (title == "EOG Resources, Inc.")
            {
                stockSymbol = "EOG";
                MyChartPage.nameCompany = "EOG Resources, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/EOG.png";
            }
            if (title == "Diamondback Energy")
            {
                stockSymbol = "FANG";
                MyChartPage.nameCompany = "Diamondback Energy, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/Diamond.png";
            }
            if (title == "Halliburton")
            {
                stockSymbol = "HAL";
                MyChartPage.nameCompany = "Halliburton Company";
                MyChartPage.saveImageCo = "https://images.example/images/Halliburton.png";
            }
            if (title == "Hess Corporation")
            {
                stockSymbol = "HES";
                MyChartPage.nameCompany = "Hess Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/Hess.png";
            }
            if (title == "Kinder Morgan, Inc.")
            {
                stockSymbol = "KMI";
                MyChartPage.nameCompany = "Kinder Morgan, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/Kinder.png";
            }
            if (title == "Marathon Petroleum")
            {
                stockSymbol = "MPC";
                MyChartPage.nameCompany = "Marathon Petroleum Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/Marathon.png";
            }
            if (title == "ONEOK, Inc.")
            {
                stockSymbol = "OKE";
                MyChartPage.nameCompany = "ONEOK, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/Oneok.png";
            }
            if (title == "Occidental Petroleum")
            {
                stockSymbol = "OXY";
                MyChartPage.nameCompany = "Occidental Petroleum Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/OP.png";
            }
            if (title == "Phillips 66")
            {
                stockSymbol = "PSX";
                MyChartPage.nameCompany = "Phillips 66";
                MyChartPage.saveImageCo = "https://images.example/images/Phillips.png";
            }
            if (title == "Pioneer Natural")
            {
                stockSymbol = "PXD";
                MyChartPage.nameCompany = "Pioneer Natural Resources";
                MyChartPage.saveImageCo = "https://images.example/images/Pioneer.png";
            }
            if (title == "Marathon Oil")
            {
                stockSymbol = "MRO";
                MyChartPage.nameCompany = "Marathon Oil Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/MarathonOil.png";
            }
            if (title == "Schlumberger")
            {
                stockSymbol = "SLB";
                MyChartPage.nameCompany = "Schlumberger Limited";
                MyChartPage.saveImageCo = "https://images.example/images/Schlum.png";
            }
            if (title == "Valero Energy Corp.")
            {
                stockSymbol = "VLO";
                MyChartPage.nameCompany = "Valero Energy Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/Valero.png";
            }
            if (title == "Williams Companies")
            {
                stockSymbol = "WMB";
                MyChartPage.nameCompany = "Williams Companies, Inc.";
                MyChartPage.saveImageCo = "https://images.example/images/Williams.png";
            }
            if (title == "Exxon Mobil Corp.")
            {
                stockSymbol = "XOM";
                MyChartPage.nameCompany = "Exxon Mobil Corporation";
                MyChartPage.saveImageCo = "https://images.example/images/Exxon.png";
            }

            // The symbol is copied to the chart page only after the branches run, so it is the one
            // the matching branch chose.
            MyChartPage.saveStockSymbol = stockSymbol;

            //Chart Page Begin
            quoteUrl = "https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m";

            // Both URLs embed the chosen ticker: the first asks for 5-minute quote data, the
            // second for the daily series that every later date lookup reads.
            dailyPricesUrl = "https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHA_VANTAGE_KEY";

            // Besides showing progress, a running indicator makes the check at the top of this
            // handler ignore further taps until it is stopped.
            styledActivityIndicator.IsRunning = true;

            // The downloads run while the main thread goes on. The second holds the whole daily
            // series, and every date below is parsed from the same string.
            string[] downloads = await this.DownloadPrices(styledActivityIndicator, yahoo, quoteUrl, dailyPricesUrl);
            // A null result ends the tap here without reading any prices or opening the chart
            // page.
            if (downloads == null)
                return;
            // Index 0 holds the quote JSON and index 1 holds the daily series JSON, matching the
            // order the URLs were passed in.
            string quote = downloads[0], downloadPrices = downloads[1];

            // The chain starts one business day before today, and each later date is derived from
            // the one before it, each a day the daily series holds. The first close looked up is
            // therefore from the previous business day, not today.
            DateTime previousDay = DateUtil.PreviousBusinessDay(DateTime.Today, downloadPrices);

            // The month and day are padded to two digits so the key matches the series keys: month
            // 1 and day 5 become "01" and "05", so the key ends in "-01-05".
            string year = previousDay.Year.ToString();
            string month = previousDay.Month.ToString();
            if (month == "1" || month == "2" || month == "3" || month == "4" || month == "5" || month == "6"
                || month == "7" || month == "8" || month == "9")
            {
                // Only one-digit values are padded, so "3" becomes "03" and 10 to 12 stay as they are.
                month = "0" + month;
            }
            string day = previousDay.Day.ToString();
            if (day == "1" || day == "2" || day == "3" || day == "4" || day == "5" || day == "6"
                || day == "7" || day == "8" || day == "9")
            {
                day = "0" + day;
            }

            string date = year + "-" + month + "-" + day;

            // Every date looked up here exists as a key in "Time Series (Daily)", in zero-padded
            // yyyy-MM-dd form such as "2024-03-07". The padding steps above produce that form.
            JObject prices = JToken.Parse(downloadPrices)["Time Series (Daily)"][date].Value<JObject>();

            // Once the lookup is done, date is reused to hold the display form MM/dd/yyyy, so the
            // same day is shown starting "01/05/".
            date = month + "/" + day + "/" + year;
            // The day's properties are kept in their JSON order: open, high, low, close and
            // volume. Index 3 is therefore the close read below.
            var values = prices.Properties().Select(p => p.Value).ToList();

            //Stock Search
            var currentPrice = JsonConvert.DeserializeObject<YahooFinance.Root>(quote).chart.result[0].meta.regularMarketPrice;

            // The current price comes from the meta block of the first chart result in the quote
            // JSON and is stored as text.
            MyChartPage.stockPriceCurrent = currentPrice.ToString();
            //Stock Search

            DateTime dayBefore = DateUtil.PreviousBusinessDay(previousDay, downloadPrices);

            // The same padding, key lookup and display reformatting as above, applied to the
            // business day before previousDay.
            string yearOne = dayBefore.Year.ToString();
            string monthOne = dayBefore.Month.ToString();
            if (monthOne == "1" || monthOne == "2" || monthOne == "3" || monthOne == "4" || monthOne == "5" || monthOne == "6"
                || monthOne == "7" || monthOne == "8" || monthOne == "9")
            {
                monthOne = "0" + monthOne;
            }
            string dayOne = dayBefore.Day.ToString();
            if (dayOne == "1" || dayOne == "2" || dayOne == "3" || dayOne == "4" || dayOne == "5" || dayOne == "6"
                || dayOne == "7" || dayOne == "8" || dayOne == "9")
            {
                dayOne = "0" + dayOne;
            }

            string dateOne = yearOne + "-" + monthOne + "-" + dayOne;

            // The whole daily series string is parsed again for each lookup; a key missing from
            // "Time Series (Daily)" makes the indexer return null, and the Value call then throws.
            JObject pricesOne = JToken.Parse(downloadPrices)["Time Series (Daily)"][dateOne].Value<JObject>();

            dateOne = monthOne + "/" + dayOne + "/" + yearOne;
            var valuesOne = pricesOne.Properties().Select(p => p.Value).ToList();

            //Stock Search Two
            MyChartPage.stockPriceOneDay = values[3].ToString();
            // The OneDay fields get previousDay's close and display date, and the TwoDay fields
            // get dayBefore's, so the numbering counts back from the newest trading day.
            MyChartPage.stockPriceOneDayDate = date;

            MyChartPage.stockPriceTwoDay = valuesOne[3].ToString();
            MyChartPage.stockPriceTwoDayDate = dateOne;
            //Stock Search Two

            DateTime dayTwoBefore = DateUtil.PreviousBusinessDay(dayBefore, downloadPrices);

            // The third date in the chain, handled the same way; it supplies the ThreeDay fields
            // below.
            string yearTwo = dayTwoBefore.Year.ToString();
            string monthTwo = dayTwoBefore.Month.ToString();
            if (monthTwo == "1" || monthTwo == "2" || monthTwo == "3" || monthTwo == "4" || monthTwo == "5" || monthTwo == "6"
                || monthTwo == "7" || monthTwo == "8" || monthTwo == "9")
            {
                monthTwo = "0" + monthTwo;
            }
            string dayTwo = dayTwoBefore.Day.ToString();
            if (dayTwo == "1" || dayTwo == "2" || dayTwo == "3" || dayTwo == "4" || dayTwo == "5" || dayTwo == "6"
                || dayTwo == "7" || dayTwo == "8" || dayTwo == "9")
            {
                dayTwo = "0" + dayTwo;
            }

            string dateTwo = yearTwo + "-" + monthTwo + "-" + dayTwo;

            JObject pricesTwo = JToken.Parse(downloadPrices)["Time Series (Daily)"][dateTwo].Value<JObject>();

            dateTwo = monthTwo + "/" + dayTwo + "/" + yearTwo;
            var valuesTwo = pricesTwo.Properties().Select(p => p.Value).ToList();


            DateTime dayThreeBefore = DateUtil.PreviousBusinessDay(dayTwoBefore, downloadPrices);

            // The fourth date in the chain; its close becomes the FourDay price.
            string yearThree = dayThreeBefore.Year.ToString();
            string monthThree = dayThreeBefore.Month.ToString();
            if (monthThree == "1" || monthThree == "2" || monthThree == "3" || monthThree == "4" || monthThree == "5" || monthThree == "6"
                || monthThree == "7" || monthThree == "8" || monthThree == "9")
            {
                monthThree = "0" + monthThree;
            }
            string dayThree = dayThreeBefore.Day.ToString();
            if (dayThree == "1" || dayThree == "2" || dayThree == "3" || dayThree == "4" || dayThree == "5" || dayThree == "6"
                || dayThree == "7" || dayThree == "8" || dayThree == "9")
            {
                dayThree = "0" + dayThree;
            }

            string dateThree = yearThree + "-" + monthThree + "-" + dayThree;

            JObject pricesThree = JToken.Parse(downloadPrices)["Time Series (Daily)"][dateThree].Value<JObject>();

            dateThree = monthThree + "/" + dayThree + "/" + yearThree;
            var valuesThree = pricesThree.Properties().Select(p => p.Value).ToList();

            //Stock Search Three
            MyChartPage.stockPriceThreeDay = valuesTwo[3].ToString();
            // ThreeDay takes dayTwoBefore's close and FourDay takes dayThreeBefore's, keeping the
            // one-step shift between the field name and the chain variable.
            MyChartPage.stockPriceThreeDayDate = dateTwo;

            MyChartPage.stockPriceFourDay = valuesThree[3].ToString();
            MyChartPage.stockPriceFourDayDate = dateThree;
            //Stock Search Three

            DateTime dayFourBefore = DateUtil.PreviousBusinessDay(dayThreeBefore, downloadPrices);

            // The fifth date in the chain; its close and display date fill the FiveDay fields.
            string yearFour = dayFourBefore.Year.ToString();
            string monthFour = dayFourBefore.Month.ToString();
            if (monthFour == "1" || monthFour == "2" || monthFour == "3" || monthFour == "4" || monthFour == "5" || monthFour == "6"
                || monthFour == "7" || monthFour == "8" || monthFour == "9")
            {
                monthFour = "0" + monthFour;
            }
            string dayFour = dayFourBefore.Day.ToString();
            if (dayFour == "1" || dayFour == "2" || dayFour == "3" || dayFour == "4" || dayFour == "5" || dayFour == "6"
                || dayFour == "7" || dayFour == "8" || dayFour == "9")
            {
                dayFour = "0" + dayFour;
            }

            string dateFour = yearFour + "-" + monthFour + "-" + dayFour;

            JObject pricesFour = JToken.Parse(downloadPrices)["Time Series (Daily)"][dateFour].Value<JObject>();

            dateFour = monthFour + "/" + dayFour + "/" + yearFour;
            var valuesFour = pricesFour.Properties().Select(p => p.Value).ToList();

            DateTime dayFiveBefore = DateUtil.PreviousBusinessDay(dayFourBefore, downloadPrices);

            // dayFiveBefore extends the chain by one more business day, and its key is looked up
            // in the series in the same way.
            string yearFive = dayFiveBefore.Year.ToString();
            string monthFive = dayFiveBefore.Month.ToString();
            if (monthFive == "1" || monthFive == "2" || monthFive == "3" || monthFive == "4" || monthFive == "5" || monthFive == "6"
                || monthFive == "7" || monthFive == "8" || monthFive == "9")
            {
                monthFive = "0" + monthFive;
            }
            string dayFive = dayFiveBefore.Day.ToString();
            if (dayFive == "1" || dayFive == "2" || dayFive == "3" || dayFive == "4" || dayFive == "5" || dayFive == "6"
                || dayFive == "7" || dayFive == "8" || dayFive == "9")
            {
                dayFive = "0" + dayFive;
            }

            string dateFive = yearFive + "-" + monthFive + "-" + dayFive;

            JObject pricesFive = JToken.Parse(downloadPrices)["Time Series (Daily)"][dateFive].Value<JObject>();

            dateFive = monthFive + "/" + dayFive + "/" + yearFive;
            var valuesFive = pricesFive.Properties().Select(p => p.Value).ToList();

            //Stock Search Four
            MyChartPage.stockPriceFiveDay = valuesFour[3].ToString();
            // This is the last static value set before the chart page is created with the tapped
            // frame's title and pushed.
            MyChartPage.stockPriceFiveDayDate = dateFour;
            //Stock Search Four

            //Chart Page End
            await Navigation.PushAsync(new MyChartPage(title));

            // This line is reached only when every download, lookup and the navigation above
            // succeed; DownloadPrices stops the indicator when the prices can't be had.
            styledActivityIndicator.IsRunning = false;
        }

        /// <summary>
        /// Carries one search response out of BingNewsSearch: the body as a JSON string, and the
        /// kept headers keyed by header name.
        /// </summary>
        private struct SearchResult
        {
            public string jsonResult;
            public Dictionary<string, string> relevantHeaders;
        }
    }
}
