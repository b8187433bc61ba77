using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using WatchSector.Models;
using Xamarin.Forms;

namespace WatchSector.Views
{
    /// <summary>
    /// The sector screen of ConsStaplesPage, RealEstatePage and FinancialsPage: the news for the
    /// sector named by the page's Title, "track sector" for its fund, and its company tiles.
    /// </summary>
    public class SectorPage : ContentPage
    {
        public static string APIKey = "YOUR_BING_SEARCH_KEY";
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";

        readonly string fundSymbol;
        readonly IDictionary<string, string[]> companies;

        /// <param name="companies">Each tile's Title, with the company's ticker and the name its chart page shows.</param>
        protected SectorPage(string fundSymbol, IDictionary<string, string[]> companies)
        {
            this.fundSymbol = fundSymbol;
            this.companies = companies;
        }

        /// <summary>
        /// Fills the news list with the sector's articles; with none, or when the search fails,
        /// the list is hidden and the user is alerted.
        /// </summary>
        protected async void BtnSearch_Clicked()
        {
            WebRequest request = WebRequest.Create(baseURl + "?q=" + Uri.EscapeDataString(Title));
            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;
            string json = "{\"value\":[]}";
            try
            {
                using (WebResponse response = await request.GetResponseAsync())
                    json = new StreamReader(response.GetResponseStream()).ReadToEnd();
            }
            catch (WebException)
            {
            }

            // An article without an image gets the fallback logo.
            List<Value> articles = JsonConvert.DeserializeObject<ResponseModel>(json).value
                .Select(v => new Value { name = v.name, url = v.url, testIM = v.image?.thumbnail.contentUrl ?? "https://assets.example/images/SectorGlanceMissLogo.png" })
                .ToList();
            var lstnews = this.FindByName<ListView>("lstnews");
            if (articles.Count == 0)
            {
                lstnews.IsVisible = false;
                await DisplayAlert("Alert", "news is not available for " + Title, "OK");
            }
            lstnews.ItemsSource = articles;
        }

        protected async void btnCurrentBadges_Clicked(object sender, EventArgs e)
        {
            RGPopEB.stockSectorSymbol = fundSymbol;
            await PopupNavigation.PushAsync(new RGPopEB(), true);
        }

        protected async void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises ItemSelected again, with no item.
            if (e.SelectedItem == null)
                return;

            InAppBrowserXaml.nameCompanyTwo = Title;
            await Navigation.PushAsync(new InAppBrowserXaml(((Value)e.SelectedItem).url));
            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// Opens MyChartPage for the tapped tile's company, with its logo, its current price and
        /// the closes of the five weekdays before today.
        /// </summary>
        protected async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            var styledActivityIndicator = this.FindByName<ActivityIndicator>("styledActivityIndicator");
            // A tap while an earlier one still loads is ignored: it would change the values that
            // one is filling.
            if (styledActivityIndicator.IsRunning)
                return;
            var tile = (Frame)sender;
            string stockSymbol = companies[tile.ClassId][0];
            MyChartPage.saveStockSymbol = stockSymbol;
            MyChartPage.nameCompany = companies[tile.ClassId][1];
            MyChartPage.saveImageCo = ((BirdsModel)tile.BindingContext).ImagePath;

            styledActivityIndicator.IsRunning = true;
            string[] downloads = await this.DownloadPrices(styledActivityIndicator, new WebClient(),
                "https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m",
                "https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHAVANTAGE_KEY");
            if (downloads == null)
                return;
            JToken dailyPrices = JToken.Parse(downloads[1])["Time Series (Daily)"];
            MyChartPage.stockPriceCurrent = JsonConvert.DeserializeObject<YahooFinance.Root>(downloads[0]).chart.result[0].meta.regularMarketPrice.ToString();

            // Newest first, each a day the daily series holds; index 3 of a day is its close.
            var closes = new string[5];
            var dates = new string[5];
            DateTime day = DateTime.Today;
            for (int i = 0; i < 5; i++)
            {
                day = DateUtil.PreviousBusinessDay(day, downloads[1]);
                closes[i] = ((JObject)dailyPrices[day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)]).Properties().ElementAt(3).Value.ToString();
                dates[i] = day.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
            MyChartPage.stockPriceOneDay = closes[0];
            MyChartPage.stockPriceOneDayDate = dates[0];
            MyChartPage.stockPriceTwoDay = closes[1];
            MyChartPage.stockPriceTwoDayDate = dates[1];
            MyChartPage.stockPriceThreeDay = closes[2];
            MyChartPage.stockPriceThreeDayDate = dates[2];
            MyChartPage.stockPriceFourDay = closes[3];
            MyChartPage.stockPriceFourDayDate = dates[3];
            MyChartPage.stockPriceFiveDay = closes[4];
            MyChartPage.stockPriceFiveDayDate = dates[4];

            await Navigation.PushAsync(new MyChartPage(tile.ClassId));
            styledActivityIndicator.IsRunning = false;
        }
    }
}
