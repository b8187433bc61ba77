/*
 * Builds the health-care sector page. On construction it searches Bing News for the sector name
 * and binds the results to the news list, and picking an article opens its URL in an in-app
 * browser page. Tapping a company frame maps the frame to a ticker, downloads an intraday quote
 * and a daily price series, takes prices for the five most recent business days in that series,
 * and pushes a chart page. Values reach the pages it opens through static fields on their classes,
 * so those fields are filled before each page is constructed. The activity indicator shows
 * download progress and also blocks overlapping taps.
 */
using Microcharts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using WatchSector.ViewModels;
using Xamarin.Forms;
namespace WatchSector.Views
{
    public partial class HealthCarePage : ContentPage
    {
        /// <summary>
        /// Sector name used as the news search query. The constructor sets it, and because it is
        /// static it is shared by every instance of this page.
        /// </summary>
        public static string nameCompany { get; set; }

        /// <summary>
        /// Sent in the Ocp-Apim-Subscription-Key header of each news request.
        /// </summary>
        public static string APIKey = "YOUR_BING_SEARCH_KEY";
    
        /// <summary>
        /// News search endpoint; BingNewsSearch appends the escaped query as the q parameter.
        /// </summary>
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";
    
        /// <summary>
        /// Pairs the raw JSON body of a news response with the Bing-specific response headers.
        /// </summary>
        private struct SearchResult
        {
            /// <summary>
            /// Unparsed response body; BtnSearch_Clicked deserializes it into a ResponseModel.
            /// </summary>
            public String jsonResult;
            /// <summary>
            /// Header name to value, keeping only names with the BingAPIs- or X-MSEdge- prefix.
            /// </summary>
            public Dictionary<String, String> relevantHeaders;
        }
        /// <summary>
        /// Ticker picked by the last tap. If a frame's ClassId matches no name in the tap handler,
        /// the ticker from the previous tap is kept, or null on the first tap.
        /// </summary>
        private string stockSymbol;
        /// <summary>
        /// Intraday chart URL for stockSymbol, rebuilt on every tap.
        /// </summary>
        private string quoteUrl;
        /// <summary>
        /// Daily price series URL for stockSymbol, rebuilt on every tap.
        /// </summary>
        private string dailyPricesUrl;
         /// <summary>
         /// One client shared by every download this page starts; it is passed into DownloadPrices
         /// on each tap.
         /// </summary>
         WebClient yahoo = new WebClient();
        MyChartPage e1 = new MyChartPage();

        /// <summary>
        /// The news search is started, not awaited, because a constructor cannot await. The page is
        /// built at once and the list fills in when the search completes.
        /// </summary>
        public HealthCarePage()
        {
            InitializeComponent();
            HealthCarePage.nameCompany = "Health Care";
            // nameCompany must be set before this call, since it is the query the search sends.
            BtnSearch_Clicked();
        }
        /// <summary>
        /// Opens the sector popup for this page's sector.
        /// </summary>
        private async void btnCurrentBadges_Clicked(object sender, EventArgs e)
        {

            // The symbol goes through a static field, so it is assigned before the popup instance
            // is created and pushed.
            RGPopEB.stockSectorSymbol = "XLV";
            await PopupNavigation.PushAsync(new RGPopEB());
        }
        /// <summary>
        /// Fetches news for nameCompany and turns each article into a Value with name, URL and
        /// image. It is async void, so the constructor can start it, but no caller observes when it
        /// finishes.
        /// </summary>
        private async void BtnSearch_Clicked()
        {
            List<Value> articles = new List<Value>();
            // When the search fails there are no articles: the list is hidden and the user alerted.
            var initialresponse = new ResponseModel { value = new List<Value>() };
            try
            {
                // A WebException from the request is caught below and leaves the empty response
                // from above in place, so the loop runs zero times.
                initialresponse = JsonConvert.DeserializeObject<ResponseModel>((await BingNewsSearch(nameCompany)).jsonResult);
            }
            catch (WebException)
            {
            }
            // Builds new Value objects holding only name, url and testIM, which are the fields the
            // list and the selection handler use.
            for (var i = 0; i < initialresponse.value.Count; i++)
            {
                // Articles without an image get a fixed placeholder logo URL, so every row has an
                // image source.
                if (initialresponse.value[i].image != null)
                {
                    articles.Add(new Value { name = initialresponse.value[i].name, url = initialresponse.value[i].url, testIM = initialresponse.value[i].image.thumbnail.contentUrl });
                }
                else
                {
                    // Same fields as above, but with the placeholder image.
                    articles.Add(new Value { name = initialresponse.value[i].name, url = initialresponse.value[i].url, testIM = "https://assets.example/images/SectorGlanceMissLogo.png" });
                }
            }
            // An empty list covers both a failed request and a search that matched nothing; the
            // alert cannot tell them apart.
            if (articles.Count == 0)
            {
                lstnews.IsVisible = false;
                await DisplayAlert("Alert", "news is not available for " + HealthCarePage.nameCompany, "OK");
            }
            // Assigned even when empty, so the list never keeps rows from an earlier search.
            lstnews.ItemsSource = articles;
        }
        /// <summary>
        /// Performs one GET against baseURl and returns the body together with the Bing headers.
        /// Failures propagate as exceptions from GetResponseAsync.
        /// </summary>
        static async Task<SearchResult> BingNewsSearch(String searchQuery)
        {
            // EscapeDataString encodes the query. For example, "Health Care" becomes
            // "Health%20Care", giving ".../news/search?q=Health%20Care".
            var uriQuery = baseURl + "?q=" + Uri.EscapeDataString(searchQuery);

            // Perform the Web request and get the response
            WebRequest request = HttpWebRequest.Create(uriQuery);
            // The endpoint checks this header to authorize the request.
            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;
            // HttpWebRequest raises WebException for error status codes and network failures,
            // which is the exception BtnSearch_Clicked catches.
            HttpWebResponse response = (HttpWebResponse)await request.GetResponseAsync();
            // The whole body is read into memory before the response is disposed below.
            string json = new StreamReader(response.GetResponseStream()).ReadToEnd();

            var searchResult = new SearchResult();
            // Create result object for return
            searchResult.jsonResult = json;
            searchResult.relevantHeaders = new Dictionary<String, String>();

            // Extract Bing HTTP headers
            foreach (String header in response.Headers)
            {
                // Prefix matching is case-sensitive. A header named, for example,
                // "BingAPIs-Market" is kept, and other headers are dropped.
                if (header.StartsWith("BingAPIs-") || header.StartsWith("X-MSEdge-"))
                    searchResult.relevantHeaders[header] = response.Headers[header];
            }
            // Closes the response stream too, which the reader has read to its end.
            response.Dispose();

            // Returned by value, because SearchResult is a struct.
            return searchResult;
        }
        /// <summary>
        /// Opens the selected article's URL in an in-app browser page and then clears the
        /// selection.
        /// </summary>
        private async void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var articleDetailsObject = e.SelectedItem;
            // Setting SelectedItem to null below raises this event again with a null item; this
            // check ends that second call.
            if (articleDetailsObject == null)
                return;
            var item = e.SelectedItem as Value;
            var url = item.url;
            // The browser page reads this static, so it is set before the page is constructed.
            InAppBrowserXaml.nameCompanyTwo = "Health Care";
            await Navigation.PushAsync(new InAppBrowserXaml(url));
            // Clearing the selection lets the same article be tapped again; otherwise re-selecting
            // it would raise no event.
            lstnews.SelectedItem = null;
        }
        /// <summary>
        /// Runs when a company frame is tapped. It fills the chart page's static fields with the
        /// company's details, current price and five daily prices with their dates, then pushes the
        /// chart page.
        /// </summary>
        private async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // A tap while an earlier one still loads is ignored: it would change the values that
            // one is filling.
            if (styledActivityIndicator.IsRunning)
                return;
            // Every tappable frame is a Frame wired to this handler, so the cast holds for them.
            var frame = (Frame)sender;
            // ClassId carries the company label shown on the frame. Each comparison below needs
            // the exact label, case and punctuation included.
            var titleCompany = frame.ClassId;
            // Each line sets the ticker, the name the chart page shows and the logo URL. In some
            // lines the chart name differs from the frame label. At most one line matches, because
            // the labels are distinct.
            if (titleCompany == "Agilent Technologies") { stockSymbol = "A";  MyChartPage.nameCompany = "Agilent Technologies"; MyChartPage.saveImageCo = "https://assets.example/images/Agilent.png"; };
            if (titleCompany == "AbbVie, Inc.") { stockSymbol = "ABBV"; MyChartPage.nameCompany = "AbbVie, Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Abbvie.png"; };
            if (titleCompany == "AmerisourceBergen") { stockSymbol = "ABC"; MyChartPage.nameCompany = "AmerisourceBergen Corporation";   MyChartPage.saveImageCo = "https://assets.example/images/ASB.png"; };
            if (titleCompany == "Abiomed, Inc.") { stockSymbol = "ABMD"; MyChartPage.nameCompany = "Abiomed, Inc.";  MyChartPage.saveImageCo = "https://assets.example/images/Abiomed.png"; };
            if (titleCompany == "Abbott Laboratories") { stockSymbol = "ABT"; MyChartPage.nameCompany = "Abbott Laboratories";  MyChartPage.saveImageCo = "https://assets.example/images/Abbott.png"; };
            if (titleCompany == "Align Technology") { stockSymbol = "ALGN"; MyChartPage.nameCompany = "Align Technology"; MyChartPage.saveImageCo = "https://assets.example/images/Align.png"; };
            if (titleCompany == "Amgen Inc.") { stockSymbol = "AMGN"; MyChartPage.nameCompany = "Amgen Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Amgen.png"; };
            if (titleCompany == "Anthem, Inc.") { stockSymbol = "ANTM"; MyChartPage.nameCompany = "Anthem, Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Anthem.png"; };
            if (titleCompany == "Baxter International") { stockSymbol = "BAX"; MyChartPage.nameCompany = "Baxter International"; MyChartPage.saveImageCo = "https://assets.example/images/Baxter.png"; };
            if (titleCompany == "Becton, Dickinson") { stockSymbol = "BDX"; MyChartPage.nameCompany = "Becton, Dickinson"; MyChartPage.saveImageCo = "https://assets.example/images/Becton.png"; };
            if (titleCompany == "Biogen, Inc.") { stockSymbol = "BIIB"; MyChartPage.nameCompany = "Biogen, Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Biogen.png"; };
            if (titleCompany == "Bio-Rad Laboratories") { stockSymbol = "BIO"; MyChartPage.nameCompany = "Bio-Rad Laboratories";  MyChartPage.saveImageCo = "https://assets.example/images/BioRad.png"; };
            if (titleCompany == "Bristol-Myers Squibb") { stockSymbol = "BMY"; MyChartPage.nameCompany = "Bristol-Myers Squibb";  MyChartPage.saveImageCo = "https://assets.example/images/BMS.png"; };
            if (titleCompany == "Boston Scientific") { stockSymbol = "BSX"; MyChartPage.nameCompany = "Boston Scientific";  MyChartPage.saveImageCo = "https://assets.example/images/BostonScience.png"; };
            if (titleCompany == "Cardinal Health") { stockSymbol = "CAH"; MyChartPage.nameCompany = "Cardinal Health"; MyChartPage.saveImageCo = "https://assets.example/images/CardinalHealth.png"; };
            if (titleCompany == "Cerner Corporation") { stockSymbol = "CERN"; MyChartPage.nameCompany = "Cerner Corporation"; MyChartPage.saveImageCo = "https://assets.example/images/Cerner.png"; };
            if (titleCompany == "Cigna Corporation") { stockSymbol = "CI"; MyChartPage.nameCompany = "Cigna Corporation"; MyChartPage.saveImageCo = "https://assets.example/images/Cigna.png"; };
            if (titleCompany == "Centene Corporation") { stockSymbol = "CNC"; MyChartPage.nameCompany = "Centene Corporation"; MyChartPage.saveImageCo = "https://assets.example/images/Centene.png"; };
            if (titleCompany == "Cooper Companies") { stockSymbol = "COO"; MyChartPage.nameCompany = "Cooper Companies"; MyChartPage.saveImageCo = "https://assets.example/images/Cooper.png"; };
            if (titleCompany == "Charles River Labs") { stockSymbol = "CRL"; MyChartPage.nameCompany = "Charles River Labs"; MyChartPage.saveImageCo = "https://assets.example/images/CharlesRiver.png"; };
            if (titleCompany == "Catalent, Inc.") { stockSymbol = "CTLT"; MyChartPage.nameCompany = "Catalent, Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Catalent.png"; };
            if (titleCompany == "CVS Health Corp.") { stockSymbol = "CVS"; MyChartPage.nameCompany = "CVS Health Corp."; MyChartPage.saveImageCo = "https://assets.example/images/CVS.png"; };
            if (titleCompany == "Quest Diagnostics") { stockSymbol = "DGX"; MyChartPage.nameCompany = "Quest Diagnostics"; MyChartPage.saveImageCo = "https://assets.example/images/Quest.png"; };
            if (titleCompany == "Danaher Corporation") { stockSymbol = "DHR"; MyChartPage.nameCompany = "Danaher Corporation"; MyChartPage.saveImageCo = "https://assets.example/images/Danaher.png"; };
            if (titleCompany == "DaVita Inc.") { stockSymbol = "DVA"; MyChartPage.nameCompany = "DaVita Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Davita.png"; };
            if (titleCompany == "DexCom, Inc.") { stockSymbol = "DXCM"; MyChartPage.nameCompany = "DexCom, Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Dexcom.png"; };
            if (titleCompany == "Edwards Lifesciences") { stockSymbol = "EW"; MyChartPage.nameCompany = "Edwards Lifesciences"; MyChartPage.saveImageCo = "https://assets.example/images/Edwards.png"; };
            if (titleCompany == "Gilead Sciences, Inc.") { stockSymbol = "GILD";MyChartPage.nameCompany = "Gilead Sciences, Inc.";MyChartPage.saveImageCo = "https://assets.example/images/Gilead.png";  };
            if (titleCompany == "HCA Healthcare, Inc.") { stockSymbol = "HCA"; MyChartPage.nameCompany = "HCA Healthcare, Inc.";  MyChartPage.saveImageCo = "https://assets.example/images/HCA.png"; };
            if (titleCompany == "Hologic, Inc.") { stockSymbol = "HOLX";MyChartPage.nameCompany = "Hologic, Inc.";MyChartPage.saveImageCo = "https://assets.example/images/Hologic.png";  };
            if (titleCompany == "Henry Schein, Inc.") { stockSymbol = "HSIC"; MyChartPage.nameCompany = "Henry Schein, Inc."; MyChartPage.saveImageCo = "https://assets.example/images/HS.png"; };
            if (titleCompany == "Humana Inc.") { stockSymbol = "HUM"; MyChartPage.nameCompany = "Humana Inc.";  MyChartPage.saveImageCo = "https://assets.example/images/Humana.png"; };
            if (titleCompany == "IDEXX Laboratories") { stockSymbol = "IDXX"; MyChartPage.nameCompany = "IDEXX Laboratories"; MyChartPage.saveImageCo = "https://assets.example/images/Idexx.png"; };
            if (titleCompany == "Illumina, Inc.") { stockSymbol = "ILMN"; MyChartPage.nameCompany = "Illumina, Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Illumina.png"; };
            if (titleCompany == "Incyte Corporation") { stockSymbol = "INCY"; MyChartPage.nameCompany = "Incyte Corporation"; MyChartPage.saveImageCo = "https://assets.example/images/Incyte.png"; };
            if (titleCompany == "IQVIA Holdings Inc.") { stockSymbol = "IQV"; MyChartPage.nameCompany = "IQVIA Holdings Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Iqvia.png"; };
            if (titleCompany == "Intuitive Surgical, Inc.") { stockSymbol = "ISRG"; MyChartPage.nameCompany = "Intuitive Surgical, Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Intuitive.png"; };
            if (titleCompany == "Johnson & Johnson") { stockSymbol = "JNJ"; MyChartPage.nameCompany = "Johnson & Johnson JNJ"; MyChartPage.saveImageCo = "https://assets.example/images/JJ.png"; };
            if (titleCompany == "Laboratory Corp.") { stockSymbol = "LH";MyChartPage.nameCompany = "Laboratory Corporation of America Holdings";MyChartPage.saveImageCo = "https://assets.example/images/LabA.png";  };
            if (titleCompany == "Eli Lilly and Company") { stockSymbol = "LLY"; MyChartPage.nameCompany = "Eli Lilly and Company"; MyChartPage.saveImageCo = "https://assets.example/images/EliLilly.png"; };
            if (titleCompany == "McKesson Corp.") { stockSymbol = "MCK"; MyChartPage.nameCompany = "McKesson Corp."; MyChartPage.saveImageCo = "https://assets.example/images/Mckesson.png"; };
            if (titleCompany == "Medtronic plc") { stockSymbol = "MDT"; MyChartPage.nameCompany = "Medtronic plc"; MyChartPage.saveImageCo = "https://assets.example/images/Medtronic.png"; };
            if (titleCompany == "Merck & Co., Inc.") { stockSymbol = "MRK"; MyChartPage.nameCompany = "Merck & Co., Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Merck.png"; };
            if (titleCompany == "Moderna, Inc.") { stockSymbol = "MRNA"; MyChartPage.nameCompany = "Moderna, Inc.";  MyChartPage.saveImageCo = "https://assets.example/images/Moderna.png"; };
            if (titleCompany == "Mettler-Toledo") { stockSymbol = "MTD"; MyChartPage.nameCompany = "Mettler-Toledo"; MyChartPage.saveImageCo = "https://assets.example/images/Mettler.png"; };
            if (titleCompany == "Pfizer Inc.") { stockSymbol = "PFE"; MyChartPage.nameCompany = "Pfizer Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Pfizer.png"; };
            if (titleCompany == "PerkinElmer, Inc.") { stockSymbol = "PKI"; MyChartPage.nameCompany = "PerkinElmer, Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Perkinelmer.png"; };
            if (titleCompany == "Perrigo Company plc") { stockSymbol = "PRGO"; MyChartPage.nameCompany = "Perrigo Company plc"; MyChartPage.saveImageCo = "https://assets.example/images/Perrigo.png"; };
            if (titleCompany == "Regeneron") { stockSymbol = "REGN"; MyChartPage.nameCompany = "Regeneron"; MyChartPage.saveImageCo = "https://assets.example/images/Regeneron.png"; };
            if (titleCompany == "ResMed Inc.") { stockSymbol = "RMD"; MyChartPage.nameCompany = "ResMed Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Resmed.png"; };
            if (titleCompany == "STERIS plc") { stockSymbol = "STE"; MyChartPage.nameCompany = "STERIS plc"; MyChartPage.saveImageCo = "https://assets.example/images/Steris.png"; };
            if (titleCompany == "Stryker Corporation") { stockSymbol = "SYK"; MyChartPage.nameCompany = "Stryker Corporation"; MyChartPage.saveImageCo = "https://assets.example/images/Stryker.png"; };
            if (titleCompany == "Bio-Techne Corp.") { stockSymbol = "TECH"; MyChartPage.nameCompany = "Bio-Techne Corp."; MyChartPage.saveImageCo = "https://assets.example/images/BioTechne.png"; };
            if (titleCompany == "Teleflex Inc.") { stockSymbol = "TFX"; MyChartPage.nameCompany = "Teleflex Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Teleflex.png"; };
            if (titleCompany == "Thermo Fisher") { stockSymbol = "TMO"; MyChartPage.nameCompany = "Thermo Fisher"; MyChartPage.saveImageCo = "https://assets.example/images/ThermoFisher.png"; };
            if (titleCompany == "Universal Health") { stockSymbol = "UHS"; MyChartPage.nameCompany = "Universal Health UHS"; MyChartPage.saveImageCo = "https://assets.example/images/UHS.png"; };
            if (titleCompany == "UnitedHealth Group") { stockSymbol = "UNH"; MyChartPage.nameCompany = "UnitedHealth Group"; MyChartPage.saveImageCo = "https://assets.example/images/UnitedHealth.png"; };
            if (titleCompany == "Vertex Pharma") { stockSymbol = "VRTX"; MyChartPage.nameCompany = "Vertex Pharmaceutical"; MyChartPage.saveImageCo = "https://assets.example/images/Vertex.png"; };
            if (titleCompany == "Viatris Inc.") { stockSymbol = "VTRS"; MyChartPage.nameCompany = "Viatris Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Viatris.png"; };
            if (titleCompany == "Waters Corporation") { stockSymbol = "WAT"; MyChartPage.nameCompany = "Waters Corporation"; MyChartPage.saveImageCo = "https://assets.example/images/Waters.png"; };
            if (titleCompany == "West Pharmaceutical") { stockSymbol = "WST"; MyChartPage.nameCompany = "West Pharmaceutical"; MyChartPage.saveImageCo = "https://assets.example/images/WestPharma.png"; };
            if (titleCompany == "DENTSPLY SIRONA") { stockSymbol = "XRAY"; MyChartPage.nameCompany = "DENTSPLY SIRONA Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Dentsply.png"; };
            if (titleCompany == "Zimmer Biomet") { stockSymbol = "ZBH"; MyChartPage.nameCompany = "Zimmer Biomet"; MyChartPage.saveImageCo = "https://assets.example/images/Zimmer.png"; };
            if (titleCompany == "Zoetis Inc.") { stockSymbol = "ZTS"; MyChartPage.nameCompany = "Zoetis Inc."; MyChartPage.saveImageCo = "https://assets.example/images/Zoetis.png"; };




            // Passes the ticker to the chart page by a static, like the name and logo above.
            MyChartPage.saveStockSymbol = stockSymbol;
            // The intraday quote uses 5-minute intervals. Only regularMarketPrice is read from it
            // below.
            quoteUrl = "https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m";
            // The daily series holds one entry per trading day, keyed by date.
            dailyPricesUrl ="https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol="+stockSymbol+"&apikey=YOUR_ALPHAVANTAGE_KEY";
            // Set before the download starts; from now on the check at the top of this handler
            // turns away further taps.
            styledActivityIndicator.IsRunning = true;
            // Returns the intraday quote JSON at index 0 and the daily series JSON at index 1. A
            // null result means there is nothing to show.
            string[] downloads = await this.DownloadPrices(styledActivityIndicator, yahoo, quoteUrl, dailyPricesUrl);
            // Returns without touching the chart page's statics or opening it.
            if (downloads == null)
                return;
            // Index order matches the URLs passed in: quote first, then daily prices.
            string newQuote = downloads[0], dailyStockPrices = downloads[1];
            // The daily series is passed along with today's date, so the chosen day can depend on
            // which dates the data holds. The result must exist as a key in "Time Series (Daily)",
            // or the lookup below gives null and Properties() throws.
            DateTime lastBusinessDay = DateUtil.PreviousBusinessDay(DateTime.Today, dailyStockPrices);
            String getYear = lastBusinessDay.Year.ToString();
            String getMonth = lastBusinessDay.Month.ToString();
            // Pads single-digit months to two digits, so month 3 becomes "03" while 10 to 12 stay
            // as they are. The same padding is repeated for days and for each of the five dates.
            if (getMonth == "1" || getMonth == "2" || getMonth == "3" || getMonth == "4" || getMonth == "5" || getMonth == "6"
                || getMonth == "7" || getMonth == "8" || getMonth == "9"
                )
            {

                getMonth = "0" + getMonth;

            }
            String getDay = lastBusinessDay.Day.ToString();
            if (getDay == "1" || getDay == "2" || getDay == "3" || getDay == "4" || getDay == "5" || getDay == "6"
                  || getDay == "7" || getDay == "8" || getDay == "9"
                  )
            {
                getDay = "0" + getDay;
            }
            // With month 3 and day 5, this builds the key "<year>-03-05", the yyyy-MM-dd form used
            // by the series keys.
            String lastBusDate = getYear + "-" + getMonth + "-" + getDay;
            // Gets the one day's object out of the series. The cast and the later Properties()
            // call need the key to be present.
            JObject dayPrices = (JObject)JObject.Parse(dailyStockPrices)["Time Series (Daily)"][lastBusDate];
            // Keeps the day's field values in document order, so later code reads them by position
            // rather than by name.
            List<JToken> retPrices = dayPrices.Properties().Select(p => p.Value).ToList();
            // The same variable is reused for the MM/dd/yyyy form shown on the chart page, for
            // example "03/05/<year>".
            lastBusDate = getMonth + "/" + getDay + "/" + getYear;
            // Only the first chart result is read; an empty result array would make the index
            // below throw.
            WatchSector.YahooFinance.Root root = JsonConvert.DeserializeObject<WatchSector.YahooFinance.Root>(newQuote);
            // ToString uses the current culture, so the decimal separator shown follows the device
            // settings.
            Double currentPrice = root.chart.result[0].meta.regularMarketPrice;
            MyChartPage.stockPriceCurrent = currentPrice.ToString();
            // Each following date is the business day before the previous one, found with the same
            // series. This gives five dates, from the most recent day back to the fifth.
            DateTime dayOfWeekPrior = DateUtil.PreviousBusinessDay(lastBusinessDay, dailyStockPrices);
            String getYearTwo = dayOfWeekPrior.Year.ToString();
            String getMonthTwo = dayOfWeekPrior.Month.ToString();
            if (getMonthTwo == "1" || getMonthTwo == "2" || getMonthTwo == "3" || getMonthTwo == "4" || getMonthTwo == "5" || getMonthTwo == "6"
               || getMonthTwo == "7" || getMonthTwo == "8" || getMonthTwo == "9"
               )
            {

                getMonthTwo = "0" + getMonthTwo;

            }
            String getDayTwo = dayOfWeekPrior.Day.ToString();
            if (getDayTwo == "1" || getDayTwo == "2" || getDayTwo == "3" || getDayTwo == "4" || getDayTwo == "5" || getDayTwo == "6"
                  || getDayTwo == "7" || getDayTwo == "8" || getDayTwo == "9"
                  )
            {
                getDayTwo = "0" + getDayTwo;
            }
            String secondBusDate = getYearTwo + "-" + getMonthTwo + "-" + getDayTwo;
            // The series JSON is parsed again for each date, and every lookup needs its key to be
            // present.
            JObject dayPricesTwo = (JObject)JObject.Parse(dailyStockPrices)["Time Series (Daily)"][secondBusDate];
            secondBusDate = getMonthTwo + "/" + getDayTwo + "/" + getYearTwo;
            List<JToken> retPricesTwo = dayPricesTwo.Properties().Select(p => p.Value).ToList();
            // Index 3 is the fourth field of the day's entry. The same position is used for all
            // five days, so they stay comparable.
            MyChartPage.stockPriceOneDay = retPrices[3].ToString();
            MyChartPage.stockPriceOneDayDate = lastBusDate;
            // Price and date for the second most recent business day are stored as a pair.
            MyChartPage.stockPriceTwoDay = retPricesTwo[3].ToString();
            MyChartPage.stockPriceTwoDayDate = secondBusDate;

            ///third stock price

            DateTime dayOfWeekPriorTwo = DateUtil.PreviousBusinessDay(dayOfWeekPrior, dailyStockPrices);
            // Third date back, padded and formatted in the same way as the first two.
            String getYearThree = dayOfWeekPriorTwo.Year.ToString();
            String getMonthThree = dayOfWeekPriorTwo.Month.ToString();
            if (getMonthThree == "1" || getMonthThree == "2" || getMonthThree == "3" || getMonthThree == "4" || getMonthThree == "5" || getMonthThree == "6"
      || getMonthThree == "7" || getMonthThree == "8" || getMonthThree == "9"
      )
            {

                getMonthThree = "0" + getMonthThree;

            }
            String getDayThree = dayOfWeekPriorTwo.Day.ToString();
            if (getDayThree == "1" || getDayThree == "2" || getDayThree == "3" || getDayThree == "4" || getDayThree == "5" || getDayThree == "6"
                  || getDayThree == "7" || getDayThree == "8" || getDayThree == "9"
                  )
            {
                getDayThree = "0" + getDayThree;
            }
            String thirdBusDate = getYearThree + "-" + getMonthThree + "-" + getDayThree;
            JObject dayPricesThree = (JObject)JObject.Parse(dailyStockPrices)["Time Series (Daily)"][thirdBusDate];
            thirdBusDate = getMonthThree + "/" + getDayThree + "/" + getYearThree;
            List<JToken> retPricesThree = dayPricesThree.Properties().Select(p => p.Value).ToList();

            ///fourth stock price
            DateTime dayOfWeekPriorThree = DateUtil.PreviousBusinessDay(dayOfWeekPriorTwo, dailyStockPrices);
            // Fourth date back, derived from the third.
            String getYearFour = dayOfWeekPriorThree.Year.ToString();
            String getMonthFour = dayOfWeekPriorThree.Month.ToString();
            if (getMonthFour == "1" || getMonthFour == "2" || getMonthFour == "3" || getMonthFour == "4" || getMonthFour == "5" || getMonthFour == "6"
      || getMonthFour == "7" || getMonthFour == "8" || getMonthFour == "9"
      )
            {

                getMonthFour = "0" + getMonthFour;

            }
            String getDayFour = dayOfWeekPriorThree.Day.ToString();
            if (getDayFour == "1" || getDayFour == "2" || getDayFour == "3" || getDayFour == "4" || getDayFour == "5" || getDayFour == "6"
                  || getDayFour == "7" || getDayFour == "8" || getDayFour == "9"
                  )
            {
                getDayFour = "0" + getDayFour;
            }
            String fourthBusDate = getYearFour + "-" + getMonthFour + "-" + getDayFour;
            JObject dayPricesFour = (JObject)JObject.Parse(dailyStockPrices)["Time Series (Daily)"][fourthBusDate];
            fourthBusDate = getMonthFour + "/" + getDayFour + "/" + getYearFour;
            List<JToken> retPricesFour = dayPricesFour.Properties().Select(p => p.Value).ToList();

            ///fifth stock price
            DateTime dayOfWeekPriorFour = DateUtil.PreviousBusinessDay(dayOfWeekPriorThree, dailyStockPrices);
            // Fifth and last date back, derived from the fourth.
            String getYearFive = dayOfWeekPriorFour.Year.ToString();
            String getMonthFive = dayOfWeekPriorFour.Month.ToString();
            if (getMonthFive == "1" || getMonthFive == "2" || getMonthFive == "3" || getMonthFive == "4" || getMonthFive == "5" || getMonthFive == "6"
      || getMonthFive == "7" || getMonthFive == "8" || getMonthFive == "9"
      )
            {

                getMonthFive = "0" + getMonthFive;

            }
            String getDayFive = dayOfWeekPriorFour.Day.ToString();
            if (getDayFive == "1" || getDayFive == "2" || getDayFive == "3" || getDayFive == "4" || getDayFive == "5" || getDayFive == "6"
                  || getDayFive == "7" || getDayFive == "8" || getDayFive == "9"
                  )
            {
                getDayFive = "0" + getDayFive;
            }
            String fiveBusDate = getYearFive + "-" + getMonthFive + "-" + getDayFive;
            JObject dayPricesFive = (JObject)JObject.Parse(dailyStockPrices)["Time Series (Daily)"][fiveBusDate];
            fiveBusDate = getMonthFive + "/" + getDayFive + "/" + getYearFive;
            List<JToken> retPricesFive = dayPricesFive.Properties().Select(p => p.Value).ToList();
              // These fields are assigned only after all five lookups succeed. An exception in any
              // lookup leaves them with the values from the last company opened.
              MyChartPage.stockPriceThreeDay = retPricesThree[3].ToString();
              MyChartPage.stockPriceThreeDayDate = thirdBusDate;
              MyChartPage.stockPriceFourDay = retPricesFour[3].ToString();
              MyChartPage.stockPriceFourDayDate = fourthBusDate;
              MyChartPage.stockPriceFiveDay = retPricesFive[3].ToString();
              MyChartPage.stockPriceFiveDayDate = fiveBusDate;
            // All statics are set before the chart page is constructed, and the page also receives
            // the tapped label.
            await Navigation.PushAsync(new MyChartPage(titleCompany));
            // The indicator stops only after the push completes, so taps stay blocked while the
            // chart page is opening.
            styledActivityIndicator.IsRunning = false;
        }
            }
        }
