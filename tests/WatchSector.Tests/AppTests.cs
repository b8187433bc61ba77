using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Microcharts;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using WatchSector.Models;
using WatchSector.Services;
using WatchSector.Stubs;
using WatchSector.ViewModels;
using WatchSector.Views;
using Xamarin.Forms;
using Xunit;
using static WatchSector.Tests.Screens;

namespace WatchSector.Tests
{
    public class AppTests
    {
        /// <summary>
        /// Name parts of the five day labels: entry i names lbl{Day}DayPrice and lbl{Day}DayDate,
        /// and is checked against days[i] of WeekdaysBeforeToday, which holds the newest day first.
        /// </summary>
        static readonly string[] Days = { "One", "Two", "Three", "Four", "Five" };

        /// <summary>
        /// The screen shows the symbol's current price, and the closes of the five weekdays before
        /// today in whole dollars with their month and day.
        /// </summary>
        static void AssertPriceAndCloses(Page screen, string symbol)
        {
            DateTime[] days = WeekdaysBeforeToday();
            Assert.Equal("$" + Price(symbol), Text(screen, "lblCurrentSP"));
            for (int i = 0; i < 5; i++)
            {
                // Only the whole-dollar part of the close is compared, so a close of "123.4567"
                // must read "$123".
                Assert.Equal("$" + Close(symbol, days[i]).Split('.')[0], Text(screen, "lbl" + Days[i] + "DayPrice"));
                Assert.Equal(MonthDay(days[i]), Text(screen, "lbl" + Days[i] + "DayDate"));
            }
        }

        [Fact]
        public void StartShowsTheHomePageInsideTheShell()
        {
            App app = Launch();

            // The shell is the app's main page, so MainPage and Shell.Current must be one and the
            // same object.
            Assert.Same(app.MainPage, Shell.Current);
            Assert.IsType<HomePage>(Top);
            Assert.Equal("Sector Glance", Top.Title);
        }

        [Fact]
        public void TheHomePageShowsItsEmbeddedImages()
        {
            Launch();

            var images = Descendants(Top).OfType<Image>().ToList();

            // Exactly 11 images carry a single gesture recognizer each. The next assertion covers
            // every image, tappable or not, and each stream source must open to a non-null stream.
            Assert.Equal(11, images.Count(image => image.GestureRecognizers.Count == 1));
            Assert.All(images, image => Assert.NotNull(((StreamImageSource)image.Source).Stream(CancellationToken.None).Result));
        }

        [Fact]
        public void EachHomeTileOpensItsSectorPageWithTheSectorsNews()
        {
            Launch();
            // The expected articles come from the same news.json the default services load, so the
            // list must match it name by name and in the same order.
            var news = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "news.json")));

            foreach (string sector in Sectors.Keys)
            {
                Page page = OpenSector(sector);
                Assert.Equal(sector, page.Title);
                var articles = (JArray)news[sector];
                var items = ((IEnumerable<Value>)page.FindByName<ListView>("lstnews").ItemsSource).ToList();
                Assert.Equal(articles.Select(a => (string)a["name"]), items.Select(i => i.name));
                for (int i = 0; i < items.Count; i++)
                {
                    string thumbnail = ((UriImageSource)items[i].testIM).Uri.ToString();
                    // An article with no image falls back to the missing-logo picture. One with an
                    // image must show its thumbnail's contentUrl.
                    if (articles[i]["image"] == null)
                        Assert.EndsWith("/SectorGlanceMissLogo.png", thumbnail);
                    else
                        Assert.Equal((string)articles[i]["image"]["thumbnail"]["contentUrl"], thumbnail);
                }
                Back();
            }
            // With news present for every sector, no alert may have been raised.
            Assert.Empty(PhoneHost.Alerts);
        }

        [Fact]
        public void WithoutNewsForTheSectorTheListIsHiddenAndTheUserAlerted()
        {
            string noNews = Path.GetTempFileName();
            // An empty JSON object has no key for any sector, so the search answers an empty value
            // array for each of them.
            File.WriteAllText(noNews, "{}");
            Launch(noNews);

            foreach (string sector in Sectors.Keys)
            {
                Page page = OpenSector(sector);
                Assert.False(page.FindByName<ListView>("lstnews").IsVisible);
                // The alert can arrive after the page is shown, so the test waits for it rather
                // than asserting it at once.
                WaitFor(() => PhoneHost.Alerts.Contains("Alert: news is not available for " + sector));
                Back();
            }

            // The news service can't be reached.
            PhoneHost.Services.Dispose();
            // Clearing the alerts makes each awaited alert below come from the unreachable service
            // and not from the first loop.
            PhoneHost.Alerts.Clear();
            foreach (string sector in Sectors.Keys)
            {
                Page page = OpenSector(sector);
                Assert.False(page.FindByName<ListView>("lstnews").IsVisible);
                WaitFor(() => PhoneHost.Alerts.Contains("Alert: news is not available for " + sector));
                Back();
            }
        }

        [Fact]
        public void SelectingAnArticleOpensItInTheBrowserAndClearsTheSelection()
        {
            Launch();

            foreach (string sector in Sectors.Keys)
            {
                Page page = OpenSector(sector);
                var list = page.FindByName<ListView>("lstnews");
                var article = ((IEnumerable<Value>)list.ItemsSource).Last();
                var browser = Open<InAppBrowserXaml>(() => list.SelectedItem = article);

                var webView = browser.FindByName<WebView>("webView");
                Assert.Equal(article.url, ((UrlWebViewSource)webView.Source).Url);
                Assert.Equal(sector, Text(browser, "lblNewsTitle"));
                // The selection is cleared after the browser opens, so the test waits for it to
                // become null.
                WaitFor(() => list.SelectedItem == null);

                bool reloaded = false;
                webView.ReloadRequested += (sender, e) => reloaded = true;
                // Reload must raise ReloadRequested on the web view, and Back must return to the
                // sector page before the test goes back to the home page.
                Activate(browser, "Reload");
                Assert.True(reloaded);
                Activate(browser, "Back");
                WaitFor(() => Top == page);
                Back();
            }
        }

        [Fact]
        public void TrackSectorShowsTheFundsPriceAndFiveDailyClosesUntilClosed()
        {
            Launch();

            foreach (var (sector, fund) in Sectors)
            {
                Page page = OpenSector(sector);
                Click(page, "track sector >>");
                // The popup is pushed asynchronously, so the test waits until exactly one popup is
                // open.
                WaitFor(() => PopupNavigation.Instance.PopupStack.Count == 1);
                var popup = Assert.IsType<RGPopEB>(PopupNavigation.Instance.PopupStack[0]);

                Assert.Equal("SPDR Fund (" + fund + ") Current Price: ", Text(popup, "lblCurrentSPName"));
                AssertPriceAndCloses(popup, fund);
                // The chart holds one entry for each of the five closes shown.
                Assert.Equal(5, ((LineChart)popup.FindByName<Microcharts.Forms.ChartView>("chartView").Chart).Entries.Count());

                Click(popup, "Close");
                // Close must remove the popup at once, with no wait.
                Assert.Empty(PopupNavigation.Instance.PopupStack);
                Back();
            }
        }

        [Fact]
        public void ACompanyTileOpensItsChartWithItsPriceAndFiveCloses()
        {
            OnPhonesOfEachLanguage(() =>
            {
                Launch();

                MyChartPage chart = OpenCompany("Information Technology", "Apple, Inc.");

                Assert.Equal("Apple, Inc.", Text(chart, "lblCompanyName"));
                Assert.Equal("https://assets.example/images/Apple.png", ((UriImageSource)chart.FindByName<Image>("imgCompanyLogo").Source).Uri.ToString());
                AssertPriceAndCloses(chart, "AAPL");
                var entries = ((LineChart)chart.FindByName<Microcharts.Forms.ChartView>("chartView").Chart).Entries;
                // The chart lists the closes oldest first, the reverse of the labels, and each
                // entry must equal the close parsed with the invariant culture.
                Assert.Equal(WeekdaysBeforeToday().Reverse().Select(day => float.Parse(Close("AAPL", day), CultureInfo.InvariantCulture)), entries.Select(e => e.Value));
            });
        }

        [Fact]
        public void ACompanyTileLoadsItsPricesWithoutHoldingUpTheScreenAndAlertsWhenTheyFail()
        {
            Launch();

            foreach (string sector in Sectors.Keys)
            {
                Page page = OpenSector(sector);
                var (carousel, company) = Companies(page).First();
                var indicator = page.FindByName<ActivityIndicator>("styledActivityIndicator");

                Tap(Tile(carousel, company));
                // Right after the tap, the indicator must be running and the sector page must
                // still be on top. This shows the prices load without blocking the main thread,
                // and the indicator stops only once the chart page is showing.
                Assert.True(indicator.IsRunning, sector);
                Assert.Same(page, Top);
                WaitFor(() => Top is MyChartPage);
                Assert.False(indicator.IsRunning);
                Back();

                // The price services can't be reached.
                PhoneHost.Services.Dispose();
                Tap(Tile(carousel, company));
                // Remove both waits for the alert and takes it off the list, so the next sector's
                // wait needs a new alert.
                WaitFor(() => PhoneHost.Alerts.Remove("Alert: prices are not available, try again later"));
                Assert.False(indicator.IsRunning);
                Assert.Same(page, Top);
                // Start disposes the closed services and brings up fresh ones, so the next sector
                // can load its prices again.
                PhoneHost.Start();
                Back();
            }
        }

        [Fact]
        public void ChartsPassOverADayTheMarketWasClosed()
        {
            DateTime[] weekdays = WeekdaysBeforeToday();
            Launch(null, weekdays[1]);
            // Worked example: if the weekdays before today are Fri, Thu, Wed, Tue and Mon, newest
            // first, and Thu is closed, the series skips Thu. The labels then read Fri, Wed, Tue,
            // Mon and DateUtil.PreviousBusinessDay of Mon.
            string[] dates = weekdays.Where(day => day != weekdays[1]).Append(DateUtil.PreviousBusinessDay(weekdays[4])).Select(MonthDay).ToArray();

            foreach (string sector in Sectors.Keys)
            {
                Page page = OpenSector(sector);
                Click(page, "track sector >>");
                WaitFor(() => PopupNavigation.Instance.PopupStack.Count == 1);
                Page popup = PopupNavigation.Instance.PopupStack[0];
                Assert.Equal(dates, Days.Select(day => Text(popup, "lbl" + day + "DayDate")));
                Click(popup, "Close");

                // Only the first company tile of the sector is opened, to check that the company
                // chart skips the closed day just as the fund popup does.
                MyChartPage chart = OpenCompany(Companies(page).First().carousel, Companies(page).First().company);
                Assert.Equal(dates, Days.Select(day => Text(chart, "lbl" + day + "DayDate")));
                Back();
                Back();
            }
        }

        [Fact]
        public void OverviewShowsTheCompanysRatiosUntilClosed()
        {
            MyChartPage chart = null;
            OnPhonesOfEachLanguage(() =>
            {
                Launch();
                chart = OpenCompany("Consumer Staples", "Costco Wholesale");

                Click(chart, "overview >>");

                WaitFor(() => PopupNavigation.Instance.PopupStack.Count == 1);
                var popup = Assert.IsType<OverviewPopup>(PopupNavigation.Instance.PopupStack[0]);
                // The expected ratios are fetched straight from the stubbed service for the same
                // symbol, so the popup must show them as the service gives them.
                JObject overview = Get("https://www.alphavantage.co/query?function=OVERVIEW&symbol=COST&apikey=test");
                // The stubbed overview's Name is just the symbol, so the full company name shown
                // here must come from elsewhere in the app.
                Assert.Equal("Costco Wholesale Corporation", Text(popup, "lblCurrentSPName"));
                Assert.Equal((string)overview["PERatio"], Text(popup, "lblPERatio"));
                Assert.Equal("$" + overview["EPS"], Text(popup, "lblEPS"));
                Assert.Equal((string)overview["PEGRatio"], Text(popup, "lblPEGRatio"));
                Assert.Equal("$" + overview["BookValue"], Text(popup, "lblBookValue"));
                // ROE arrives as a fraction with three decimals, for example 0.123, and must show
                // as a percentage, 12.3%, compared to three decimal places.
                Assert.Equal(double.Parse((string)overview["ReturnOnEquityTTM"], CultureInfo.InvariantCulture) * 100, double.Parse(Text(popup, "lblROE").TrimEnd('%')), 3);

                Click(popup, "Close");
                Assert.Empty(PopupNavigation.Instance.PopupStack);
            });

            // The overview service can't be reached.
            PhoneHost.Services.Dispose();
            Click(chart, "overview >>");
            WaitFor(() => PhoneHost.Alerts.Contains("Alert: overview is not available, try again later"));
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public void SavingANewItemNeedsTextAndDescriptionThenStoresItAndGoesBack()
        {
            Launch();
            var viewModel = new NewItemViewModel();
            // The form is a bare ContentPage bound to the view model, so only the view model's
            // commands and its navigation are under test.
            var form = Open<ContentPage>(() => Shell.Current.Navigation.PushAsync(new ContentPage { BindingContext = viewModel }));

            Assert.False(viewModel.SaveCommand.CanExecute(null));
            viewModel.Text = "Watch XLE";
            viewModel.Description = " ";
            // A description of a single space still keeps Save disabled, so both fields must hold
            // more than whitespace.
            Assert.False(viewModel.SaveCommand.CanExecute(null));
            viewModel.Description = "Oil majors";
            Assert.True(viewModel.SaveCommand.CanExecute(null));

            viewModel.SaveCommand.Execute(null);

            // Saving pops the form and returns to the home page. The new item must then be in the
            // mock store with an Id assigned.
            WaitFor(() => Top != form);
            Assert.IsType<HomePage>(Top);
            var store = (MockDataStore)DependencyService.Get<IDataStore<Item>>();
            Assert.Contains(store.Items, item => item.Text == "Watch XLE" && item.Description == "Oil majors" && item.Id != null);
        }

        [Fact]
        public void EveryCompanyTileOpensAChartOfItsOwnSymbolAndLogoForTheFiveWeekdaysBeforeToday()
        {
            Launch();
            string[] dates = WeekdaysBeforeToday().Select(MonthDay).ToArray();

            foreach (string sector in Sectors.Keys)
            {
                Page page = OpenSector(sector);
                // Only the share classes of one company share a logo, the fallback logo aside.
                var logos = Companies(page).Select(tile => tile.company).Where(c => !c.ImagePath.EndsWith("/SectorGlanceMissLogo.png")).GroupBy(c => Path.GetFileName(c.ImagePath));
                Assert.All(logos, logo => Assert.Single(logo.Select(c => c.Title.Split(' ')[0]).Distinct()));
                var titleOfSymbol = new Dictionary<string, string>();
                foreach (var (carousel, company) in Companies(page))
                {
                    MyChartPage chart = OpenCompany(carousel, company);
                    // saveStockSymbol is a static field that keeps the symbol of the chart just
                    // opened. Within one sector, each symbol may be opened by only one title, and
                    // the failure message names both titles.
                    string symbol = MyChartPage.saveStockSymbol;
                    Assert.True(titleOfSymbol.TryAdd(symbol, company.Title),
                        sector + ": " + company.Title + " opens " + symbol + ", as " + titleOfSymbol.GetValueOrDefault(symbol) + " does");
                    Assert.Equal(dates, Days.Select(day => Text(chart, "lbl" + day + "DayDate")));
                    // saveImageCo keeps the logo path of the chart just opened, and its file name
                    // must match the tile's.
                    Assert.Equal(Path.GetFileName(company.ImagePath), Path.GetFileName(MyChartPage.saveImageCo));
                    Back();
                }
                Back();
            }
        }
    }
}
