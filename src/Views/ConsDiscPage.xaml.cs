/*
 * A page for one market sector that shows sector news and opens a chart page for a chosen company.
 * Construction starts a news search for the sector name, and the results fill the news list.
 * Tapping an article opens it in the in-app browser. Tapping a company's frame maps the frame's
 * ClassId to a ticker, display name and logo, then downloads an intraday quote and a daily price
 * series. From these it takes the current price and one field for each of five chained business
 * days. All of these values go into static fields of MyChartPage before that page is built and
 * pushed, so those fields must be filled first.
 */
using Microcharts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WatchSector.YahooFinance;
using Page = Xamarin.Forms.Page;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsDiscPage : ContentPage
    {
        /// <summary>
        /// Static, so every instance of this page shares the value. The constructor sets it to the
        /// sector name, and BtnSearch_Clicked reads it as both the news query and the text of its
        /// alert.
        /// </summary>
        public static String nameCompany { get; set; }
        /// <summary>
        /// This one client instance is handed to DownloadPrices on every company tap. Overlapping
        /// taps are kept apart by the activity-indicator guard in the tap handler.
        /// </summary>
        WebClient yahoo = new WebClient();
        MyChartPage e1 = new MyChartPage();
        /// <summary>
        /// Set on each company tap and kept between taps. If a ClassId matches no branch of the tap
        /// handler's chain, the previous tap's symbol is used again, or null on the first tap.
        /// </summary>
        string stockSymbol;
        /// <summary>
        /// Rebuilt from stockSymbol on every tap just before the download. Only DownloadPrices
        /// consumes it.
        /// </summary>
        string quoteUrl;
        string dailyPricesUrl;
        public static string APIKey = "YOUR_BING_SEARCH_KEY";
        /// <summary>
        /// The news query is appended to this base as a "q" parameter by BingNewsSearch.
        /// </summary>
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";


        /// <summary>
        /// nameCompany must be assigned before BtnSearch_Clicked runs, because the search reads the
        /// static field rather than taking a parameter.
        /// </summary>
        public ConsDiscPage()
        {
            InitializeComponent();
            nameCompany = "Consumer Discretionary";
            // BingNewsSearch is awaited, so the constructor returns before the articles arrive.
            BtnSearch_Clicked();
        }

        /// <summary>
        /// The static sector symbol is assigned before the popup is constructed. The popup can
        /// therefore read it during its own construction. The indicator stays on until PushAsync
        /// completes.
        /// </summary>
        private async void btnCurrentBadges_Clicked(object sender, EventArgs e)
        {          
            styledActivityIndicator.IsRunning = true;
            RGPopEB.stockSectorSymbol = "XLY";
            await PopupNavigation.PushAsync(new RGPopEB(), true);
            styledActivityIndicator.IsRunning = false;
        }

        /// <summary>
        /// Runs as async void. The caller gets control back at the first await, and the list is
        /// filled later on the UI context. Exceptions other than WebException are not caught here.
        /// </summary>
        async void BtnSearch_Clicked()
        {
            // A fresh list on every call; the ListView gets this new instance rather than having
            // an existing collection changed.
            List<Value> articles = new List<Value>();

            // When the search fails there are no articles: the list is hidden and the user alerted.
            ResponseModel translatedObject = new ResponseModel { value = new List<Value>() };
            // Only the request and deserialization are guarded. A WebException leaves
            // translatedObject holding the empty list created above, so the loop below adds
            // nothing.
            try
            {
                // The query is the sector name in nameCompany, not a company name, so every
                // company on this page shares one set of headlines.
                SearchResult result = await BingNewsSearch(nameCompany);

                translatedObject = JsonConvert.DeserializeObject<ResponseModel>(result.jsonResult);
            }
            catch (WebException)
            {
            }

            // Copies only the name, the link and a thumbnail URL of each result into new Value
            // objects. Those three are all that the list and the selection handler use.
            for (int i = 0; i < translatedObject.value.Count; i++)
            {
                // Results without an image get the fixed fallback logo below, so every row has an
                // image source.
                if (translatedObject.value[i].image != null)
                {
                    articles.Add(new Value { name = translatedObject.value[i].name, url = translatedObject.value[i].url, testIM = translatedObject.value[i].image.thumbnail.contentUrl });
                }
                else
                {
                    articles.Add(new Value { name = translatedObject.value[i].name, url = translatedObject.value[i].url, testIM = "https://assets.example/images/SectorGlanceMissLogo.png" });
                }
            }
            // An empty list covers both a failed request and a successful search with no results.
            // In either case the list is hidden and the alert awaited.
            if (articles.Count == 0)
            {
                lstnews.IsVisible = false;
                await DisplayAlert("Alert", "news is not available for " + nameCompany, "OK");
            }
            // Assigned even when empty, so the ListView's source is replaced on every run.
            lstnews.ItemsSource = articles;

        }

        /// <summary>
        /// Runs one news query and returns the raw JSON body together with the service's own
        /// response headers. The calling thread goes on until the response is read.
        /// </summary>
        static async Task<SearchResult> BingNewsSearch(string searchQuery)
        {
            // Construct the search request URI.
            String uriQuery = baseURl + "?q=" + Uri.EscapeDataString(searchQuery);

            // Uri.EscapeDataString percent-encodes the query, so "Consumer Discretionary" is sent
            // as "Consumer%20Discretionary".
            WebRequest request = WebRequest.Create(uriQuery);
            // The key travels as a request header, not in the query string.
            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;
            // A non-success status makes GetResponseAsync throw WebException, which
            // BtnSearch_Clicked catches.
            HttpWebResponse response = (HttpWebResponse)await request.GetResponseAsync();
            // The whole body is read into one string, which DeserializeObject in the caller
            // parses.
            string responseContent = new StreamReader(response.GetResponseStream()).ReadToEnd();

            // Create result object for return.
            var searchResult = new SearchResult()
            {
                jsonResult = responseContent,
                relevantHeaders = new Dictionary<String, String>()
            };

            // Extract Bing HTTP headers.
            foreach (String header in response.Headers)
            {
                // StartsWith here is case-sensitive, so only headers with exactly these prefixes
                // are kept. A repeated header name overwrites the earlier entry through the
                // indexer.
                if (header.StartsWith("BingAPIs-") || header.StartsWith("X-MSEdge-"))
                {
                    searchResult.relevantHeaders[header] = response.Headers[header];
                }
            }
            // Closes the response stream too, which the reader has read to its end.
            response.Dispose();

            // The body is returned unparsed; the caller deserializes it into ResponseModel.
            return searchResult;
        }

        /// <summary>
        /// Opens the tapped article in an in-app browser page and then clears the selection.
        /// </summary>
        private async void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection at the end of this handler raises the event again with null.
            // This guard stops that second call from navigating.
            if (e.SelectedItem == null)
            {
                return; //ItemSelected is called on deselection, which results in SelectedItem being set to null
            }

            var item = e.SelectedItem as Value;
            var url = item.url;

            // A static field on the browser page is assigned before the page is constructed, in
            // the same way as the popup symbol above.
            InAppBrowserXaml.nameCompanyTwo = "Consumer Discretionary";

            // The selection is cleared only after the push completes. Without that reset, tapping
            // the same article again would not raise ItemSelected.
            await Navigation.PushAsync(new InAppBrowserXaml(url));

            lstnews.SelectedItem = null;
        }

       

        /// <summary>
        /// Turns a tapped company frame into chart data for MyChartPage and navigates there. Most
        /// of the work is building dated keys into the daily series.
        /// </summary>
        async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // A tap while an earlier one still loads is ignored: it would change the values that
            // one is filling.
            if (styledActivityIndicator.IsRunning)
                return;
            // The frame's ClassId is the only key. It must equal one of the strings below exactly,
            // including case and punctuation.
            var companyname = ((Xamarin.Forms.Frame)sender).ClassId;

            // Each of the following ifs is separate, with no else. Every comparison is evaluated,
            // and at most one can match, because the strings differ.
            if (companyname == "Advance Auto Parts")
            {
                // Each branch sets three things together: the ticker, the name MyChartPage shows,
                // and the logo MyChartPage uses.
                stockSymbol = "AAP";
                MyChartPage.nameCompany = "Advance Auto Parts";
                MyChartPage.saveImageCo = "AAP.png";
            }
            if (companyname == "Amazon.com, Inc.")
            {
                stockSymbol = "AMZN";
                MyChartPage.nameCompany = "Amazon.com, Inc.";
                MyChartPage.saveImageCo = "Amazon.png";
            }
            if (companyname == "APTIV, PLC")
            {
                stockSymbol = "APTV";
                MyChartPage.nameCompany = "APTIV, PLC";
                MyChartPage.saveImageCo = "Aptiv.png";
            }
            if (companyname == "Autozone")
            {
                stockSymbol = "AZO";
                MyChartPage.nameCompany = "Autozone";
                MyChartPage.saveImageCo = "Autozone.png";
            }
            if (companyname == "Best Buy")
            {
                stockSymbol = "BBY";
                MyChartPage.nameCompany = "Best Buy";
                MyChartPage.saveImageCo = "BestBuy.png";
            }
            if (companyname == "Booking Holdings")
            {
                stockSymbol = "BKNG";
                MyChartPage.nameCompany = "Booking Holdings";
                MyChartPage.saveImageCo = "Booking.png";
            }
            if (companyname == "Borgwarner, Inc.")
            {
                stockSymbol = "BWA";
                MyChartPage.nameCompany = "Borgwarner, Inc.";
                MyChartPage.saveImageCo = "Borgwarner.png";
            }
            if (companyname == "Carnival Corporation")
            {
                stockSymbol = "CCL";
                MyChartPage.nameCompany = "Carnival Corporation";
                MyChartPage.saveImageCo = "Carnival.png";
            }
            if (companyname == "Chipotle Grill")
            {
                stockSymbol = "CMG";
                MyChartPage.nameCompany = "Chipotle Grill";
                MyChartPage.saveImageCo = "Chipotle.png";
            }
            if (companyname == "Caesars Ent.")
            {
                stockSymbol = "CZR";
                MyChartPage.nameCompany = "Caesars Ent.";
                MyChartPage.saveImageCo = "Caesars.png";
            }
            if (companyname == "Dollar General")
            {
                stockSymbol = "DG";
                MyChartPage.nameCompany = "Dollar General";
                MyChartPage.saveImageCo = "Dollar.png";
            }
            if (companyname == "Garmin")
            {
                stockSymbol = "GRMN";
                MyChartPage.nameCompany = "Garmin";
                MyChartPage.saveImageCo = "Garmin.png";
            }
            if (companyname == "Hasbro")
            {
                stockSymbol = "HAS";
                MyChartPage.nameCompany = "Hasbro";
                MyChartPage.saveImageCo = "Hasbro.png";
            }
            if (companyname == "D.R Horton")
            {
                stockSymbol = "DHI";
                MyChartPage.nameCompany = "D.R Horton";
                MyChartPage.saveImageCo = "DRhorton.png";
            }
            if (companyname == "Dollar Tree")
            {
                stockSymbol = "DLTR";
                MyChartPage.nameCompany = "Dollar Tree";
                MyChartPage.saveImageCo = "DollarTree.png";
            }
            if (companyname == "Domino's Pizza")
            {
                stockSymbol = "DPZ";
                MyChartPage.nameCompany = "Domino's Pizza";
                MyChartPage.saveImageCo = "Dominos.png";
            }
            if (companyname == "Darden Restaurants")
            {
                stockSymbol = "DRI";
                MyChartPage.nameCompany = "Darden Restaurants";
                MyChartPage.saveImageCo = "Darden.png";
            }
            if (companyname == "Ebay, Inc.")
            {
                stockSymbol = "EBAY";
                MyChartPage.nameCompany = "Ebay, Inc.";
                MyChartPage.saveImageCo = "Ebay.png";
            }
            if (companyname == "Etsy, Inc.")
            {
                stockSymbol = "ETSY";
                MyChartPage.nameCompany = "Etsy, Inc.";
                MyChartPage.saveImageCo = "Etsy.png";
            }
            if (companyname == "Expedia Group")
            {
                stockSymbol = "EXPE";
                MyChartPage.nameCompany = "Expedia Group";
                MyChartPage.saveImageCo = "Expedia.png";
            }
            if (companyname == "Ford Motor Co.")
            {
                // The display name here is longer than the ClassId: "Ford Motor Co." becomes "Ford
                // Motor Company".
                stockSymbol = "F";
                MyChartPage.nameCompany = "Ford Motor Company";
                MyChartPage.saveImageCo = "Ford.png";
            }
            if (companyname == "General Motors")
            {
                stockSymbol = "GM";
                MyChartPage.nameCompany = "General Motors";
                MyChartPage.saveImageCo = "GeneralMotors.png";
            }
            if (companyname == "Genuine Parts")
            {
                stockSymbol = "GPC";
                MyChartPage.nameCompany = "Genuine Parts";
                MyChartPage.saveImageCo = "GenuineParts.png";
            }
            if (companyname == "Gap Inc.")
            {
                stockSymbol = "GPS";
                MyChartPage.nameCompany = "Gap Inc.";
                MyChartPage.saveImageCo = "Gap.png";
            }
            if (companyname == "Hanesbrands")
            {
                stockSymbol = "HBI";
                MyChartPage.nameCompany = "Hanesbrands";
                MyChartPage.saveImageCo = "Hanesbrands.png";
            }
            if (companyname == "Home Depot")
            {
                stockSymbol = "HD";
                MyChartPage.nameCompany = "Home Depot";
                MyChartPage.saveImageCo = "HomeDepot.png";
            }
            if (companyname == "Hilton Holdings")
            {
                stockSymbol = "HLT";
                MyChartPage.nameCompany = "Hilton Holdings";
                // From this branch on, saveImageCo holds a full URL instead of a bare file name,
                // so MyChartPage receives both forms.
                MyChartPage.saveImageCo = "https://assets.example/images/Hilton.png";
            }
            if (companyname == "Carmax, Inc.")
            {
                stockSymbol = "KMX";
                MyChartPage.nameCompany = "Carmax, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Carmax.png";
            }
            if (companyname == "Leggett & Platt")
            {
                stockSymbol = "LEG";
                MyChartPage.nameCompany = "Leggett & Platt";
                MyChartPage.saveImageCo = "https://assets.example/images/Legget.png";
            }
            if (companyname == "Lennar Corp.")
            {
                stockSymbol = "LEN";
                MyChartPage.nameCompany = "Lennar Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/Lennar.png";
            }
            if (companyname == "LKQ Corp.")
            {
                stockSymbol = "LKQ";
                MyChartPage.nameCompany = "LKQ Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/LKQ.png";
            }
            if (companyname == "Lowe's Companies")
            {
                stockSymbol = "LOW";
                MyChartPage.nameCompany = "Lowe's Companies";
                MyChartPage.saveImageCo = "https://assets.example/images/Lowes.png";
            }
            if (companyname == "Las Vegas Sands")
            {
                stockSymbol = "LVS";
                MyChartPage.nameCompany = "Las Vegas Sands";
                MyChartPage.saveImageCo = "https://assets.example/images/LVSands.png";
            }
            if (companyname == "Marriott Int. Co.")
            {
                stockSymbol = "MAR";
                MyChartPage.nameCompany = "Marriott Int. Co.";
                MyChartPage.saveImageCo = "https://assets.example/images/Marriott.png";
            }
            if (companyname == "McDonald's Corp.")
            {
                stockSymbol = "MCD";
                MyChartPage.nameCompany = "McDonald's Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/Mcdonalds.png";
            }
            if (companyname == "MGM Resorts")
            {
                stockSymbol = "MGM";
                MyChartPage.nameCompany = "MGM Resorts";
                MyChartPage.saveImageCo = "https://assets.example/images/MGMResorts.png";
            }
            if (companyname == "Mohawk Industries")
            {
                stockSymbol = "MHK";
                MyChartPage.nameCompany = "Mohawk Industries";
                MyChartPage.saveImageCo = "https://assets.example/images/Mohawk.png";
            }
            // Here the ClassId "NCL" maps to the display name "Norwegian Cruise Line".
            // MyChartPage's constructor still receives "NCL" as companyname.
            if (companyname == "NCL")
            {
                stockSymbol = "NCLH";
                MyChartPage.nameCompany = "Norwegian Cruise Line";
                MyChartPage.saveImageCo = "https://assets.example/images/NCL.png";
            }
            if (companyname == "Nike, Inc.")
            {
                stockSymbol = "NKE";
                MyChartPage.nameCompany = "Nike, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Nike.png";
            }
            if (companyname == "NVR, Inc.")
            {
                stockSymbol = "NVR";
                MyChartPage.nameCompany = "NVR, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/NVR.png";
            }
            if (companyname == "Newell Brands")
            {
                stockSymbol = "NWL";
                MyChartPage.nameCompany = "Newell Brands";
                MyChartPage.saveImageCo = "https://assets.example/images/NewellBrands.png";
            }
            if (companyname == "O'Reilly Automotive")
            {
                stockSymbol = "ORLY";
                MyChartPage.nameCompany = "O'Reilly Automotive";
                MyChartPage.saveImageCo = "https://assets.example/images/Oreilly.png";
            }
            if (companyname == "Penn National")
            {
                stockSymbol = "PENN";
                MyChartPage.nameCompany = "Penn National";
                MyChartPage.saveImageCo = "https://assets.example/images/Penn.png";
            }
            if (companyname == "Pultegroup, Inc.")
            {
                stockSymbol = "PHM";
                MyChartPage.nameCompany = "Pultegroup, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/PulteGoup.png";
            }
            if (companyname == "Pool Corporation")
            {
                stockSymbol = "POOL";
                MyChartPage.nameCompany = "Pool Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Pool.png";
            }
            if (companyname == "PVH Corporation")
            {
                stockSymbol = "PVH";
                MyChartPage.nameCompany = "PVH Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/PVH.png";
            }
            if (companyname == "Royal Caribbean")
            {
                stockSymbol = "RCL";
                MyChartPage.nameCompany = "Royal Caribbean";
                MyChartPage.saveImageCo = "https://assets.example/images/RC.png";
            }
            if (companyname == "Ralph Lauren Corp.")
            {
                stockSymbol = "RL";
                MyChartPage.nameCompany = "Ralph Lauren Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/RL.png";
            }
            if (companyname == "Ross Stores, Inc.")
            {
                stockSymbol = "ROST";
                MyChartPage.nameCompany = "Ross Stores, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Ross.png";
            }           
            if (companyname == "Starbucks Corp.")
            {
                stockSymbol = "SBUX";
                MyChartPage.nameCompany = "Starbucks Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/Starbucks.png";
            }
            if (companyname == "Target Corporation")
            {
                stockSymbol = "TGT";
                MyChartPage.nameCompany = "Target Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Target.png";
            }
            if (companyname == "TJX Companies, Inc.")
            {
                stockSymbol = "TJX";
                MyChartPage.nameCompany = "TJX Companies, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/TJX.png";
            }
            if (companyname == "Tapestry, Inc.")
            {
                stockSymbol = "TPR";
                MyChartPage.nameCompany = "Tapestry, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Tapestry.png";
            }
            if (companyname == "Tractor Supply Co.")
            {
                stockSymbol = "TSCO";
                MyChartPage.nameCompany = "Tractor Supply Co.";
                MyChartPage.saveImageCo = "https://assets.example/images/Tractor.png";
            }
            if (companyname == "Tesla, Inc.")
            {
                stockSymbol = "TSLA";
                MyChartPage.nameCompany = "Tesla, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/TeslaNew.png";
            }
            if (companyname == "Under Armour, Inc.")
            {
                stockSymbol = "UA";
                MyChartPage.nameCompany = "Under Armour, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/UA.png";
            }
            if (companyname == "Ulta Beauty, Inc.")
            {
                stockSymbol = "ULTA";
                MyChartPage.nameCompany = "Ulta Beauty, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Ulta.png";
            }
            if (companyname == "V.F. Corporation")
            {
                stockSymbol = "VFC";
                MyChartPage.nameCompany = "V.F. Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/VF.png";
            }
            if (companyname == "Whirlpool Corp.")
            {
                stockSymbol = "WHR";
                MyChartPage.nameCompany = "Whirlpool Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/Whirlpool.png";
            }
            if (companyname == "Wynn Resorts")
            {
                stockSymbol = "WYNN";
                MyChartPage.nameCompany = "Wynn Resorts";
                MyChartPage.saveImageCo = "https://assets.example/images/Wynn.png";
            }
            if (companyname == "Yum! Brands, Inc.")
            {
                stockSymbol = "YUM";
                MyChartPage.nameCompany = "Yum! Brands, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Yum.png";
            }
            // This company uses the same fallback logo URL that the news list uses for articles
            // without images.
            if (companyname == "Bath & Body Works")
            {
                stockSymbol = "BBWI";
                MyChartPage.nameCompany = "Bath & Body Works";
                MyChartPage.saveImageCo = "https://assets.example/images/SectorGlanceMissLogo.png";
            }
           

            // Copied after the chain, so MyChartPage gets whatever stockSymbol holds, including a
            // value left over from an earlier tap.
            MyChartPage.saveStockSymbol = stockSymbol;
            // Yahoo's chart endpoint at a five-minute interval. Of its response, only
            // meta.regularMarketPrice of the first result is read below.
            this.quoteUrl = "https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m";
            // The daily series request. Its "Time Series (Daily)" object is keyed by date text,
            // and every price below comes from it.
            this.dailyPricesUrl = "https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHAVANTAGE_KEY";
           
            // Turned on after the URLs are built. It is also the flag the guard at the top checks,
            // so later taps are ignored from here until the push completes.
            styledActivityIndicator.IsRunning = true;

            // Both responses are fully downloaded, while the main thread goes on, before any
            // parsing starts. The daily response is then parsed again for each of the five dates.
            string[] downloads = await this.DownloadPrices(styledActivityIndicator, yahoo, quoteUrl, dailyPricesUrl);
            // A null result ends the handler before any parsing, static assignment or navigation.
            // The indicator was handed to DownloadPrices along with the URLs.
            if (downloads == null)
                return;
            // Index 0 is the Yahoo quote and index 1 is the daily series, matching the order of
            // the URLs passed in.
            string quote = downloads[0], dailyPrices = downloads[1];


            // lastTradingDay is the newest date read, one business day back from today rather than
            // today itself. Each later step walks one more business day back from the date before
            // it, so the five dates form a chain: lastTradingDay, then previousDay1D through
            // previousDay4D. Each is a day the daily series holds.
            DateTime lastTradingDay = DateUtil.PreviousBusinessDay(System.DateTime.Today, dailyPrices);
            // The key is built from the parts' string forms: only the nine single-digit strings
            // get a leading zero. For example, month 11 stays "11", while day 4 becomes "04".
            var year = lastTradingDay.Year.ToString();
            var month = lastTradingDay.Month.ToString();
            if (month == "1" || month == "2" || month == "3" || month == "4" || month == "5" || month == "6" || month == "7" || month == "8" || month == "9")
            {
                month = "0" + month;
            }
            var day = lastTradingDay.Day.ToString();
            if (day == "1" || day == "2" || day == "3" || day == "4" || day == "5" || day == "6" || day == "7" || day == "8" || day == "9")
            {
                day = "0" + day;
            }
            // The dashed form, for example "2020-03-07" for March 7, is the lookup key used next.
            var date = year + "-" + month + "-" + day;
            // The daily series is keyed by date text in year-month-day form with two-digit month
            // and day, so month 3 and day 7 must become "03" and "07" before the lookup.
            var prices = JToken.Parse(dailyPrices)["Time Series (Daily)"][date].Value<JObject>();
            // date is reused for the display form month/day/year only after the lookup above has
            // used the dashed key, so these two lines cannot swap places.
            date = month + "/" + day + "/" + year;
            // The values are listed in the order their properties appear in the response. Code
            // below picks fields by position, not by property name.
            List<JToken> values = prices.Properties()
            .Select(p => p.Value)
            .ToList();

            //---------for up/down status on main page---------
            var root = JsonConvert.DeserializeObject<Root>(quote);
            // Only the first chart result is read. Its live market price becomes the current
            // price.
            double currentPrice = root.chart.result[0].meta.regularMarketPrice;

            // double.ToString uses the current culture, so the decimal separator in this string
            // follows the device settings.
            MyChartPage.stockPriceCurrent = currentPrice.ToString();


            //------------------------CHART DATA-----------------------------
            ////get 1 day prior
            DateTime previousDay1D = DateUtil.PreviousBusinessDay(lastTradingDay, dailyPrices);
            // Same key building as for lastTradingDay, for the business day before it.
            var yearTwo = previousDay1D.Year.ToString();
            // Padded exactly like month and day above, so this key has the same form as the
            // lastTradingDay key.
            var monthTwo = previousDay1D.Month.ToString();
            if (monthTwo == "1" || monthTwo == "2" || monthTwo == "3" || monthTwo == "4" || monthTwo == "5" || monthTwo == "6" || monthTwo == "7" || monthTwo == "8" || monthTwo == "9")
            {
                monthTwo = "0" + monthTwo;
            }
            var dayTwo = previousDay1D.Day.ToString();
            if (dayTwo == "1" || dayTwo == "2" || dayTwo == "3" || dayTwo == "4" || dayTwo == "5" || dayTwo == "6" || dayTwo == "7" || dayTwo == "8" || dayTwo == "9")
            {
                dayTwo = "0" + dayTwo;
            }
            var dateTwo = yearTwo + "-" + monthTwo + "-" + dayTwo;
            // Parses the full daily response again, then takes the entry for this one date.
            var pricesTwo = JToken.Parse(dailyPrices)["Time Series (Daily)"][dateTwo].Value<JObject>();
            // As with date, the dashed key is overwritten with the display form only after the
            // lookup has used it.
            dateTwo = monthTwo + "/" + dayTwo + "/" + yearTwo;
            List<JToken> valuesTwo = pricesTwo.Properties().Select(p => p.Value).ToList();

            // The "OneDay" slot holds lastTradingDay's close and the "TwoDay" slot holds
            // previousDay1D's. Each slot name is therefore one step ahead of the DateTime it comes
            // from.
            MyChartPage.stockPriceOneDay = values[3].ToString();
            MyChartPage.stockPriceOneDayDate = date;

            // Index 3 is the fourth field of this day's entry, taken the same way as for
            // lastTradingDay.
            MyChartPage.stockPriceTwoDay = valuesTwo[3].ToString();
            MyChartPage.stockPriceTwoDayDate = dateTwo;

            //--get 2 day prior
            DateTime previousDay2D = DateUtil.PreviousBusinessDay(previousDay1D, dailyPrices);
            // Third date in the chain: one business day before previousDay1D, with key and display
            // string built the same way.
            var yearThree = previousDay2D.Year.ToString();
            var monthThree = previousDay2D.Month.ToString();
            if (monthThree == "1" || monthThree == "2" || monthThree == "3" || monthThree == "4" || monthThree == "5" || monthThree == "6" || monthThree == "7" || monthThree == "8" || monthThree == "9")
            {
                monthThree = "0" + monthThree;
            }
            var dayThree = previousDay2D.Day.ToString();
            if (dayThree == "1" || dayThree == "2" || dayThree == "3" || dayThree == "4" || dayThree == "5" || dayThree == "6" || dayThree == "7" || dayThree == "8" || dayThree == "9")
            {
                dayThree = "0" + dayThree;
            }
            var dateThree = yearThree + "-" + monthThree + "-" + dayThree;
            // Another full parse of the daily response, for the third date's entry.
            var pricesThree = JToken.Parse(dailyPrices)["Time Series (Daily)"][dateThree].Value<JObject>();
            dateThree = monthThree + "/" + dayThree + "/" + yearThree;
            // Field order again follows the response, and index 3 is read from this list further
            // down.
            List<JToken> valuesThree = pricesThree.Properties()
            .Select(p => p.Value)
            .ToList();

            //--get 3 day prior
            DateTime previousDay3D = DateUtil.PreviousBusinessDay(previousDay2D, dailyPrices);
            // Fourth date in the chain: one business day before previousDay2D.
            var yearFour = previousDay3D.Year.ToString();
            var monthFour = previousDay3D.Month.ToString();
            if (monthFour == "1" || monthFour == "2" || monthFour == "3" || monthFour == "4" || monthFour == "5" || monthFour == "6" || monthFour == "7" || monthFour == "8" || monthFour == "9")
            {
                monthFour = "0" + monthFour;
            }
            var dayFour = previousDay3D.Day.ToString();
            if (dayFour == "1" || dayFour == "2" || dayFour == "3" || dayFour == "4" || dayFour == "5" || dayFour == "6" || dayFour == "7" || dayFour == "8" || dayFour == "9")
            {
                dayFour = "0" + dayFour;
            }
            var dateFour = yearFour + "-" + monthFour + "-" + dayFour;
            // If this date's key is not in the series, the lookup yields no object for this step.
            var pricesFour = JToken.Parse(dailyPrices)["Time Series (Daily)"][dateFour].Value<JObject>();
            dateFour = monthFour + "/" + dayFour + "/" + yearFour;
            List<JToken> valuesFour = pricesFour.Properties()
            .Select(p => p.Value)
            .ToList();
           
            //--get 4 day prior
            DateTime previousDay4D = DateUtil.PreviousBusinessDay(previousDay3D, dailyPrices);
            // Fifth and last date in the chain: one business day before previousDay3D.
            var yearFive = previousDay4D.Year.ToString();
            var monthFive = previousDay4D.Month.ToString();
            if (monthFive == "1" || monthFive == "2" || monthFive == "3" || monthFive == "4" || monthFive == "5" || monthFive == "6" || monthFive == "7" || monthFive == "8" || monthFive == "9")
            {
                monthFive = "0" + monthFive;
            }
            var dayFive = previousDay4D.Day.ToString();
            if (dayFive == "1" || dayFive == "2" || dayFive == "3" || dayFive == "4" || dayFive == "5" || dayFive == "6" || dayFive == "7" || dayFive == "8" || dayFive == "9")
            {
                dayFive = "0" + dayFive;
            }
            var dateFive = yearFive + "-" + monthFive + "-" + dayFive;
            // The fifth and final parse of the daily response.
            var pricesFive = JToken.Parse(dailyPrices)["Time Series (Daily)"][dateFive].Value<JObject>();
            dateFive = monthFive + "/" + dayFive + "/" + yearFive;
            List<JToken> valuesFive = pricesFive.Properties()
            .Select(p => p.Value)
            .ToList();

            // The last three slots are assigned together here, after all five dates are read. Like
            // the first two, each slot is one step ahead of its DateTime's name: ThreeDay holds
            // previousDay2D.
            MyChartPage.stockPriceThreeDay = valuesThree[3].ToString();
            MyChartPage.stockPriceThreeDayDate = dateThree;

            MyChartPage.stockPriceFourDay = valuesFour[3].ToString();
            MyChartPage.stockPriceFourDayDate = dateFour;

            // FiveDay takes previousDay4D, the oldest of the five dates.
            MyChartPage.stockPriceFiveDay = valuesFive[3].ToString();
            MyChartPage.stockPriceFiveDayDate = dateFive;

            // Every MyChartPage static field is set before this constructor runs. The constructor
            // gets the raw ClassId, while the page's nameCompany may hold a longer display name.
            await Navigation.PushAsync(new MyChartPage(companyname));
            // Reached only after the push completes. Until then, the guard at the top ignores
            // further company taps.
            styledActivityIndicator.IsRunning = false;
        }

        /// <summary>
        /// Holds one news response: the raw JSON body and the response headers whose names start
        /// with the two prefixes filtered in BingNewsSearch.
        /// </summary>
        struct SearchResult
        {
            public String jsonResult;
            public Dictionary<String, String> relevantHeaders;
        }

    }
}
