/*
 * Shows an industrials-sector page with a news list and a set of company tiles. At construction
 * the page searches news for the sector name, turns each hit into a list item with a thumbnail or
 * a fallback image, and shows the list; picking an item opens the article's link in an in-app
 * browser page. Tapping a tile maps the frame's ClassId to a ticker, display name and logo,
 * downloads an intraday quote and a daily price series, reads the closes of five earlier business
 * days, and stores all of it in static fields of MyChartPage. Those statics must all be set before
 * that page is created and pushed, so the tap handler fills them first and navigates last.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WatchSector.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IndustrialsPage : ContentPage
	{
		
        /// <summary>
        /// Static, so every instance shares one value: the constructor sets it to the sector name,
        /// and BtnSearch_Clicked uses it both as the search query and in the "not available" alert.
        /// </summary>
        public static string nameCompany { get; set; }
        
        /// <summary>
        /// Sent with every news request in the subscription-key header that BingNewsSearch sets.
        /// </summary>
        public static string APIKey = "YOUR_BING_SEARCH_KEY";
        /// <summary>
        /// BingNewsSearch appends "?q=" and the escaped query to this endpoint, so it must not
        /// already carry a query string.
        /// </summary>
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";

        /// <summary>
        /// Set by the tap handler from the tapped tile's title; as a field it keeps its value
        /// between taps.
        /// </summary>
        private string stockSymbol;
        /// <summary>
        /// Both URLs are rebuilt from stockSymbol on each tap before they are handed to
        /// DownloadPrices.
        /// </summary>
        private string quoteUrl;
        private string dailyPricesUrl;
        /// <summary>
        /// One WebClient is reused for every tap and passed to DownloadPrices; WebClient does not
        /// run two operations at once, and the running-indicator check in the tap handler keeps
        /// taps from overlapping on it.
        /// </summary>
        WebClient yahoo = new WebClient();
        MyChartPage e1 = new MyChartPage();

        /// <summary>
        /// Loads the news list while the page is being built. BtnSearch_Clicked is called without
        /// awaiting, so the constructor continues once that method awaits the news search.
        /// </summary>
        public IndustrialsPage()
        {
            InitializeComponent();
            // Must be set before the next call, because the news search reads this static as its
            // query.
            nameCompany = "Industrials";
            // Runs after InitializeComponent because it writes to lstnews, which exists only once
            // the XAML has been loaded.
            BtnSearch_Clicked();
        }
        /// <summary>
        /// Puts the sector's ticker into a static field of the popup type before the popup is
        /// constructed, then pushes it onto the popup navigation stack.
        /// </summary>
        private async void btnCurrentBadges_Clicked(object sender, EventArgs e)
        {
            RGPopEB.stockSectorSymbol = "XLI";
            await PopupNavigation.PushAsync(new RGPopEB());
        }
        /// <summary>
        /// Builds the news list: awaits the search, copies each result's name and url into a new
        /// Value, and sets testIM to the result's thumbnail or, when there is no image, to a fixed
        /// fallback picture. Being async void, nothing awaits it, and it finishes on its own after
        /// the constructor returns.
        /// </summary>
        private async void BtnSearch_Clicked()
        {
            // The ListView is bound to this flattened list, not to the deserialized response, so
            // each item carries only name, url and testIM.
            List<Value> articles = new List<Value>();
            // BingNewsSearch is awaited, so the deserialize sees the full body. When the search
            // fails there are no articles: the list is hidden and the user alerted.
            var resultObject = new ResponseModel { value = new List<Value>() };
            // Only a WebException is caught here. It can come from a failed connection or a
            // non-success status, which HttpWebRequest reports by throwing. In that case
            // resultObject keeps the empty list set just above, and the loop below runs zero
            // times.
            try
            {
                resultObject = JsonConvert.DeserializeObject<ResponseModel>((await BingNewsSearch(nameCompany)).jsonResult);
            }
            catch (WebException)
            {
            }
            // One item is added per result, in response order. For example, three results where
            // the second has no image give three items, and the second shows the fallback picture.
            for (int i = 0; i < resultObject.value.Count; i++)
            {
                // The image check covers only the image object itself; when it is present, its
                // thumbnail and contentUrl are read as they are.
                if (resultObject.value[i].image != null)
                {
                    articles.Add(new Value()
                    {
                        name = resultObject.value[i].name,
                        url = resultObject.value[i].url,
                        testIM = resultObject.value[i].image.thumbnail.contentUrl,
                    });
                }
                else
                {
                    // This fallback picture is also used as the logo for tiles that have no image
                    // of their own.
                    articles.Add(new Value()
                    {
                        name = resultObject.value[i].name,
                        url = resultObject.value[i].url,
                        testIM = "https://assets.example/images/SectorGlanceMissLogo.png"
                    });
                }
            }
            // An empty list comes either from a failed request or from a search with no hits; both
            // cases hide the list and show the same alert.
            if (articles.Count == 0)
            {
                lstnews.IsVisible = false;
                // Awaiting the alert holds back the assignment below until the user dismisses it.
                await DisplayAlert("Alert", "news is not available for " + nameCompany, "OK");
            }
            // Assigned in both branches, so a hidden list is still bound, just to an empty
            // collection.
            lstnews.ItemsSource = articles;
        }
        /// <summary>
        /// Sends the query to the news search endpoint and returns the raw JSON along with selected
        /// response headers. Its task completes only after the whole body has been read, and the
        /// calling thread goes on meanwhile.
        /// </summary>
        private static async Task<SearchResult> BingNewsSearch(string searchQuery)
        {
            // Construct the request.
            var uriQuery = baseURl + "?q=" + Uri.EscapeDataString(searchQuery);
            // For an https address this creates an HTTP request, which is why the response can be
            // cast to HttpWebResponse below.
            WebRequest request = WebRequest.Create(uriQuery);
            // Header indexer assignment replaces any earlier value rather than adding a second
            // one.
            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;

            // Get the JSON response.
            var httpResponse = (HttpWebResponse)await request.GetResponseAsync();
            // ReadToEnd loads the whole body into one string; the reader decodes it as UTF-8
            // unless the body starts with a byte-order mark for another encoding.
            var json = new System.IO.StreamReader(
                                httpResponse.GetResponseStream()).ReadToEnd();

            // Create result object for return.
            var searchResult = new SearchResult();
            searchResult.jsonResult = json;
            // A fresh dictionary per call, so headers from one search never leak into another.
            searchResult.relevantHeaders = new Dictionary<String, String>();

            // Extract Bing HTTP headers.
            foreach (String header in httpResponse.Headers)
            {
                // StartsWith with a string argument is case-sensitive, so a header sent with
                // different letter case is not kept.
                if (header.StartsWith("BingAPIs-") || header.StartsWith("X-MSEdge-"))
                {
                    // Indexer assignment rather than Add, so a repeated header name overwrites
                    // instead of throwing.
                    searchResult.relevantHeaders[header] = httpResponse.Headers[header];
                }
            }
            // Closes the response stream too, which the reader has read to its end.
            httpResponse.Dispose();

            // SearchResult is a struct, so the caller gets a copy, though both copies refer to the
            // same string and dictionary.
            return searchResult;
        }

        /// <summary>
        /// Pairs the raw JSON body with the filtered headers. In a default instance both fields are
        /// null, so only values built by BingNewsSearch are meant to be read.
        /// </summary>
        private struct SearchResult
        {
            public String jsonResult;
            public Dictionary<String, String> relevantHeaders;
        }
        /// <summary>
        /// Opens the selected article's url in the in-app browser page.
        /// </summary>
        private async void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection at the end of this handler raises the event again with a null
            // item; this return stops that second call from navigating.
            if (e.SelectedItem == null)
                return;

            // Items come from the articles list, so each one is a Value and the cast holds.
            string url = ((Value)(e.SelectedItem)).url;
            // The static is set before the browser page is constructed, so it is already in place
            // when that constructor runs.
            InAppBrowserXaml.nameCompanyTwo = "Industrials";
            await Navigation.PushAsync(new InAppBrowserXaml(url));
            // ItemSelected fires only when the selection changes, so clearing it lets the user
            // pick the same article again after coming back.
            lstnews.SelectedItem = null;
        }
        private async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // A tap while an earlier one still loads is ignored: it would change the values that
            // one is filling.
            if (styledActivityIndicator.IsRunning)
                return;
            // The tap gesture sits on a Frame, and that frame's ClassId, set in XAML, is the key
            // that picks the company.
            Frame frame = sender as Frame;
            // The same title is passed to the MyChartPage constructor at the end, alongside the
            // statics set here.
            var title = frame.ClassId;
            // Each title is compared exactly, with case and punctuation, and the titles are all
            // different, so at most one branch runs. When none matches, stockSymbol and the
            // MyChartPage name and logo keep the values from the previous tap (stockSymbol is null
            // on the first).
            if (title == "American Airlines")
            {
                stockSymbol = "AAL";
                MyChartPage.nameCompany = "American Airlines";
                MyChartPage.saveImageCo = "https://assets.example/images/AmericanAirlines.png";
            }
            if (title == "Alaska Air Group")
            {
                stockSymbol = "ALK";
                MyChartPage.nameCompany = "Alaska Air Group";
                MyChartPage.saveImageCo = "https://assets.example/images/AlaskaAir.png";
            }
            if (title == "Allegion, plc")
            {
                stockSymbol = "ALLE";
                MyChartPage.nameCompany = "Allegion, plc";
                MyChartPage.saveImageCo = "https://assets.example/images/Allegion.png";
            }
            if (title == "AMETEK, Inc.")
            {
                stockSymbol = "AME";
                MyChartPage.nameCompany = "AMETEK, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Ametek.png";
            }
            if (title == "A. O. Smith Corp.")
            {
                stockSymbol = "AOS";
                MyChartPage.nameCompany = "A. O. Smith Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/SmithAO.png";
            }
            if (title == "The Boeing Company")
            {
                stockSymbol = "BA";
                MyChartPage.nameCompany = "The Boeing Company";
                MyChartPage.saveImageCo = "https://assets.example/images/Boeing.png";
            }
            if (title == "Caterpillar Inc.")
            {
                stockSymbol = "CAT";
                MyChartPage.nameCompany = "Caterpillar Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Caterpillar.png";
            }
            if (title == "C.H. Robinson, Inc.")
            {
                stockSymbol = "CHRW";
                MyChartPage.nameCompany = "C.H. Robinson, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/CHRobinson.png";
            }
            if (title == "Cummins Inc.")
            {
                stockSymbol = "CMI";
                MyChartPage.nameCompany = "Cummins Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Cummins.png";
            }
            if (title == "Copart, Inc.")
            {
                stockSymbol = "CPRT";
                MyChartPage.nameCompany = "Copart, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Copart.png";
            }
            if (title == "CSX Corporation")
            {
                stockSymbol = "CSX";
                MyChartPage.nameCompany = "CSX Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/CSX.png";
            }
            if (title == "Cintas Corporation")
            {
                stockSymbol = "CTAS";
                MyChartPage.nameCompany = "Cintas Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Cintas.png";
            }
            if (title == "Delta Air Lines")
            {
                stockSymbol = "DAL";
                MyChartPage.nameCompany = "Delta Air Lines";
                MyChartPage.saveImageCo = "https://assets.example/images/DeltaAirLines.png";
            }
            if (title == "Deere & Company")
            {
                stockSymbol = "DE";
                MyChartPage.nameCompany = "Deere & Company";
                MyChartPage.saveImageCo = "https://assets.example/images/Deere.png";
            }
            // This tile and a few others use the shared fallback picture as their logo.
            if (title == "Trane Technologies")
            {
                stockSymbol = "TT";
                MyChartPage.nameCompany = "Trane Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/SectorGlanceMissLogo.png";
            }
            if (title == "Dover Corporation")
            {
                stockSymbol = "DOV";
                MyChartPage.nameCompany = "Dover Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Dover.png";
            }
            if (title == "Equifax, Inc.")
            {
                stockSymbol = "EFX";
                MyChartPage.nameCompany = "Equifax, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Equifax.png";
            }
            if (title == "Emerson Electric")
            {
                stockSymbol = "EMR";
                MyChartPage.nameCompany = "Emerson Electric";
                MyChartPage.saveImageCo = "https://assets.example/images/Emerson.png";
            }
            if (title == "Eaton Corporation")
            {
                stockSymbol = "ETN";
                MyChartPage.nameCompany = "Eaton Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Eaton.png";
            }
            // Here, and for several tiles below, the stored display name is longer than the frame
            // title; MyChartPage gets the long form through the static and the short title through
            // its constructor.
            if (title == "Expeditors Int.")
            {
                stockSymbol = "EXPD";
                MyChartPage.nameCompany = "Expeditors International of Washington, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Expeditors.png";
            }
            if (title == "Fastenal Company")
            {
                stockSymbol = "FAST";
                MyChartPage.nameCompany = "Fastenal Company";
                MyChartPage.saveImageCo = "https://assets.example/images/Fastenal.png";
            }
            if (title == "Fortune Brands")
            {
                stockSymbol = "FBHS";
                MyChartPage.nameCompany = "Fortune Brands Home & Security, Inc. ";
                MyChartPage.saveImageCo = "https://assets.example/images/FortuneBrands.png";
            }
            if (title == "FedEx Corporation")
            {
                stockSymbol = "FDX";
                MyChartPage.nameCompany = "FedEx Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Fedex.png";
            }
            if (title == "Fortive Corporation")
            {
                stockSymbol = "FTV";
                MyChartPage.nameCompany = "Fortive Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Fortive.png";
            }
            if (title == "General Dynamics")
            {
                stockSymbol = "GD";
                MyChartPage.nameCompany = "General Dynamics";
                MyChartPage.saveImageCo = "https://assets.example/images/GeneralDynamics.png";
            }
            if (title == "General Electric")
            {
                stockSymbol = "GE";
                MyChartPage.nameCompany = "General Electric";
                MyChartPage.saveImageCo = "https://assets.example/images/GeneralElectric.png";
            }
            if (title == "Generac Holdings")
            {
                stockSymbol = "GNRC";
                MyChartPage.nameCompany = "Generac Holdings";
                MyChartPage.saveImageCo = "https://assets.example/images/Generac.png";
            }
            if (title == "W.W. Grainger")
            {
                stockSymbol = "GWW";
                MyChartPage.nameCompany = "W.W. Grainger";
                MyChartPage.saveImageCo = "https://assets.example/images/Grainger.png";
            }
            if (title == "Huntington Ingalls")
            {
                stockSymbol = "HII";
                MyChartPage.nameCompany = "Huntington Ingalls Industries";
                MyChartPage.saveImageCo = "https://assets.example/images/Huntington.png";
            }
            if (title == "Honeywell Int.")
            {
                stockSymbol = "HON";
                MyChartPage.nameCompany = "Honeywell International";
                MyChartPage.saveImageCo = "https://assets.example/images/Honeywell.png";
            }
            if (title == "IDEX Corporation")
            {
                stockSymbol = "IEX";
                MyChartPage.nameCompany = "IDEX Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Idex.png";
            }
            if (title == "IHS Markit Ltd.")
            {
                stockSymbol = "INFO";
                MyChartPage.nameCompany = "IHS Markit Ltd.";
                MyChartPage.saveImageCo = "https://assets.example/images/IhsMarkit.png";
            }
            if (title == "Ingersoll Rand Inc.")
            {
                stockSymbol = "IR";
                MyChartPage.nameCompany = "Ingersoll Rand Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Ingersoll.png";
            }
            if (title == "Illinois Tool Works")
            {
                stockSymbol = "ITW";
                MyChartPage.nameCompany = "Illinois Tool Works";
                MyChartPage.saveImageCo = "https://assets.example/images/IIlinoisTool.png";
            }
            if (title == "Jacobs Engineering")
            {
                // Some tickers are a single letter. Every symbol in this chain is plain capital
                // letters, so it is put into the URLs below without escaping.
                stockSymbol = "J";
                MyChartPage.nameCompany = "Jacobs Engineering Group";
                MyChartPage.saveImageCo = "https://assets.example/images/Jacobs.png";
            }
            if (title == "J.B. Hunt Transport")
            {
                stockSymbol = "JBHT";
                MyChartPage.nameCompany = "J.B. Hunt Transport";
                MyChartPage.saveImageCo = "https://assets.example/images/JBHunt.png";
            }
            if (title == "Johnson Controls")
            {
                stockSymbol = "JCI";
                MyChartPage.nameCompany = "Johnson Controls";
                MyChartPage.saveImageCo = "https://assets.example/images/JohnsonControls.png";
            }
            if (title == "Kansas City Southern")
            {
                stockSymbol = "KSU";
                MyChartPage.nameCompany = "Kansas City Southern";
                MyChartPage.saveImageCo = "https://assets.example/images/KansasCity.png";
            }
            if (title == "Leidos Holdings, Inc.")
            {
                stockSymbol = "LDOS";
                MyChartPage.nameCompany = "Leidos Holdings, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Leidos.png";
            }
            if (title == "L3Harris")
            {
                stockSymbol = "LHX";
                MyChartPage.nameCompany = "L3Harris Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/L3Harris.png";
            }
            if (title == "Lockheed Martin")
            {
                stockSymbol = "LMT";
                MyChartPage.nameCompany = "Lockheed Martin Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/LockheedMartin.png";
            }
            if (title == "Southwest Airlines")
            {
                stockSymbol = "LUV";
                MyChartPage.nameCompany = "Southwest Airlines";
                MyChartPage.saveImageCo = "https://assets.example/images/Southwest.png";
            }
            if (title == "Masco Corporation")
            {
                stockSymbol = "MAS";
                MyChartPage.nameCompany = "Masco Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Masco.png";
            }
            if (title == "3M Company")
            {
                stockSymbol = "MMM";
                MyChartPage.nameCompany = "3M Company";
                MyChartPage.saveImageCo = "https://assets.example/images/MMM.png";
            }
            if (title == "Nielsen Holdings")
            {
                stockSymbol = "NLSN";
                MyChartPage.nameCompany = "Nielsen Holdings";
                MyChartPage.saveImageCo = "https://assets.example/images/Nielsen.png";
            }
            if (title == "Northrop Grumman")
            {
                stockSymbol = "NOC";
                MyChartPage.nameCompany = "Northrop Grumman";
                MyChartPage.saveImageCo = "https://assets.example/images/Northrop.png";
            }
            if (title == "Norfolk Southern")
            {
                stockSymbol = "NSC";
                MyChartPage.nameCompany = "Norfolk Southern";
                MyChartPage.saveImageCo = "https://assets.example/images/Norfolk.png";
            }
            if (title == "Old Dominion Freight")
            {
                stockSymbol = "ODFL";
                MyChartPage.nameCompany = "Old Dominion Freight";
                MyChartPage.saveImageCo = "https://assets.example/images/OldDominion.png";
            }
            if (title == "Otis Worldwide Corp.")
            {
                stockSymbol = "OTIS";
                MyChartPage.nameCompany = "Otis Worldwide Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/OtisWorldwide.png";
            }
            if (title == "PACCAR, Inc.")
            {
                stockSymbol = "PCAR";
                MyChartPage.nameCompany = "PACCAR, Inc";
                MyChartPage.saveImageCo = "https://assets.example/images/Paccar.png";
            }
            if (title == "Parker-Hannifin Corp.")
            {
                stockSymbol = "PH";
                MyChartPage.nameCompany = "Parker-Hannifin Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Parker.png";
            }
            if (title == "Pentair, plc")
            {
                stockSymbol = "PNR";
                MyChartPage.nameCompany = "Pentair, plc";
                MyChartPage.saveImageCo = "https://assets.example/images/Pentair.png";
            }
            if (title == "Quanta Services, Inc.")
            {
                stockSymbol = "PWR";
                MyChartPage.nameCompany = "Quanta Services, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Quanta.png";
            }
            if (title == "Robert Half Int.")
            {
                stockSymbol = "RHI";
                MyChartPage.nameCompany = "Robert Half International";
                MyChartPage.saveImageCo = "https://assets.example/images/RHI.png";
            }
            if (title == "Rockwell Automation")
            {
                stockSymbol = "ROK";
                MyChartPage.nameCompany = "Rockwell Automation";
                MyChartPage.saveImageCo = "https://assets.example/images/Rockwell.png";
            }
            if (title == "Rollins, Inc.")
            {
                stockSymbol = "ROL";
                MyChartPage.nameCompany = "Rollins, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Rollins.png";
            }
            if (title == "Roper Technologies")
            {
                stockSymbol = "ROP";
                MyChartPage.nameCompany = "Roper Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/Roper.png";
            }
            if (title == "Republic Services")
            {
                stockSymbol = "RSG";
                MyChartPage.nameCompany = "Republic Services";
                MyChartPage.saveImageCo = "https://assets.example/images/Republic.png";
            }
            if (title == "Raytheon")
            {
                stockSymbol = "RTX";
                MyChartPage.nameCompany = "Raytheon Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/Raytheon.png";
            }
            if (title == "Snap-on Inc.")
            {
                stockSymbol = "SNA";
                MyChartPage.nameCompany = "Snap-on Incorporated SNA";
                MyChartPage.saveImageCo = "https://assets.example/images/SnapOn.png";
            }
            if (title == "Stanley Black Decker")
            {
                stockSymbol = "SWK";
                MyChartPage.nameCompany = "Stanley Black & Decker";
                MyChartPage.saveImageCo = "https://assets.example/images/SBD.png";
            }
            if (title == "TransDigm Group")
            {
                stockSymbol = "TDG";
                MyChartPage.nameCompany = "TransDigm Group";
                MyChartPage.saveImageCo = "https://assets.example/images/Transdigm.png";
            }
            if (title == "Textron Inc.")
            {
                stockSymbol = "TXT";
                MyChartPage.nameCompany = "Textron Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Textron.png";
            }
            if (title == "United Airlines")
            {
                stockSymbol = "UAL";
                MyChartPage.nameCompany = "United Airlines";
                MyChartPage.saveImageCo = "https://assets.example/images/UnitedAirlines.png";
            }
            if (title == "Union Pacific Corp.")
            {
                stockSymbol = "UNP";
                MyChartPage.nameCompany = "Union Pacific Corp";
                MyChartPage.saveImageCo = "https://assets.example/images/UnionPacific.png";
            }
            if (title == "United Parcel Service")
            {
                stockSymbol = "UPS";
                MyChartPage.nameCompany = "United Parcel Service";
                MyChartPage.saveImageCo = "https://assets.example/images/UPS.png";
            }
            if (title == "United Rentals, Inc.")
            {
                stockSymbol = "URI";
                MyChartPage.nameCompany = "United Rentals, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/UnitedRentals.png";
            }
            if (title == "Verisk Analytics, Inc.")
            {
                stockSymbol = "VRSK";
                MyChartPage.nameCompany = "Verisk Analytics, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Verisk.png";
            }
            if (title == "Westinghouse Air")
            {
                stockSymbol = "WAB";
                MyChartPage.nameCompany = "Westinghouse Air Brake";
                MyChartPage.saveImageCo = "https://assets.example/images/Wabtec.png";
            }
            if (title == "Waste Management")
            {
                stockSymbol = "WM";
                MyChartPage.nameCompany = "Waste Management, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Waste.png";
            }
            if (title == "Xylem, Inc.")
            {
                stockSymbol = "XYL";
                MyChartPage.nameCompany = "Xylem, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Xylem.png";
            }
            if (title == "Carrier Global Corp.")
            {
                stockSymbol = "CARR";
                MyChartPage.nameCompany = "Carrier Global Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/SectorGlanceMissLogo.png";
            }
            if (title == "Howmet Aerospace")
            {
                stockSymbol = "HWM";
                MyChartPage.nameCompany = "Howmet Aerospace, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/SectorGlanceMissLogo.png";
            }            
            // Set after the chain so that it carries whatever symbol the chain settled on.
            MyChartPage.saveStockSymbol = stockSymbol;
            // Intraday chart request at five-minute intervals; only the current market price from
            // its meta block is read below.
            quoteUrl = "https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m";
            // TIME_SERIES_DAILY answers with a "Time Series (Daily)" object whose keys are dates
            // written year-month-day, which is the key form built below.
            dailyPricesUrl = "https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHA_VANTAGE_KEY";
			// Started before the await, so a tap that arrives during the downloads finds it
			// running and is dropped.
			styledActivityIndicator.IsRunning = true;
            // The two requests run in sequence while the main thread goes on, each to the end of
            // its body.
            string[] downloads = await this.DownloadPrices(styledActivityIndicator, yahoo, quoteUrl, dailyPricesUrl);
            // A null result ends the handler here, with no navigation and no prices written to
            // MyChartPage.
            if (downloads == null)
                return;
            // Results come back in the order the URLs were passed: quote first, then the daily
            // series.
            string quote = downloads[0], dailyPrices = downloads[1];

            // The newest close taken is from the business day before today, never today. Each
            // later date steps back one more business day from the one before it, to a day the
            // daily series holds.
            var p1 = DateUtil.PreviousBusinessDay(DateTime.Today, dailyPrices);
            // Month and day are padded to two digits to match the series keys. For example, month
            // 3 and day 5 become "03" and "05", while "10" to "12" and "10" to "31" are left as
            // they are.
            string newYear = p1.Year.ToString();
            string newMonth = p1.Month.ToString();
            if (newMonth == "1" || newMonth == "2" || newMonth == "3" || newMonth == "4" || newMonth == "5" || newMonth == "6" || newMonth == "7" || newMonth == "8" || newMonth == "9")
            {
                newMonth = "0" + newMonth;
            }
            string newDay = p1.Day.ToString();
            if (newDay == "1" || newDay == "2" || newDay == "3" || newDay == "4" || newDay == "5" || newDay == "6" || newDay == "7" || newDay == "8" || newDay == "9")
            {
                newDay = "0" + newDay;
            }
            // Year-month-day with dashes, the key form used in the daily series.
            string newCurrentday = newYear + "-" + newMonth + "-" + newDay;
            // The series string is parsed again for each of the five dates below; each parse gives
            // the same tree.
            var j = JObject.Parse(dailyPrices);
            // The date was taken from the series, so its entry is there.
            var propsValues = j["Time Series (Daily)"][newCurrentday].Value<JObject>();
            // Overwritten only after the lookup above has used the dash form; from here on this is
            // the month/day/year text shown on the chart page.
            newCurrentday = newMonth + "/" + newDay + "/" + newYear;
            // Each day's entry lists open, high, low, close and volume in that order, so index 3
            // of this list is the closing price.
            var props = propsValues.Properties().Select(p => p.Value).ToList();

            // The quote JSON maps onto YahooFinance.Root; the first chart result's
            // regularMarketPrice is taken as the current price.
            var root = JsonConvert.DeserializeObject<YahooFinance.Root>(quote);
            var currentPrice = root.chart.result[0].meta.regularMarketPrice;
            MyChartPage.stockPriceCurrent = currentPrice.ToString();
            // The second date steps back from the first, not from today, so the five dates form a
            // chain with no repeats.
            var p2 = DateUtil.PreviousBusinessDay(p1, dailyPrices);

            string newYear2 = p2.Year.ToString();
            string newMonth2 = p2.Month.ToString();
            if (newMonth2 == "1" || newMonth2 == "2" || newMonth2 == "3" || newMonth2 == "4" || newMonth2 == "5" || newMonth2 == "6" || newMonth2 == "7" || newMonth2 == "8" || newMonth2 == "9")
            {
                newMonth2 = "0" + newMonth2;
            }
            string newDay2 = p2.Day.ToString();
            if (newDay2 == "1" || newDay2 == "2" || newDay2 == "3" || newDay2 == "4" || newDay2 == "5" || newDay2 == "6" || newDay2 == "7" || newDay2 == "8" || newDay2 == "9")
            {
                newDay2 = "0" + newDay2;
            }

            // Same padding and key building as for the first date, applied to the second.
            string newPreviousday = newYear2 + "-" + newMonth2 + "-" + newDay2;
            var j2 = JObject.Parse(dailyPrices);
            var propsValues2 = j2["Time Series (Daily)"][newPreviousday].Value<JObject>();
            newPreviousday = newMonth2 + "/" + newDay2 + "/" + newYear2;
            var props2 = propsValues2.Properties().Select(p => p.Value).ToList();

            // "OneDay" holds the most recent close found (the first date) and "TwoDay" the one
            // before it, each paired with its month/day/year text.
            MyChartPage.stockPriceOneDay = props[3].ToString();
            MyChartPage.stockPriceOneDayDate = newCurrentday;
            MyChartPage.stockPriceTwoDay = props2[3].ToString();
            MyChartPage.stockPriceTwoDayDate = newPreviousday;

            // The third to fifth dates repeat the same steps: step back from the previous date,
            // pad, look up the dash key, keep the slash form for display, and take the close at
            // index 3.
            var p3 = DateUtil.PreviousBusinessDay(p2, dailyPrices);

            string newYear3 = p3.Year.ToString();
            string newMonth3 = p3.Month.ToString();
            if (newMonth3 == "1" || newMonth3 == "2" || newMonth3 == "3" || newMonth3 == "4" || newMonth3 == "5" || newMonth3 == "6" || newMonth3 == "7" || newMonth3 == "8" || newMonth3 == "9")
            {
                newMonth3 = "0" + newMonth3;
            }
            string newDay3= p3.Day.ToString();
            if (newDay3 == "1" || newDay3 == "2" || newDay3 == "3" || newDay3 == "4" || newDay3 == "5" || newDay3 == "6" || newDay3 == "7" || newDay3 == "8" || newDay3 == "9")
            {
                newDay3 = "0" + newDay3;
            }

            string newPreviousday3 = newYear3 + "-" + newMonth3 + "-" + newDay3;
            var j3 = JObject.Parse(dailyPrices);
            var propsValues3 = j3["Time Series (Daily)"][newPreviousday3].Value<JObject>();
            newPreviousday3 = newMonth3 + "/" + newDay3 + "/" + newYear3;
            var props3 = propsValues3.Properties().Select(p => p.Value).ToList();

            var p4 = DateUtil.PreviousBusinessDay(p3, dailyPrices);

            string newYear4 = p4.Year.ToString();
            string newMonth4 = p4.Month.ToString();
            if (newMonth4 == "1" || newMonth4 == "2" || newMonth4 == "3" || newMonth4 == "4" || newMonth4 == "5" || newMonth4 == "6" || newMonth4 == "7" || newMonth4 == "8" || newMonth4 == "9")
            {
                newMonth4 = "0" + newMonth4;
            }
            string newDay4 = p4.Day.ToString();
            if (newDay4 == "1" || newDay4 == "2" || newDay4 == "3" || newDay4 == "4" || newDay4 == "5" || newDay4 == "6" || newDay4 == "7" || newDay4 == "8" || newDay4 == "9")
            {
                newDay4 = "0" + newDay4;
            }

            string newPreviousday4 = newYear4 + "-" + newMonth4 + "-" + newDay4;
            var j4 = JObject.Parse(dailyPrices);
            var propsValues4 = j4["Time Series (Daily)"][newPreviousday4].Value<JObject>();
            newPreviousday4 = newMonth4 + "/" + newDay4 + "/" + newYear4;
            var props4 = propsValues4.Properties().Select(p => p.Value).ToList();

            var p5 = DateUtil.PreviousBusinessDay(p4, dailyPrices);

            string newYear5 = p5.Year.ToString();
            string newMonth5 = p5.Month.ToString();
            if (newMonth5 == "1" || newMonth5 == "2" || newMonth5 == "3" || newMonth5 == "4" || newMonth5 == "5" || newMonth5 == "6" || newMonth5 == "7" || newMonth5 == "8" || newMonth5 == "9")
            {
                newMonth5 = "0" + newMonth5;
            }
            string newDay5 = p5.Day.ToString();
            if (newDay5 == "1" || newDay5 == "2" || newDay5 == "3" || newDay5 == "4" || newDay5 == "5" || newDay5 == "6" || newDay5 == "7" || newDay5 == "8" || newDay5 == "9")
            {
                newDay5 = "0" + newDay5;
            }

            string newPreviousday5 = newYear5 + "-" + newMonth5 + "-" + newDay5;
            var j5 = JObject.Parse(dailyPrices);
            var propsValues5 = j5["Time Series (Daily)"][newPreviousday5].Value<JObject>();
            newPreviousday5 = newMonth5 + "/" + newDay5 + "/" + newYear5;
            var props5 = propsValues5.Properties().Select(p => p.Value).ToList();

            // The last three closes are stored only after all five lookups have succeeded, so a
            // failed lookup throws before any of these statics change.
            MyChartPage.stockPriceThreeDay = props3[3].ToString();
            MyChartPage.stockPriceThreeDayDate = newPreviousday3;
            MyChartPage.stockPriceFourDay = props4[3].ToString();
            MyChartPage.stockPriceFourDayDate = newPreviousday4;
            MyChartPage.stockPriceFiveDay = props5[3].ToString();
            MyChartPage.stockPriceFiveDayDate = newPreviousday5;
            // Every MyChartPage static has been assigned by this point, so the new page sees the
            // full set of prices, dates, name, logo and symbol when it is constructed.
            await Navigation.PushAsync(new MyChartPage(title));
            // Runs only after the push completes. The indicator was started before the downloads;
            // DownloadPrices stops it when the prices can't be had.
            styledActivityIndicator.IsRunning = false;
		}
	}
}
