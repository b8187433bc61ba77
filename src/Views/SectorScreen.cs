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
    /// What ConsStaplesPage, RealEstatePage and FinancialsPage do with their news list, their
    /// "track sector" button and their company tiles.
    /// </summary>
    static class SectorScreen
    {
        public static string APIKey = "YOUR_BING_SEARCH_KEY";
        public static string baseURl = "https://api.cognitive.microsoft.com/bing/v7.0/news/search";

        /// <summary>
        /// Fills the news list with the sector's articles; with none, the list is hidden and the
        /// user is alerted.
        /// </summary>
        public static async Task ShowNews(Page page, ListView lstnews, string sector)
        {
            WebRequest request = WebRequest.Create(baseURl + "?q=" + Uri.EscapeDataString(sector));
            request.Headers["Ocp-Apim-Subscription-Key"] = APIKey;
            string json;
            using (WebResponse response = request.GetResponse())
                json = new StreamReader(response.GetResponseStream()).ReadToEnd();

            // An article without an image gets the fallback logo.
            List<Value> articles = JsonConvert.DeserializeObject<ResponseModel>(json).value
                .Select(v => new Value { name = v.name, url = v.url, testIM = v.image?.thumbnail.contentUrl ?? "https://assets.example/images/SectorGlanceMissLogo.png" })
                .ToList();
            if (articles.Count == 0)
            {
                lstnews.IsVisible = false;
                await page.DisplayAlert("Alert", "news is not available for " + sector, "OK");
            }
            lstnews.ItemsSource = articles;
        }

        public static async Task TrackSector(string fundSymbol)
        {
            RGPopEB.stockSectorSymbol = fundSymbol;
            await PopupNavigation.PushAsync(new RGPopEB(), true);
        }

        public static async Task OpenArticle(Page page, ListView lstnews, object selectedItem, string sector)
        {
            // Clearing the selection below raises ItemSelected again, with no item.
            if (selectedItem == null)
                return;

            InAppBrowserXaml.nameCompanyTwo = sector;
            await page.Navigation.PushAsync(new InAppBrowserXaml(((Value)selectedItem).url));
            lstnews.SelectedItem = null;
        }

        /// <summary>
        /// Opens MyChartPage for the tapped tile. companies maps each tile's Title to its ticker
        /// and the name the chart page shows; the logo is the tile's own.
        /// </summary>
        public static async Task OpenCompany(Page page, Frame tile, ActivityIndicator indicator, IDictionary<string, string[]> companies)
        {
            string stockSymbol = companies[tile.ClassId][0];
            MyChartPage.saveStockSymbol = stockSymbol;
            MyChartPage.nameCompany = companies[tile.ClassId][1];
            MyChartPage.saveImageCo = ((BirdsModel)tile.BindingContext).ImagePath;

            indicator.IsRunning = true;
            WebClient yahoo = new WebClient();
            string download = yahoo.DownloadString("https://query1.finance.yahoo.com/v7/finance/chart/" + stockSymbol + "?interval=5m");
            JToken dailyPrices = JToken.Parse(yahoo.DownloadString("https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + stockSymbol + "&apikey=YOUR_ALPHAVANTAGE_KEY"))["Time Series (Daily)"];
            MyChartPage.stockPriceCurrent = JsonConvert.DeserializeObject<YahooFinance.Root>(download).chart.result[0].meta.regularMarketPrice.ToString();

            // The closes of the five weekdays before today, newest first; index 3 of a day is its close.
            var closes = new string[5];
            var dates = new string[5];
            DateTime day = DateTime.Today;
            for (int i = 0; i < 5; i++)
            {
                day = DateUtil.PreviousBusinessDay(day);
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

            await page.Navigation.PushAsync(new MyChartPage(tile.ClassId));
            indicator.IsRunning = false;
        }
    }
}
