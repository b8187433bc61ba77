/*
 * Supplies SectorPage with this sector's fund symbol and its tile table, then loads the page's
 * XAML and starts the news search from the constructor. Everything else, such as tapping tiles,
 * opening articles and the sector popup, runs in SectorPage.
 */
using System.Collections.Generic;
using Xamarin.Forms.Xaml;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsStaplesPage : SectorPage
    {
        /// <summary>
        /// Each key must equal a tile Frame's ClassId, because SectorPage looks up the tapped tile
        /// by it, and the key also becomes the chart page's title. Value [0] is the ticker put into
        /// the price URLs and [1] is the name MyChartPage shows. Index-style initializers overwrite
        /// a repeated key instead of throwing.
        /// </summary>
        public ConsStaplesPage() : base("XLP", new Dictionary<string, string[]>
            {
                ["Costco Wholesale"] = new[] { "COST", "Costco Wholesale Corporation" },
                ["Campbell Soup"] = new[] { "CPB", "Campbell Soup Company" },
                ["Estée Lauder"] = new[] { "EL", "The Estée Lauder Companies Inc." },
                ["General Mills"] = new[] { "GIS", "General Mills, Inc." },
                ["Hormel Foods"] = new[] { "HRL", "Hormel Foods Corporation" },
                ["Hershey Company"] = new[] { "HSY", "The Hershey Company" },
                ["Archer-Daniels"] = new[] { "ADM", "Archer-Daniels-Midland Company" },
                ["Brown-Foreman"] = new[] { "BF-B", "Brown-Forman Corporation" },
                ["Kellogg Company"] = new[] { "K", "Kellogg Company" },
                ["Kraft Heinz"] = new[] { "KHC", "The Kraft Heinz Company" },
                ["Kimberly-Clark"] = new[] { "KMB", "Kimberly-Clark Corporation" },
                ["Coca-Cola Company"] = new[] { "KO", "The Coca-Cola Company" },
                ["The Kroger Co."] = new[] { "KR", "The Kroger Co." },
                ["Lamb Weston"] = new[] { "LW", "Lamb Weston Holdings, Inc." },
                ["Organon & Co."] = new[] { "OGN", "Organon & Co." },
                ["Conagra Brands"] = new[] { "CAG", "Conagra Brands, Inc." },
                ["Church & Dwight"] = new[] { "CHD", "Church & Dwight Co., Inc." },
                ["Mondelez Int."] = new[] { "MDLZ", "Mondelez International, Inc." },
                ["McCormick & Co."] = new[] { "MKC", "McCormick & Company, Inc." },
                ["Monster Beverage"] = new[] { "MNST", "Monster Beverage Corporation" },
                ["Altria Group, Inc."] = new[] { "MO", "Altria Group, Inc." },
                ["PepsiCo, Inc"] = new[] { "PEP", "PepsiCo, Inc." },
                ["Procter & Gamble"] = new[] { "PG", "The Procter & Gamble Company" },
                ["Philip Morris"] = new[] { "PM", "Philip Morris International Inc." },
                ["Colgate-Palmolive"] = new[] { "CL", "Colgate-Palmolive Company" },
                ["J. M. Smucker"] = new[] { "SJM", "The J. M. Smucker Company" },
                ["Constellation Brands"] = new[] { "STZ", "Constellation Brands, Inc." },
                ["Sysco Corporation"] = new[] { "SYY", "Sysco Corporation" },
                ["Molson Coors Co."] = new[] { "TAP", "Molson Coors Beverage Company" },
                ["Tyson Foods"] = new[] { "TSN", "Tyson Foods, Inc." },
                ["Walgreens Boots"] = new[] { "WBA", "Walgreens Boots Alliance, Inc." },
                ["Walmart Inc."] = new[] { "WMT", "Walmart Inc." },
                ["Clorox Company"] = new[] { "CLX", "The Clorox Company" },
            })
        {
            // This must come first: the search finds the news list by name and queries with Title,
            // and both exist only once the XAML is loaded.
            InitializeComponent();
            // This is an async void call, so the constructor returns while the request runs; a
            // WebException ends as an empty list and an alert, not as an exception here.
            BtnSearch_Clicked();
        }
    }
}
