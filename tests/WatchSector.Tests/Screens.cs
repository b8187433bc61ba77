/*
 * Launches the app and walks its Shell navigation by raising taps, clicks and toolbar activations
 * on controls found in the logical tree. Each navigating helper records the current top page,
 * fires the action, then pumps the host's main thread until another page is on top. The helpers
 * share statics such as Shell.Current, the current culture and the host, so the assembly turns off
 * parallel test runs. Other helpers fetch live prices and daily closes over HTTP, and build dates
 * and culture settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Services;
using WatchSector.Models;
using WatchSector.Stubs;
using WatchSector.Views;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WatchSector.Tests
{
    /// <summary>
    /// Drives the app's screens as taps do, through the phone host's stand-in.
    /// </summary>
    static class Screens
    {
        /// <summary>Each sector of the home page, with its fund.</summary>
        public static readonly Dictionary<string, string> Sectors = new Dictionary<string, string>
        {
            ["Consumer Discretionary"] = "XLY",
            ["Consumer Staples"] = "XLP",
            ["Health Care"] = "XLV",
            ["Industrials"] = "XLI",
            ["Information Technology"] = "XLK",
            ["Materials"] = "XLB",
            ["Real Estate"] = "XLRE",
            ["Communication Services"] = "XLC",
            ["Utilities"] = "XLU",
            ["Financials"] = "XLF",
            ["Energy"] = "XLE",
        };

        public static App Launch(string newsFile = null, params DateTime[] closedDays)
        {
            // Alerts and open popups are cleared after the host starts so a previous test's
            // leftovers do not show up in this one.
            PhoneHost.Start(newsFile, closedDays);
            PhoneHost.Alerts.Clear();
            foreach (var popup in PopupNavigation.Instance.PopupStack.ToList())
                PopupNavigation.Instance.RemovePageAsync(popup);
            return PhoneHost.Load();
        }

        public static Page Top => Shell.Current.CurrentPage;

        /// <summary>
        /// RunUntil's false result fails the test here rather than letting the caller go on with a
        /// stale screen.
        /// </summary>
        public static void WaitFor(Func<bool> done) => Assert.True(PhoneHost.MainThread.RunUntil(done), "the screen did not change in time");

        public static T Open<T>(Action tap) where T : Page
        {
            // The page is captured before the tap because the wait compares against it; without it
            // a slow navigation would be mistaken for done.
            Page before = Top;
            tap();
            WaitFor(() => Top != before);
            return Assert.IsAssignableFrom<T>(Top);
        }

        public static void Back()
        {
            Page page = Top;
            Shell.Current.Navigation.PopAsync();
            WaitFor(() => Top != page);
        }

        /// <summary>
        /// Depth-first, each child comes before its own descendants; the element itself is not
        /// included.
        /// </summary>
        public static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => Descendants(child).Prepend(child));

        /// <summary>
        /// Single throws unless the view has exactly one tap recognizer.
        /// </summary>
        public static void Tap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(view);

        public static void Click(Page page, string text) =>
            ((IButtonController)Descendants(page).OfType<Button>().Single(button => button.Text == text)).SendClicked();

        public static void Activate(Page page, string text) =>
            ((IMenuItemController)page.ToolbarItems.Single(item => item.Text == text)).Activate();

        public static string Text(Page page, string name) => page.FindByName<Label>(name).Text;

        /// <summary>Taps the home page's tile labelled with the sector's name, and waits for its news.</summary>
        public static Page OpenSector(string sector)
        {
            var label = Descendants(Top).OfType<Label>().Single(l => l.Text == sector);
            // The sector's label shares a layout with one image, and that image carries the tap.
            Page page = Open<Page>(() => Tap(((Layout<View>)label.Parent).Children.OfType<Image>().Single()));
            // The page counts as ready only once its news list has an items source.
            WaitFor(() => page.FindByName<ListView>("lstnews").ItemsSource != null);
            return page;
        }

        /// <summary>The company tiles of a sector page, with the carousel that shows each.</summary>
        public static IEnumerable<(CarouselView carousel, BirdsModel company)> Companies(Page page) =>
            from carousel in Descendants(page).OfType<CarouselView>()
            from BirdsModel company in carousel.ItemsSource
            select (carousel, company);

        /// <summary>Taps a company tile as its carousel shows it.</summary>
        public static MyChartPage OpenCompany(CarouselView carousel, BirdsModel company) =>
            Open<MyChartPage>(() => Tap(Tile(carousel, company)));

        public static Frame Tile(CarouselView carousel, BirdsModel company)
        {
            // A fresh view is built from the carousel's template and bound to the company, so any
            // item can be tapped whether or not the carousel shows it; its first child is the
            // tappable frame.
            var view = (View)carousel.ItemTemplate.CreateContent();
            view.BindingContext = company;
            return (Frame)((StackLayout)view).Children[0];
        }

        /// <summary>Opens the sector's page from the home page and taps the company's tile.</summary>
        public static MyChartPage OpenCompany(string sector, string title)
        {
            // Single fails if the title is missing or appears in more than one carousel.
            var (carousel, company) = Companies(OpenSector(sector)).Single(tile => tile.company.Title == title);
            return OpenCompany(carousel, company);
        }

        /// <summary>The five weekdays before today, newest first.</summary>
        public static DateTime[] WeekdaysBeforeToday()
        {
            var days = new List<DateTime>();
            // Starts at yesterday, so today is left out. On a Monday this gives the five weekdays
            // from last Friday back to the Monday before; holidays are not skipped.
            for (DateTime day = DateTime.Today.AddDays(-1); days.Count < 5; day = day.AddDays(-1))
                if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday)
                    days.Add(day);
            return days.ToArray();
        }

        /// <summary>
        /// Runs the steps on a phone set to American English, then on one set to German, which
        /// writes a comma for the decimal point.
        /// </summary>
        public static void OnPhonesOfEachLanguage(Action steps)
        {
            // The culture found at entry is put back in the finally block, even when a step
            // throws.
            CultureInfo phone = CultureInfo.CurrentCulture;
            try
            {
                foreach (string culture in new[] { "en-US", "de-DE" })
                {
                    CultureInfo.CurrentCulture = new CultureInfo(culture);
                    steps();
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = phone;
            }
        }

        /// <summary>
        /// Invariant culture keeps the form fixed, so 16 December gives "12/16" on every phone.
        /// </summary>
        public static string MonthDay(DateTime day) => day.ToString("MM/dd", CultureInfo.InvariantCulture);

        public static JObject Get(string url) => JObject.Parse(new WebClient().DownloadString(url));

        public static double Price(string symbol) =>
            (double)Get("https://query1.finance.yahoo.com/v7/finance/chart/" + symbol + "?interval=5m")["chart"]["result"][0]["meta"]["regularMarketPrice"];

        /// <summary>
        /// The day is keyed as yyyy-MM-dd, and the close stays the text the service returns; a day
        /// missing from the series makes the lookup fail.
        /// </summary>
        public static string Close(string symbol, DateTime day) =>
            (string)Get("https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol=" + symbol + "&apikey=test")
                ["Time Series (Daily)"][day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)]["4. close"];
    }
}
