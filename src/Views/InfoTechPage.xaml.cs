/*
 * Shows one market sector: on creation it runs a Bing News search for the sector name and lists
 * each article with its name, link and thumbnail, or a fixed fallback image. Selecting an article
 * opens its link in an in-app browser page. Tapping a company frame maps the frame's ClassId to a
 * ticker, display name and logo. It then downloads a Yahoo Finance chart and an Alpha Vantage
 * daily series, picks five successive business days from the series and opens the chart page.
 * Results reach the other pages only through their static members, so these are written before
 * each page is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WatchSector.YahooFinance;
using Xamarin.Forms;

namespace WatchSector.Views
{
    public partial class InfoTechPage : ContentPage
    {
        /// <summary>
        /// Sent unchanged as the Ocp-Apim-Subscription-Key header on every news request; being
        /// static, one value serves all instances of this page.
        /// </summary>
        public static string APIKey = "YOUR_BING_SEARCH_KEY";

        /// <summary>
        /// BingNewsSearch appends only a q parameter to this endpoint, so the query string starts
        /// with the question mark added there.
        /// </summary>
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";
        /// <summary>
        /// One WebClient for the page's lifetime, handed to DownloadPrices on every company tap;
        /// the IsRunning check at the top of the tap handler keeps a second tap from starting while
        /// the indicator runs.
        /// </summary>
        readonly WebClient yahoo = new WebClient();
        readonly MyChartPage e1 = new MyChartPage();
        /// <summary>
        /// Instance state kept from one tap to the next, not reset at the start of the tap handler.
        /// </summary>
        private string stockSymbol;
        /// <summary>
        /// Static, so every instance shares one value; the constructor sets it and
        /// BtnSearch_Clicked uses it both as the search text and in the alert. It is a separate
        /// member from MyChartPage.nameCompany.
        /// </summary>
        public static string nameCompany { get; set; }
        /// <summary>
        /// Both URLs are rebuilt from stockSymbol on each tap, before the downloads start.
        /// </summary>
        private string quoteUrl;
        private string dailyPricesUrl;
        /// <summary>
        /// InitializeComponent has to run first, since it creates the XAML elements, lstnews among
        /// them, that the search later fills or hides.
        /// </summary>
        public InfoTechPage()
        {
            InitializeComponent();
            // Set before the search starts because BtnSearch_Clicked passes it to BingNewsSearch
            // as the query.
            nameCompany = "Information Technology";
            // BtnSearch_Clicked awaits the news request, so the constructor returns before the
            // search response has been read and the list filled.
            BtnSearch_Clicked();
        }
        /// <summary>
        /// The symbol goes through a static member of RGPopEB rather than a constructor argument,
        /// so it is assigned before the popup is created and pushed.
        /// </summary>
        private async void btnCurrentBadges_Clicked(object sender, EventArgs e)
        {

            // The sector symbol is passed as plain text and is the only value this page hands to
            // the popup.
            RGPopEB.stockSectorSymbol = "XLK";
            // The true argument asks PopupNavigation to animate the popup as it opens.
            await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new RGPopEB(), true);
        }

        /// <summary>
        /// Takes no sender or event arguments and is called directly from the constructor; being
        /// async void, its caller can neither await it nor observe its exceptions.
        /// </summary>
        private async void BtnSearch_Clicked()
        {
            // Collects new Value items holding only name, url and testIM; the list is built
            // completely and then assigned to ItemsSource once at the end.
            List<Value> articles = new List<Value>();
            // Deserialises the whole response body. Articles are taken from its value list in the
            // order Bing returned them.
            // When the search fails there are no articles: the list is hidden and the user alerted.
            ResponseModel objSearchModel = new ResponseModel { value = new List<Value>() };
            // Only a WebException is caught; objSearchModel then keeps the empty value list
            // created above, so the loop below runs zero times.
            try
            {
                // Awaits the search, takes the jsonResult string from the returned SearchResult
                // and maps it onto ResponseModel.
                objSearchModel = JsonConvert.DeserializeObject<ResponseModel>((await BingNewsSearch(nameCompany)).jsonResult);
            }
            catch (WebException)
            {
            }
            // Walks the results by index; each result adds exactly one article, so the article
            // count equals the result count.
            for (int i = 0; i < objSearchModel.value.Count; i++)
            {
                // Both branches set testIM, so every row gets an image URL: the thumbnail's
                // contentUrl when the result has an image, the fixed fallback otherwise.
                if (objSearchModel.value[i].image != null)
                {
                    // Name and url are copied as they are; only the thumbnail's contentUrl is
                    // taken from the image.
                    articles.Add(new Value { name = objSearchModel.value[i].name, url = objSearchModel.value[i].url, testIM = objSearchModel.value[i].image.thumbnail.contentUrl }) ;

                }
                else
                {
                    // Differs from the branch above only in the image URL.
                    articles.Add(new Value { name = objSearchModel.value[i].name, url = objSearchModel.value[i].url, testIM = "https://assets.example/images/SectorGlanceMissLogo.png" });
                }
            }
            // A failed request and a response with an empty value list both end here with zero
            // articles and look the same to the user.
            if (articles.Count == 0)
            {
                // The list is hidden before the alert shows, so the empty list is not visible
                // behind it.
                lstnews.IsVisible = false;
                // The alert is awaited, so ItemsSource is set only after the user dismisses it.
                await DisplayAlert("Alert", "news is not available for " + nameCompany + "", "OK");
            }
            // Runs in both cases; with no articles the hidden list gets an empty source.
            lstnews.ItemsSource = articles;

        }
        /// <summary>
        /// Holds the raw response body and the response headers whose names start with one of the
        /// two prefixes checked in BingNewsSearch.
        /// </summary>
        struct SearchResult
        {
            public String jsonResult;
            public Dictionary<String, String> relevantHeaders;
        }
        /// <summary>
        /// Sends a GET to the news endpoint and returns the body as text without parsing it;
        /// BtnSearch_Clicked does the parsing. Example: the query Information Technology becomes
        /// ?q=Information%20Technology, because EscapeDataString encodes the space.
        /// </summary>
        static async Task<SearchResult> BingNewsSearch(String searchQuery)
        {

            // Construct the URI of the search request
            var uriQuery = baseURl + "?q=" + Uri.EscapeDataString(searchQuery);

            // Perform the Web request and get the response
            WebRequest request = HttpWebRequest.Create(uriQuery);
            // The key travels in this request header, not in the URL.
            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;
            // The response is awaited while the calling thread goes on. A non-success HTTP status
            // surfaces as a WebException, which propagates to the caller.
            HttpWebResponse response = (HttpWebResponse)await request.GetResponseAsync();
            // The whole body is read into one string; StreamReader decodes it as UTF-8 unless the
            // stream starts with a byte order mark.
            String json = new StreamReader(response.GetResponseStream()).ReadToEnd();

            // Create result object for return
            var searchResult = new SearchResult();
            searchResult.jsonResult = json;
            // Created empty, so callers get an empty dictionary rather than null when the response
            // carries no matching header.
            searchResult.relevantHeaders = new Dictionary<String, String>();

            // Extract Bing HTTP headers
            foreach (String header in response.Headers)
            {
                // Names are compared case-sensitively and only at their start: Content-Type is
                // skipped, while any name beginning with BingAPIs- or X-MSEdge- is copied together
                // with its value.
                if (header.StartsWith("BingAPIs-") || header.StartsWith("X-MSEdge-"))
                    searchResult.relevantHeaders[header] = response.Headers[header];
            }
            // Closes the response stream too, which the reader has read to its end.
            response.Dispose();

            // SearchResult is a struct, so the caller receives a copy that refers to the same
            // string and dictionary.
            return searchResult;
        }

        /// <summary>
        /// Opens the selected article's url in an in-app browser page, then clears the selection.
        /// </summary>
        async void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem at the end raises ItemSelected again with a null item; this
            // return ends that second call before the cast.
            if (e.SelectedItem == null)
            {
                return;
            }

            // The rows come from the articles list built in BtnSearch_Clicked, so each selected
            // item is a Value; any other item type would make the cast throw.
            var news = (Value)(e.SelectedItem);
            var url = news.url;
            // A static member, so it is assigned before the browser page is constructed and is
            // shared by every instance of that page.
            InAppBrowserXaml.nameCompanyTwo = "Information Technology";
            // The url goes to the browser page's constructor as it is; awaiting the push means the
            // selection is cleared only once the page is on the navigation stack.
            await Navigation.PushAsync(new InAppBrowserXaml(url));

            // Without clearing, tapping the same row again would not change the selection and no
            // event would fire.
            lstnews.SelectedItem = null;
        }


        /// <summary>
        /// Maps the tapped frame to a ticker, fetches recent prices for it and opens the chart
        /// page; all results reach that page through static members of MyChartPage.
        /// </summary>
        async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // A tap while an earlier one still loads is ignored: it would change the values that
            // one is filling.
            if (styledActivityIndicator.IsRunning)
                return;
            // The sender must be a Frame or the cast throws; its ClassId is the key matched below.
            // Each block is a separate if, not an else-if, so every comparison runs, but the
            // compared titles all differ, so at most one block matches. Matching is exact and
            // case-sensitive.
            string title = ((Frame)sender).ClassId;
            if (title == "Apple, Inc.")
            {
                // Each block sets the same three values: the symbol used in both download URLs,
                // and the display name and logo URL that MyChartPage reads from its statics.
                stockSymbol = "AAPL";
                MyChartPage.nameCompany = "Apple, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Apple.png";
            };
            if (title == "Accenture")
            {
                stockSymbol = "ACN";
                MyChartPage.nameCompany = "Accenture";
                MyChartPage.saveImageCo = "https://assets.example/images/Accenture.png";
            };
            if (title == "Adobe Inc.")
            {
                stockSymbol = "ADBE";
                MyChartPage.nameCompany = "Adobe Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Adobe.png";
            };
            if (title == "Analog Devices, Inc.")
            {
                stockSymbol = "ADI";
                MyChartPage.nameCompany = "Analog Devices, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/AnalogDevices.png";
            };
            // Here the matched title is shorter than the name stored for the chart page;
            // MyChartPage.nameCompany receives the stored name, not the title.
            if (title == "ADP")
            {
                stockSymbol = "ADP";
                MyChartPage.nameCompany = "Automatic Data Processing";
                MyChartPage.saveImageCo = "https://assets.example/images/ADP.png";
            };
            if (title == "Autodesk, Inc.")
            {
                stockSymbol = "ADSK";
                MyChartPage.nameCompany = "Autodesk, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Autodesk.png";
            };
            if (title == "Akamai Technologies")
            {
                stockSymbol = "AKAM";
                MyChartPage.nameCompany = "Akamai Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/Akamai.png";
            };
            if (title == "Applied Materials")
            {
                stockSymbol = "AMAT";
                MyChartPage.nameCompany = "Applied Materials";
                MyChartPage.saveImageCo = "https://assets.example/images/Applied.png";
            };
            if (title == "AMD")
            {
                stockSymbol = "AMD";
                MyChartPage.nameCompany = "Advanced Micro Devices, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/AMD.png";
            };
            if (title == "Arista Networks")
            {
                stockSymbol = "ANET";
                MyChartPage.nameCompany = "Arista Networks";
                MyChartPage.saveImageCo = "https://assets.example/images/Arista.png";
            };
            if (title == "ANSYS, Inc.")
            {
                stockSymbol = "ANSS";
                MyChartPage.nameCompany = "ANSYS, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Ansys.png";
            };
            if (title == "Amphenol Corp.")
            {
                stockSymbol = "APH";
                MyChartPage.nameCompany = "Amphenol Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/Amphenol.png";
            };
            if (title == "Broadcom Inc.")
            {
                stockSymbol = "AVGO";
                MyChartPage.nameCompany = "Broadcom Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Broadcom.png";
            };
            if (title == "Broadridge Financial")
            {
                stockSymbol = "BR";
                MyChartPage.nameCompany = "Broadridge Financial";
                MyChartPage.saveImageCo = "https://assets.example/images/Broadridge.png";
            };
            if (title == "Ceridian HCM")
            {
                stockSymbol = "CDAY";
                MyChartPage.nameCompany = "Ceridian HCM Holding";
                MyChartPage.saveImageCo = "https://assets.example/images/Ceridian.png";
            };
            if (title == "Cadence Design")
            {
                stockSymbol = "CDNS";
                MyChartPage.nameCompany = "Cadence Design Systems, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Cadence.png";
            };
            if (title == "CDW Corporation")
            {
                stockSymbol = "CDW";
                MyChartPage.nameCompany = "CDW Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/CDW.png";
            };
            if (title == "Salesforce")
            {
                stockSymbol = "CRM";
                MyChartPage.nameCompany = "Salesforce";
                MyChartPage.saveImageCo = "https://assets.example/images/Salesforce.png";
            };
            if (title == "Cisco Systems")
            {
                stockSymbol = "CSCO";
                MyChartPage.nameCompany = "Cisco Systems";
                MyChartPage.saveImageCo = "https://assets.example/images/Cisco.png";
            };
            if (title == "Cognizant")
            {
                stockSymbol = "CTSH";
                MyChartPage.nameCompany = "Cognizant";
                MyChartPage.saveImageCo = "https://assets.example/images/Cognizant.png";
            };
            if (title == "Citrix Systems")
            {
                stockSymbol = "CTXS";
                MyChartPage.nameCompany = "Citrix Systems";
                MyChartPage.saveImageCo = "https://assets.example/images/Citrix.png";
            };
            if (title == "DXC Technology")
            {
                stockSymbol = "DXC";
                MyChartPage.nameCompany = "DXC Technology";
                MyChartPage.saveImageCo = "https://assets.example/images/DXC.png";
            };
            if (title == "Enphase Energy")
            {
                stockSymbol = "ENPH";
                MyChartPage.nameCompany = "Enphase Energy";
                MyChartPage.saveImageCo = "https://assets.example/images/Enphase.png";
            };
            if (title == "F5 Networks, Inc.")
            {
                stockSymbol = "FFIV";
                MyChartPage.nameCompany = "F5 Networks, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/F5Network.png";
            };
            if (title == "Fidelity National")
            {
                stockSymbol = "FIS";
                MyChartPage.nameCompany = "Fidelity National Information Services, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/FIS.png";
            };
            if (title == "Fiserv, Inc.")
            {
                stockSymbol = "FISV";
                MyChartPage.nameCompany = "Fiserv, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Fiserv.png";
            };
            if (title == "FLEETCOR")
            {
                stockSymbol = "FLT";
                MyChartPage.nameCompany = "FLEETCOR Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/Fleetcor.png";
            };
            if (title == "Fortinet, Inc.")
            {
                stockSymbol = "FTNT";
                MyChartPage.nameCompany = "Fortinet, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Fortinet.png";
            };
            if (title == "Corning, Inc.")
            {
                stockSymbol = "GLW";
                MyChartPage.nameCompany = "Corning, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Corning.png";
            };
            if (title == "Global Payments")
            {
                stockSymbol = "GPN";
                MyChartPage.nameCompany = "Global Payments";
                MyChartPage.saveImageCo = "https://assets.example/images/Global.png";
            };
            if (title == "Hewlett Packard Ent.")
            {
                stockSymbol = "HPE";
                MyChartPage.nameCompany = "Hewlett Packard Enterprise Company";
                MyChartPage.saveImageCo = "https://assets.example/images/HP.png";
            };
            if (title == "HP Inc.")
            {
                stockSymbol = "HPQ";
                MyChartPage.nameCompany = "HP Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/HPCompany.png";
            };
            if (title == "IBM")
            {
                stockSymbol = "IBM";
                MyChartPage.nameCompany = "IBM";
                MyChartPage.saveImageCo = "https://assets.example/images/IBM.png";
            };
            if (title == "Intel Corporation")
            {
                stockSymbol = "INTC";
                MyChartPage.nameCompany = "Intel Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Intel.png";
            };
            if (title == "Intuit Inc.")
            {
                stockSymbol = "INTU";
                MyChartPage.nameCompany = "Intuit Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Intuit.png";
            };
            if (title == "IPG Photonics")
            {
                stockSymbol = "IPGP";
                MyChartPage.nameCompany = "IPG Photonics";
                MyChartPage.saveImageCo = "https://assets.example/images/IPGPhotonics.png";
            };
            if (title == "Gartner, Inc.")
            {
                stockSymbol = "IT";
                MyChartPage.nameCompany = "Gartner, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Gartner.png";
            };
            if (title == "Jack Henry & Assoc.")
            {
                stockSymbol = "JKHY";
                MyChartPage.nameCompany = "Jack Henry & Associates";
                MyChartPage.saveImageCo = "https://assets.example/images/HJA.png";
            };
            if (title == "Juniper Networks")
            {
                stockSymbol = "JNPR";
                MyChartPage.nameCompany = "Juniper Networks";
                MyChartPage.saveImageCo = "https://assets.example/images/Juniper.png";
            };
            if (title == "Keysight")
            {
                stockSymbol = "KEYS";
                MyChartPage.nameCompany = "Keysight Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/Keysight.png";
            };
            if (title == "KLA Corporation")
            {
                stockSymbol = "KLAC";
                MyChartPage.nameCompany = "KLA Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/KLA.png";
            };
            if (title == "Lam Research Corp.")
            {
                stockSymbol = "LRCX";
                MyChartPage.nameCompany = "Lam Research Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/LamResearch.png";
            };
            if (title == "Mastercard, Inc.")
            {
                stockSymbol = "MA";
                MyChartPage.nameCompany = "Mastercard, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Mastercard.png";
            };
            if (title == "Microchip")
            {
                stockSymbol = "MCHP";
                MyChartPage.nameCompany = "Microchip Technology";
                MyChartPage.saveImageCo = "https://assets.example/images/Microchip.png";
            };
            if (title == "Monolithic Power")
            {
                stockSymbol = "MPWR";
                MyChartPage.nameCompany = "Monolithic Power Systems, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Monolithic.png";
            };
            if (title == "Microsoft Corp.")
            {
                stockSymbol = "MSFT";
                MyChartPage.nameCompany = "Microsoft Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/Microsoft.png";
            };
            if (title == "Motorola Solutions")
            {
                stockSymbol = "MSI";
                MyChartPage.nameCompany = "Motorola Solutions";
                MyChartPage.saveImageCo = "https://assets.example/images/Motorola.png";
            };
            if (title == "Micron Technology")
            {
                stockSymbol = "MU";
                MyChartPage.nameCompany = "Micron Technology";
                MyChartPage.saveImageCo = "https://assets.example/images/Micron.png";
            };
            if (title == "NortonLifeLock, Inc.")
            {
                stockSymbol = "NLOK";
                MyChartPage.nameCompany = "NortonLifeLock, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Nortonlifelock.png";
            };
            if (title == "ServiceNow, Inc.")
            {
                stockSymbol = "NOW";
                MyChartPage.nameCompany = "ServiceNow, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Servicenow.png";
            };
            if (title == "NetApp, Inc.")
            {
                stockSymbol = "NTAP";
                MyChartPage.nameCompany = "NetApp, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Netapp.png";
            };
            if (title == "NVIDIA Corp.")
            {
                stockSymbol = "NVDA";
                MyChartPage.nameCompany = "NVIDIA Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/Nvidia.png";
            };
            if (title == "NXP Semiconductors")
            {
                stockSymbol = "NXPI";
                MyChartPage.nameCompany = "NXP Semiconductors";
                MyChartPage.saveImageCo = "https://assets.example/images/NXP.png";
            };
            if (title == "Oracle Corporation")
            {
                stockSymbol = "ORCL";
                MyChartPage.nameCompany = "Oracle Corporation";
                MyChartPage.saveImageCo = "https://assets.example/images/Oracle.png";
            };
            if (title == "Paycom Software")
            {
                stockSymbol = "PAYC";
                MyChartPage.nameCompany = "Paycom Software, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Paycom.png";
            };
            if (title == "Paychex, Inc.")
            {
                stockSymbol = "PAYX";
                MyChartPage.nameCompany = "Paychex, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Paychex.png";
            };
            if (title == "PTC, Inc.")
            {
                stockSymbol = "PTC";
                MyChartPage.nameCompany = "PTC, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/PTC.png";
            };
            if (title == "PayPal Holdings, Inc.")
            {
                stockSymbol = "PYPL";
                MyChartPage.nameCompany = "PayPal Holdings, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Paypal.png";
            };
            if (title == "QUALCOMM, Inc.")
            {
                stockSymbol = "QCOM";
                MyChartPage.nameCompany = "QUALCOMM, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Qualcomm.png";
            };
            if (title == "Qorvo, Inc.")
            {
                stockSymbol = "QRVO";
                MyChartPage.nameCompany = "Qorvo, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Qorvo.png";
            };
            if (title == "Synopsys, Inc.")
            {
                stockSymbol = "SNPS";
                MyChartPage.nameCompany = "Synopsys, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Synopsys.png";
            };
            if (title == "Seagate Technology")
            {
                stockSymbol = "STX";
                MyChartPage.nameCompany = "Seagate Technology";
                MyChartPage.saveImageCo = "https://assets.example/images/Seagate.png";
            };
            if (title == "Skyworks Solutions")
            {
                stockSymbol = "SWKS";
                MyChartPage.nameCompany = "Skyworks Solutions";
                MyChartPage.saveImageCo = "https://assets.example/images/Skyworks.png";
            };
            if (title == "Teledyne")
            {
                stockSymbol = "TDY";
                MyChartPage.nameCompany = "Teledyne Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/Teledyne.png";
            };
            if (title == "TE Connectivity, Ltd.")
            {
                stockSymbol = "TEL";
                MyChartPage.nameCompany = "TE Connectivity, Ltd.";
                MyChartPage.saveImageCo = "https://assets.example/images/TE.png";
            };
            if (title == "Teradyne, Inc.")
            {
                stockSymbol = "TER";
                MyChartPage.nameCompany = "Teradyne, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Teradyne.png";
            };
            if (title == "Trimble, Inc.")
            {
                stockSymbol = "TRMB";
                MyChartPage.nameCompany = "Trimble, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Trimble.png";
            };
            if (title == "Texas Instruments")
            {
                stockSymbol = "TXN";
                MyChartPage.nameCompany = "Texas Instruments";
                MyChartPage.saveImageCo = "https://assets.example/images/TexasInstruments.png";
            };
            if (title == "Tyler Technologies")
            {
                stockSymbol = "TYL";
                MyChartPage.nameCompany = "Tyler Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/Tyler.png";
            };
            if (title == "Visa, Inc.")
            {
                stockSymbol = "V";
                MyChartPage.nameCompany = "Visa, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Visa.png";
            };
            if (title == "VeriSign, Inc.")
            {
                stockSymbol = "VRSN";
                MyChartPage.nameCompany = "VeriSign, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Verisign.png";
            };
            if (title == "Western Digital Corp.")
            {
                stockSymbol = "WDC";
                MyChartPage.nameCompany = "Western Digital Corp.";
                MyChartPage.saveImageCo = "https://assets.example/images/WesternDigital.png";
            };
            if (title == "Western Union")
            {
                stockSymbol = "WU";
                MyChartPage.nameCompany = "Western Union";
                MyChartPage.saveImageCo = "https://assets.example/images/WesternUnion.png";
            };
            if (title == "Xilinx, Inc.")
            {
                stockSymbol = "XLNX";
                MyChartPage.nameCompany = "Xilinx, Inc.";
                MyChartPage.saveImageCo = "https://assets.example/images/Xilinx.png";
            };
            if (title == "Zebra Technologies")
            {
                stockSymbol = "ZBRA";
                MyChartPage.nameCompany = "Zebra Technologies";
                MyChartPage.saveImageCo = "https://assets.example/images/Zebra.png";
            };
            // When no title matched, stockSymbol still holds the previous tap's value, or null on
            // the first tap. That value is stored and built into the URLs below, and a null adds
            // nothing to them.
            MyChartPage.saveStockSymbol = stockSymbol;
            // Only meta.regularMarketPrice of the first chart result is read from this response
            // further down.
            quoteUrl = $"https://query1.finance.yahoo.com/v7/finance/chart/{stockSymbol}?interval=5m";
            // All five dated prices below come from this one response, which is also passed to
            // every PreviousBusinessDay call.
            dailyPricesUrl = "https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHAVANTAGE_KEY";
            // The downloads below are awaited while the main thread goes on.
            styledActivityIndicator.IsRunning = true;
            // Both downloads use the one WebClient, one after the other. When either fails the
            // handler ends here, the indicator stopped and the user alerted.
            string[] downloads = await this.DownloadPrices(styledActivityIndicator, yahoo, quoteUrl, dailyPricesUrl);
            // A null array signals failure; returning here skips the price lookups and the
            // navigation, so the price statics on MyChartPage keep whatever an earlier tap stored.
            if (downloads == null)
                return;
            // The code below treats downloads[0] as the chart JSON and downloads[1] as the daily
            // series.
            string downloadString = downloads[0], downloadStringAlpha = downloads[1];
            // The first close comes from PreviousBusinessDay of today rather than from today. The
            // current price is taken separately from the chart request. Each later date steps back
            // once from the one before it, to a day the daily series holds.
            DateTime d = DateUtil.PreviousBusinessDay(DateTime.Today, downloadStringAlpha);
            // Builds the date key by hand: the year as it is, and the month and day padded to two
            // digits.
            string dateYear = d.Year.ToString();
            string dateMonth = d.Month.ToString();
            // The month's text is compared against one to nine; two-digit months skip the block.
            if ((dateMonth == "1") || (dateMonth == "2") || (dateMonth == "3") || (dateMonth == "4") || (dateMonth == "5") || (dateMonth == "6") || (dateMonth == "7") || (dateMonth == "8") || (dateMonth == "9"))
            {
                dateMonth = "0" + dateMonth;
            };
            string dateDay = d.Day.ToString();
            // Only single-digit days, 1 to 9, get a leading zero; 10 to 31 pass through unchanged.
            if ((dateDay == "1") || (dateDay == "2") || (dateDay == "3") || (dateDay == "4") || (dateDay == "5") || (dateDay == "6") || (dateDay == "7") || (dateDay == "8") || (dateDay == "9"))
            {
                dateDay = "0" + dateDay;
            };
            // Joined with hyphens: padded parts 03 and 12 give the year followed by -03-12, the
            // key form looked up next.
            string stockPriceOneDateString = dateYear + "-" + dateMonth + "-" + dateDay;
            // The daily series is parsed here and again for each later date; every parse reads the
            // same string.
            var jObj = JToken.Parse(downloadStringAlpha);
            // Alpha Vantage keys each daily entry by its date as "yyyy-MM-dd", so the padded
            // string built above must match exactly; the date was taken from the series.
            var result = jObj["Time Series (Daily)"][stockPriceOneDateString].Value<JObject>();
            // A second, display form of the same date, month/day/year with the padded parts, such
            // as 03/12/ followed by the year; MyChartPage receives this form.
            string stockPriceOneDateStringSave = dateMonth + "/" + dateDay + "/" + dateYear;
            // Takes the day's property values in the order the JSON lists them, so an index below
            // picks a field by position, not by name.
            List<JToken> tokens = result.Properties().Select(p => p.Value).ToList();
            // The chart JSON is deserialised only here, after the first daily lookup, so a throw
            // in that lookup stops the handler before the current price is read.
            var rootObject = JsonConvert.DeserializeObject<WatchSector.YahooFinance.Root>(downloadString);
            // Reads the first chart result's market price; ToString formats the double with the
            // current culture, so the decimal separator follows the device settings.
            double stockPriceCurrentAdj = rootObject.chart.result[0].meta.regularMarketPrice;
            MyChartPage.stockPriceCurrent = stockPriceCurrentAdj.ToString();


            // The pad-and-look-up steps repeat for four more dates, each built from the date
            // before it; only the variable names change.
            DateTime aDayEarlier = DateUtil.PreviousBusinessDay(d, downloadStringAlpha);
            string aDayEarlierDateYear = aDayEarlier.Year.ToString();
            // Same padding as for the first date: month 11 stays 11, day 7 becomes 07.
            string aDayEarlierDateMonth = aDayEarlier.Month.ToString();
            if ((aDayEarlierDateMonth == "1") || (aDayEarlierDateMonth == "2") || (aDayEarlierDateMonth == "3") || (aDayEarlierDateMonth == "4") || (aDayEarlierDateMonth == "5") || (aDayEarlierDateMonth == "6") || (aDayEarlierDateMonth == "7") || (aDayEarlierDateMonth == "8") || (aDayEarlierDateMonth == "9"))
            {
                aDayEarlierDateMonth = "0" + aDayEarlierDateMonth;
            };
            string aDayEarlierDateDay = aDayEarlier.Day.ToString();
            if ((aDayEarlierDateDay == "1") || (aDayEarlierDateDay == "2") || (aDayEarlierDateDay == "3") || (aDayEarlierDateDay == "4") || (aDayEarlierDateDay == "5") || (aDayEarlierDateDay == "6") || (aDayEarlierDateDay == "7") || (aDayEarlierDateDay == "8") || (aDayEarlierDateDay == "9"))
            {
                aDayEarlierDateDay = "0" + aDayEarlierDateDay;
            };
            string stockPriceTwoDayDateString = aDayEarlierDateYear + "-" + aDayEarlierDateMonth + "-" + aDayEarlierDateDay;
            var jObjStockPriceTwo = JToken.Parse(downloadStringAlpha);
            var resultStockPriceTwo = jObjStockPriceTwo["Time Series (Daily)"][stockPriceTwoDayDateString].Value<JObject>();
            string stockPriceTwoDateStringSave = aDayEarlierDateMonth + "/" + aDayEarlierDateDay + "/" + aDayEarlierDateYear;
            // The second date's values, read by position just like the first date's.
            List<JToken> tokensStockPriceTwo = resultStockPriceTwo.Properties().Select(p => p.Value).ToList();


            // Index 3 is the fourth value of a day's entry; the same position is read for all five
            // dates, so all five prices are the same field.
            MyChartPage.stockPriceOneDay = tokens[3].ToString();
            // Each price is paired with its display date; One is the most recent of the five dates
            // and Five the oldest.
            MyChartPage.stockPriceOneDayDate = stockPriceOneDateStringSave;
            MyChartPage.stockPriceTwoDay = tokensStockPriceTwo[3].ToString();
            MyChartPage.stockPriceTwoDayDate = stockPriceTwoDateStringSave;


            // Third date, two steps back from d.
            DateTime aTwoDayEarlier = DateUtil.PreviousBusinessDay(aDayEarlier, downloadStringAlpha);
            string aTwoDayEarlierDateYear = aTwoDayEarlier.Year.ToString();
            string aTwoDayEarlierDateMonth = aTwoDayEarlier.Month.ToString();
            if ((aTwoDayEarlierDateMonth == "1") || (aTwoDayEarlierDateMonth == "2") || (aTwoDayEarlierDateMonth == "3") || (aTwoDayEarlierDateMonth == "4") || (aTwoDayEarlierDateMonth == "5") || (aTwoDayEarlierDateMonth == "6") || (aTwoDayEarlierDateMonth == "7") || (aTwoDayEarlierDateMonth == "8") || (aTwoDayEarlierDateMonth == "9"))
            {
                aTwoDayEarlierDateMonth = "0" + aTwoDayEarlierDateMonth;
            };
            string aTwoDayEarlierDateDay = aTwoDayEarlier.Day.ToString();
            if ((aTwoDayEarlierDateDay == "1") || (aTwoDayEarlierDateDay == "2") || (aTwoDayEarlierDateDay == "3") || (aTwoDayEarlierDateDay == "4") || (aTwoDayEarlierDateDay == "5") || (aTwoDayEarlierDateDay == "6") || (aTwoDayEarlierDateDay == "7") || (aTwoDayEarlierDateDay == "8") || (aTwoDayEarlierDateDay == "9"))
            {
                aTwoDayEarlierDateDay = "0" + aTwoDayEarlierDateDay;
            };
            string stockPriceThreeDayDateString = aTwoDayEarlierDateYear + "-" + aTwoDayEarlierDateMonth + "-" + aTwoDayEarlierDateDay;
            var jObjStockPriceThree = JToken.Parse(downloadStringAlpha);
            var resultStockPriceThree = jObjStockPriceThree["Time Series (Daily)"][stockPriceThreeDayDateString].Value<JObject>();
            string stockPriceThreeDateStringSave = aTwoDayEarlierDateMonth + "/" + aTwoDayEarlierDateDay + "/" + aTwoDayEarlierDateYear;
            List<JToken> tokensStockPriceThree = resultStockPriceThree.Properties().Select(p => p.Value).ToList();

            // Fourth date; as with every step, the daily series is passed along with the previous
            // date.
            DateTime aThreeDayEarlier = DateUtil.PreviousBusinessDay(aTwoDayEarlier, downloadStringAlpha);
            string aThreeDayEarlierDateYear = aThreeDayEarlier.Year.ToString();
            string aThreeDayEarlierDateMonth = aThreeDayEarlier.Month.ToString();
            if ((aThreeDayEarlierDateMonth == "1") || (aThreeDayEarlierDateMonth == "2") || (aThreeDayEarlierDateMonth == "3") || (aThreeDayEarlierDateMonth == "4") || (aThreeDayEarlierDateMonth == "5") || (aThreeDayEarlierDateMonth == "6") || (aThreeDayEarlierDateMonth == "7") || (aThreeDayEarlierDateMonth == "8") || (aThreeDayEarlierDateMonth == "9"))
            {
                aThreeDayEarlierDateMonth = "0" + aThreeDayEarlierDateMonth;
            };
            string aThreeDayEarlierDateDay = aThreeDayEarlier.Day.ToString();
            if ((aThreeDayEarlierDateDay == "1") || (aThreeDayEarlierDateDay == "2") || (aThreeDayEarlierDateDay == "3") || (aThreeDayEarlierDateDay == "4") || (aThreeDayEarlierDateDay == "5") || (aThreeDayEarlierDateDay == "6") || (aThreeDayEarlierDateDay == "7") || (aThreeDayEarlierDateDay == "8") || (aThreeDayEarlierDateDay == "9"))
            {
                aThreeDayEarlierDateDay = "0" + aThreeDayEarlierDateDay;
            };
            string stockPriceFourDayDateString = aThreeDayEarlierDateYear + "-" + aThreeDayEarlierDateMonth + "-" + aThreeDayEarlierDateDay;
            var jObjStockPriceFour = JToken.Parse(downloadStringAlpha);
            var resultStockPriceFour = jObjStockPriceFour["Time Series (Daily)"][stockPriceFourDayDateString].Value<JObject>();
            string stockPriceFourDateStringSave = aThreeDayEarlierDateMonth + "/" + aThreeDayEarlierDateDay + "/" + aThreeDayEarlierDateYear;
            List<JToken> tokensStockPriceFour = resultStockPriceFour.Properties().Select(p => p.Value).ToList();

            // Fifth and last date, four steps back from d.
            DateTime aFourDayEarlier = DateUtil.PreviousBusinessDay(aThreeDayEarlier, downloadStringAlpha);
            string aFourDayEarlierDateYear = aFourDayEarlier.Year.ToString();
            string aFourDayEarlierDateMonth = aFourDayEarlier.Month.ToString();
            if ((aFourDayEarlierDateMonth == "1") || (aFourDayEarlierDateMonth == "2") || (aFourDayEarlierDateMonth == "3") || (aFourDayEarlierDateMonth == "4") || (aFourDayEarlierDateMonth == "5") || (aFourDayEarlierDateMonth == "6") || (aFourDayEarlierDateMonth == "7") || (aFourDayEarlierDateMonth == "8") || (aFourDayEarlierDateMonth == "9"))
            {
                aFourDayEarlierDateMonth = "0" + aFourDayEarlierDateMonth;
            };
            string aFourDayEarlierDateDay = aFourDayEarlier.Day.ToString();
            if ((aFourDayEarlierDateDay == "1") || (aFourDayEarlierDateDay == "2") || (aFourDayEarlierDateDay == "3") || (aFourDayEarlierDateDay == "4") || (aFourDayEarlierDateDay == "5") || (aFourDayEarlierDateDay == "6") || (aFourDayEarlierDateDay == "7") || (aFourDayEarlierDateDay == "8") || (aFourDayEarlierDateDay == "9"))
            {
                aFourDayEarlierDateDay = "0" + aFourDayEarlierDateDay;
            };
            string stockPriceFiveDayDateString = aFourDayEarlierDateYear + "-" + aFourDayEarlierDateMonth + "-" + aFourDayEarlierDateDay;
            var jObjStockPriceFive = JToken.Parse(downloadStringAlpha);
            var resultStockPriceFive = jObjStockPriceFive["Time Series (Daily)"][stockPriceFiveDayDateString].Value<JObject>();
            string stockPriceFiveDateStringSave = aFourDayEarlierDateMonth + "/" + aFourDayEarlierDateDay + "/" + aFourDayEarlierDateYear;
            List<JToken> tokensStockPriceFive = resultStockPriceFive.Properties().Select(p => p.Value).ToList();


            // These three prices are stored after lookups three to five, while the first two were
            // stored before them, so a throw in a later lookup leaves only the first two updated.
            MyChartPage.stockPriceThreeDay = tokensStockPriceThree[3].ToString();
            MyChartPage.stockPriceThreeDayDate = stockPriceThreeDateStringSave;
            MyChartPage.stockPriceFourDay = tokensStockPriceFour[3].ToString();
            MyChartPage.stockPriceFourDayDate = stockPriceFourDateStringSave;
            MyChartPage.stockPriceFiveDay = tokensStockPriceFive[3].ToString();
            // By here the current price and five dated prices are all set; the chart page is
            // created only after this.
            MyChartPage.stockPriceFiveDayDate = stockPriceFiveDateStringSave;

            // title, the tapped Title, is passed to the chart page along with the statics set
            // above.
            await Navigation.PushAsync(new MyChartPage(title));
            // Reached only when every download, lookup and the push complete without throwing;
            // DownloadPrices stops the indicator when the prices can't be had.
            styledActivityIndicator.IsRunning = false;
        }
    }
}
