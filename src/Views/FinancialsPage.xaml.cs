/*
 * Builds the financials sector screen on SectorPage. The base constructor receives the fund symbol
 * that the track-sector popup is given, along with a table mapping each tile's ClassId to a ticker
 * and a full company name. The derived constructor then loads the XAML and begins the news search.
 * All tap, selection and download handling lives in the base class and reads the table passed
 * here.
 */
using System.Collections.Generic;
using Xamarin.Forms.Xaml;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinancialsPage : SectorPage
    {
        /// <summary>
        /// The table is built as the base-call argument, so it is in place before
        /// InitializeComponent and before any tap can reach OnTapGestureRecognizerTapped. Lookups
        /// go only by key, so entry order does not matter. A tile whose ClassId has no key here
        /// makes the indexer throw KeyNotFoundException when tapped. The short key is the chart
        /// page's title, while [1] fills its company label. Tickers go into the price URLs
        /// unescaped, so one with a hyphen is sent exactly as written.
        /// </summary>
        public FinancialsPage() : base("XLF", new Dictionary<string, string[]>
            {
                ["Brown & Brown, Inc."] = new[] { "BRO", "Brown & Brown, Inc." },
                ["Citigroup, Inc."] = new[] { "C", "Citigroup Inc." },
                ["Chubb Limited"] = new[] { "CB", "Chubb Limited" },
                ["Cboe Global Markets"] = new[] { "CBOE", "Cboe Global Markets, Inc." },
                ["Citizens Financial"] = new[] { "CFG", "Citizens Financial Group, Inc." },
                ["Cincinnati Financial"] = new[] { "CINF", "Cincinnati Financial Corporation" },
                ["Comerica, Inc."] = new[] { "CMA", "Comerica Incorporated" },
                ["CME Group, Inc."] = new[] { "CME", "CME Group Inc." },
                ["Capital One"] = new[] { "COF", "Capital One Financial Corporation" },
                ["Discover Financial"] = new[] { "DFS", "Discover Financial Services" },
                ["Fifth Third Bancorp"] = new[] { "FITB", "Fifth Third Bancorp" },
                ["First Republic Bank"] = new[] { "FRC", "First Republic Bank" },
                ["Globe Life, Inc."] = new[] { "GL", "Globe Life Inc." },
                ["Aflac, Inc."] = new[] { "AFL", "Aflac Incorporated" },
                ["American Int. Group"] = new[] { "AIG", "American International Group, Inc." },
                ["Assurant, Inc."] = new[] { "AIZ", "Assurant, Inc." },
                ["Arthur J. Gallagher"] = new[] { "AJG", "Arthur J. Gallagher & Co." },
                ["Goldman Sachs"] = new[] { "GS", "The Goldman Sachs Group, Inc." },
                ["Huntington Banc"] = new[] { "HBAN", "Huntington Bancshares Incorporated" },
                ["Hartford Financial"] = new[] { "HIG", "The Hartford Financial Services Group, Inc." },
                ["Intercontinental Exch."] = new[] { "ICE", "Intercontinental Exchange, Inc." },
                ["Invesco, Ltd."] = new[] { "IVZ", "Invesco Ltd." },
                ["JPMorgan Chase"] = new[] { "JPM", "JPMorgan Chase & Co." },
                ["KeyCorp"] = new[] { "KEY", "KeyCorp" },
                ["Loews Corporation"] = new[] { "L", "Loews Corporation" },
                ["Lincoln National"] = new[] { "LNC", "Lincoln National Corporation" },
                ["Moody's Corp."] = new[] { "MCO", "Moody's Corporation" },
                ["MetLife, Inc."] = new[] { "MET", "MetLife, Inc." },
                ["MarketAxess"] = new[] { "MKTX", "MarketAxess Holdings Inc." },
                ["Marsh & McLennan"] = new[] { "MMC", "Marsh & McLennan Companies, Inc." },
                ["Allstate Corp."] = new[] { "ALL", "The Allstate Corporation" },
                ["Ameriprise Financial"] = new[] { "AMP", "Ameriprise Financial, Inc." },
                ["Aon, plc"] = new[] { "AON", "Aon plc" },
                ["Morgan Stanley"] = new[] { "MS", "Morgan Stanley" },
                ["MSCI, Inc."] = new[] { "MSCI", "MSCI Inc." },
                ["M&T Bank Corp."] = new[] { "MTB", "M&T Bank Corporation" },
                ["Nasdaq, Inc."] = new[] { "NDAQ", "Nasdaq, Inc." },
                ["Northern Trust"] = new[] { "NTRS", "Northern Trust Corporation" },
                ["People's United"] = new[] { "PBCT", "People's United Financial, Inc." },
                ["Principal Financial"] = new[] { "PFG", "Principal Financial Group, Inc." },
                ["Progressive Corp."] = new[] { "PGR", "The Progressive Corporation" },
                ["PNC Financial"] = new[] { "PNC", "The PNC Financial Services Group, Inc." },
                ["Prudential Financial"] = new[] { "PRU", "Prudential Financial, Inc." },
                ["Everest Re Group"] = new[] { "RE", "Everest Re Group, Ltd." },
                ["Regions Financial"] = new[] { "RF", "Regions Financial Corporation" },
                ["Raymond James"] = new[] { "RJF", "Raymond James Financial, Inc." },
                ["American Express"] = new[] { "AXP", "American Express Company" },
                ["Bank of America"] = new[] { "BAC", "Bank of America Corporation" },
                ["Franklin Resources"] = new[] { "BEN", "Franklin Resources, Inc." },
                ["Charles Schwab"] = new[] { "SCHW", "The Charles Schwab Corporation" },
                ["SVB Financial Group"] = new[] { "SIVB", "SVB Financial Group" },
                ["S&P Global, Inc."] = new[] { "SPGI", "S&P Global Inc." },
                ["State Street Corp."] = new[] { "STT", "State Street Corporation" },
                ["Synchrony Financial"] = new[] { "SYF", "Synchrony Financial" },
                ["Truist Financial"] = new[] { "TFC", "Truist Financial Corporation" },
                ["T. Rowe Price"] = new[] { "TROW", "T. Rowe Price Group, Inc." },
                ["Travelers Companies"] = new[] { "TRV", "The Travelers Companies, Inc." },
                ["U.S. Bancorp"] = new[] { "USB", "U.S. Bancorp" },
                ["Wells Fargo"] = new[] { "WFC", "Wells Fargo & Company" },
                ["Willis Towers Watson"] = new[] { "WLTW", "Willis Towers Watson Public Limited Company" },
                ["W. R. Berkley"] = new[] { "WRB", "W. R. Berkley Corporation" },
                ["Zions Bancorporation"] = new[] { "ZION", "Zions Bancorporation, N.A." },
                ["Bank of New York"] = new[] { "BK", "The Bank of New York Mellon Corporation" },
                ["BlackRock, Inc."] = new[] { "BLK", "BlackRock, Inc." },
                ["Berkshire Hathaway"] = new[] { "BRK-B", "Berkshire Hathaway Inc." },
            })
        {
            // The XAML is loaded first because BtnSearch_Clicked calls FindByName for the news
            // list and builds its query from Title; running the search earlier would find no list.
            InitializeComponent();
            // Fires the news search without awaiting it. The page is shown while results load, and
            // once the reply arrives the list is filled, or hidden with an alert when no articles
            // come back.
            BtnSearch_Clicked();
        }
    }
}
