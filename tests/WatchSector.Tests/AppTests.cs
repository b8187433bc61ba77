using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        static readonly string[] Days = { "One", "Two", "Three", "Four", "Five" };

        [Fact]
        public void StartShowsTheHomePageInsideTheShell()
        {
            App app = Launch();

            Assert.Same(app.MainPage, Shell.Current);
            Assert.IsType<HomePage>(Top);
            Assert.Equal("Sector Glance", Top.Title);
        }

        [Fact]
        public void EachHomeTileOpensItsSectorPageWithTheSectorsNews()
        {
            Launch();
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
                    if (articles[i]["image"] == null)
                        Assert.EndsWith("/SectorGlanceMissLogo.png", thumbnail);
                    else
                        Assert.Equal((string)articles[i]["image"]["thumbnail"]["contentUrl"], thumbnail);
                }
                Back();
            }
            Assert.Empty(PhoneHost.Alerts);
        }

        [Fact]
        public void WithoutNewsForTheSectorTheListIsHiddenAndTheUserAlerted()
        {
            string noNews = Path.GetTempFileName();
            File.WriteAllText(noNews, "{}");
            Launch(noNews);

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
                var list = OpenSector(sector).FindByName<ListView>("lstnews");
                var article = ((IEnumerable<Value>)list.ItemsSource).Last();
                var browser = Open<InAppBrowserXaml>(() => list.SelectedItem = article);

                Assert.Equal(article.url, ((UrlWebViewSource)browser.FindByName<WebView>("webView").Source).Url);
                Assert.Equal(sector, Text(browser, "lblNewsTitle"));
                WaitFor(() => list.SelectedItem == null);
                Back();
                Back();
            }
        }

        [Fact]
        public void TrackSectorShowsTheFundsPriceAndFiveDailyClosesUntilClosed()
        {
            Launch();
            DateTime[] days = WeekdaysBeforeToday();

            foreach (var (sector, fund) in Sectors)
            {
                Page page = OpenSector(sector);
                Click(page, "track sector >>");
                WaitFor(() => PopupNavigation.Instance.PopupStack.Count == 1);
                var popup = Assert.IsType<RGPopEB>(PopupNavigation.Instance.PopupStack[0]);

                Assert.Equal("SPDR Fund (" + fund + ") Current Price: ", Text(popup, "lblCurrentSPName"));
                Assert.Equal("$" + Price(fund), Text(popup, "lblCurrentSP"));
                for (int i = 0; i < 5; i++)
                {
                    Assert.Equal("$" + Close(fund, days[i]).Split('.')[0], Text(popup, "lbl" + Days[i] + "DayPrice"));
                    Assert.Equal(MonthDay(days[i]), Text(popup, "lbl" + Days[i] + "DayDate"));
                }
                Assert.Equal(5, ((LineChart)popup.FindByName<Microcharts.Forms.ChartView>("chartView").Chart).Entries.Count());

                Click(popup, "Close");
                Assert.Empty(PopupNavigation.Instance.PopupStack);
                Back();
            }
        }

        [Fact]
        public void ACompanyTileOpensItsChartWithItsPriceAndFiveCloses()
        {
            Launch();
            Page page = OpenSector("Information Technology");
            var apple = Companies(page).Single(c => c.company.Title == "Apple, Inc.");

            MyChartPage chart = OpenCompany(apple.carousel, apple.company);

            DateTime[] days = WeekdaysBeforeToday();
            Assert.Equal("Apple, Inc.", Text(chart, "lblCompanyName"));
            Assert.Equal(apple.company.ImagePath, ((UriImageSource)chart.FindByName<Image>("imgCompanyLogo").Source).Uri.ToString());
            Assert.Equal("$" + Price("AAPL"), Text(chart, "lblCurrentSP"));
            for (int i = 0; i < 5; i++)
            {
                Assert.Equal("$" + Close("AAPL", days[i]).Split('.')[0], Text(chart, "lbl" + Days[i] + "DayPrice"));
                Assert.Equal(MonthDay(days[i]), Text(chart, "lbl" + Days[i] + "DayDate"));
            }
            var entries = ((LineChart)chart.FindByName<Microcharts.Forms.ChartView>("chartView").Chart).Entries;
            Assert.Equal(days.Reverse().Select(day => float.Parse(Close("AAPL", day))), entries.Select(e => e.Value));
        }

        [Fact]
        public void OverviewShowsTheCompanysRatiosUntilClosed()
        {
            Launch();
            Page page = OpenSector("Consumer Staples");
            var costco = Companies(page).Single(c => c.company.Title == "Costco Wholesale");
            MyChartPage chart = OpenCompany(costco.carousel, costco.company);

            Click(chart, "overview >>");

            var popup = Assert.IsType<OverviewPopup>(Assert.Single(PopupNavigation.Instance.PopupStack));
            JObject overview = Get("https://www.alphavantage.co/query?function=OVERVIEW&symbol=COST&apikey=test");
            Assert.Equal("Costco Wholesale Corporation", Text(popup, "lblCurrentSPName"));
            Assert.Equal(overview["PERatio"] + "%", Text(popup, "lblPERatio"));
            Assert.Equal("$" + overview["EPS"], Text(popup, "lblEPS"));
            Assert.Equal(overview["PEGRatio"] + "%", Text(popup, "lblPEGRatio"));
            Assert.Equal("$" + overview["BookValue"], Text(popup, "lblBookValue"));
            Assert.Equal((double)overview["ReturnOnEquityTTM"] * 100, double.Parse(Text(popup, "lblROE").TrimEnd('%')), 3);

            Click(popup, "Close");
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public void SavingANewItemNeedsTextAndDescriptionThenStoresItAndGoesBack()
        {
            Launch();
            var viewModel = new NewItemViewModel();
            var form = Open<ContentPage>(() => Shell.Current.Navigation.PushAsync(new ContentPage { BindingContext = viewModel }));

            Assert.False(viewModel.SaveCommand.CanExecute(null));
            viewModel.Text = "Watch XLE";
            viewModel.Description = " ";
            Assert.False(viewModel.SaveCommand.CanExecute(null));
            viewModel.Description = "Oil majors";
            Assert.True(viewModel.SaveCommand.CanExecute(null));

            viewModel.SaveCommand.Execute(null);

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
                var titleOfSymbol = new Dictionary<string, string>();
                foreach (var (carousel, company) in Companies(page))
                {
                    MyChartPage chart = OpenCompany(carousel, company);
                    string symbol = MyChartPage.saveStockSymbol;
                    Assert.True(titleOfSymbol.TryAdd(symbol, company.Title),
                        sector + ": " + company.Title + " opens " + symbol + ", as " + titleOfSymbol.GetValueOrDefault(symbol) + " does");
                    Assert.Equal(dates, Days.Select(day => Text(chart, "lbl" + day + "DayDate")));
                    Assert.Equal(Path.GetFileName(company.ImagePath), Path.GetFileName(MyChartPage.saveImageCo));
                    Back();
                }
                Back();
            }
        }
    }
}
