using System;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace WatchSector
{
    public static class PriceDownloads
    {
        /// <summary>
        /// Downloads a symbol's quote, then its daily series, on the client while the main thread
        /// goes on. When either fails, or the series reply holds no "Time Series (Daily)" (a
        /// rate-limit note), the indicator stops, the user is alerted and null is returned.
        /// </summary>
        public static async Task<string[]> DownloadPrices(this Page page, ActivityIndicator indicator, WebClient client, string quoteUrl, string dailyUrl)
        {
            try
            {
                string quote = await client.DownloadStringTaskAsync(quoteUrl);
                string dailyPrices = await client.DownloadStringTaskAsync(dailyUrl);
                if (JObject.Parse(dailyPrices)["Time Series (Daily)"] != null)
                    return new[] { quote, dailyPrices };
            }
            catch (Exception e) when (e is WebException || e is JsonException)
            {
            }
            indicator.IsRunning = false;
            await page.DisplayAlert("Alert", "prices are not available, try again later", "OK");
            return null;
        }
    }
}
