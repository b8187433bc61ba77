// Stand-in for the remote services the pages call: the news search (api.cognitive.microsoft.com),
// the quote service (query1.finance.yahoo.com) and the daily-series and overview service
// (www.alphavantage.co). One HttpListener on 127.0.0.1 answers all of them from its own data:
// the articles of a news file, and prices and ratios computed from the symbol and the date.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace WatchSector.Stubs
{
    public sealed class RemoteServices : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly JObject news;
        readonly DateTime[] closedDays;

        public int Port { get; }

        /// <param name="newsFile">The articles by sector; news.json beside this assembly when not given.</param>
        /// <param name="closedDays">Weekdays the market was closed, which the daily series leaves out.</param>
        public RemoteServices(string newsFile = null, params DateTime[] closedDays)
        {
            this.closedDays = closedDays;
            news = JObject.Parse(File.ReadAllText(newsFile ?? Path.Combine(AppContext.BaseDirectory, "news.json")));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            Task.Run(Serve);
        }

        public void Dispose() => listener.Close();

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            JToken reply = null;
            if (path == "/bing/v7.0/news/search")
                reply = request.Headers["Ocp-Apim-Subscription-Key"] == null ? null : Search(request.QueryString["q"]);
            else if (path.StartsWith("/v7/finance/chart/"))
                reply = Quote(Uri.UnescapeDataString(path.Substring("/v7/finance/chart/".Length)));
            else if (path == "/query" && request.QueryString["function"] == "TIME_SERIES_DAILY")
                reply = DailySeries(request.QueryString["symbol"]);
            else if (path == "/query" && request.QueryString["function"] == "OVERVIEW")
                reply = Overview(request.QueryString["symbol"]);

            using (HttpListenerResponse response = context.Response)
            {
                response.StatusCode = reply == null ? 404 : 200;
                response.ContentType = "application/json";
                byte[] body = Encoding.UTF8.GetBytes(reply?.ToString() ?? "{}");
                response.OutputStream.Write(body, 0, body.Length);
            }
        }

        JToken Search(string query)
        {
            // The query must match a top-level key of the news file, with case ignored, where the
            // real news search matches words in articles. An unknown or missing query gives an
            // empty value array.
            JToken articles = query == null ? null : news.GetValue(query, StringComparison.OrdinalIgnoreCase);
            return new JObject { ["value"] = articles ?? new JArray() };
        }

        static JToken Quote(string symbol)
        {
            if (symbol == "")
                return null;
            // The meta here carries only the symbol and the price, where the real chart response
            // also has timestamps, indicators and further meta fields.
            var meta = new JObject { ["symbol"] = symbol, ["regularMarketPrice"] = Price(symbol, DateTime.Today) };
            return new JObject { ["chart"] = new JObject { ["result"] = new JArray(new JObject { ["meta"] = meta }), ["error"] = null } };
        }

        // Every weekday of the last 100 days up to yesterday that the market was open, newest first.
        JToken DailySeries(string symbol)
        {
            var days = new JObject();
            // The series holds only the open weekdays among the 99 days before today, and never
            // today itself, where the real compact series gives the latest 100 trading days.
            for (DateTime day = DateTime.Today.AddDays(-1); day > DateTime.Today.AddDays(-100); day = day.AddDays(-1))
            {
                if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday || Array.IndexOf(closedDays, day) >= 0)
                    continue;
                double open = Price(symbol, day.AddHours(-12)), close = Price(symbol, day);
                days[day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)] = new JObject
                {
                    ["1. open"] = Text(open),
                    ["2. high"] = Text(Math.Max(open, close) * 1.01),
                    ["3. low"] = Text(Math.Min(open, close) * 0.99),
                    ["4. close"] = Text(close),
                    ["5. volume"] = (100000 + (Hash(symbol) ^ (uint)day.DayOfYear) % 9000000).ToString(CultureInfo.InvariantCulture),
                };
            }
            var meta = new JObject { ["1. Information"] = "Daily Prices (open, high, low, close) and Volumes", ["2. Symbol"] = symbol };
            return new JObject { ["Meta Data"] = meta, ["Time Series (Daily)"] = days };
        }

        static JToken Overview(string symbol)
        {
            uint hash = Hash(symbol);
            double price = Price(symbol, DateTime.Today), peRatio = 5 + hash % 400 / 10.0;
            // Name repeats the symbol, where the real overview gives the company's full name.
            return new JObject
            {
                ["Symbol"] = symbol,
                ["Name"] = symbol,
                ["PERatio"] = Text(peRatio),
                ["EPS"] = Text(price / peRatio),
                ["PEGRatio"] = Text(0.2 + hash % 300 / 100.0),
                ["BookValue"] = Text(price * (0.1 + hash % 90 / 100.0)),
                ["ReturnOnEquityTTM"] = (hash % 500 / 1000.0).ToString("0.000", CultureInfo.InvariantCulture),
            };
        }

        // A price between about 19 and 525 dollars that drifts from day to day.
        static double Price(string symbol, DateTime time)
        {
            uint hash = Hash(symbol);
            double level = 20 + hash % 48000 / 100.0;
            return Math.Round(level * (1 + 0.05 * Math.Sin(time.Ticks / (double)TimeSpan.TicksPerDay * 0.7 + hash % 360)), 2);
        }

        static string Text(double value) => value.ToString("0.0000", CultureInfo.InvariantCulture);

        // FNV-1a, so that a symbol gives the same numbers in every run.
        static uint Hash(string text)
        {
            uint hash = 2166136261;
            foreach (char c in text ?? "")
                hash = (hash ^ c) * 16777619;
            return hash;
        }
    }
}
