/*
 * Builds the real-estate sector page by handing the base SectorPage the code "XLRE" and a table of
 * companies. The table is keyed by a short display label, and each value is a two-element array
 * holding the ticker symbol and then the full company name. The constructor then loads the XAML
 * layout and calls the search handler straight away, so the page fills itself when it is created
 * instead of waiting for a tap.
 */
using System.Collections.Generic;
using Xamarin.Forms.Xaml;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RealEstatePage : SectorPage
    {
        /// <summary>
        /// The indexer-style initializer assigns each key in turn, so a repeated label would
        /// silently replace the earlier entry rather than throw. Labels and full names can differ,
        /// as with "Healthpeak Props." versus "Healthpeak Properties, Inc.". Each array keeps the
        /// ticker first, for example "Realty Income, Corp." maps to { "O", "Realty Income
        /// Corporation" }.
        /// </summary>
        public RealEstatePage() : base("XLRE", new Dictionary<string, string[]>
            {
                ["Crown Castle Int."] = new[] { "CCI", "Crown Castle International Corp." },
                ["Digital Realty Trust"] = new[] { "DLR", "Digital Realty Trust, Inc." },
                ["Duke Realty Corp."] = new[] { "DRE", "Duke Realty Corporation" },
                ["Equinix, Inc."] = new[] { "EQIX", "Equinix, Inc." },
                ["Equity Residential"] = new[] { "EQR", "Equity Residential" },
                ["Essex Property Trust"] = new[] { "ESS", "Essex Property Trust, Inc." },
                ["American Tower"] = new[] { "AMT", "American Tower Corporation" },
                ["Alexandria RE"] = new[] { "ARE", "Alexandria Real Estate Equities, Inc." },
                ["Extra Space Storage"] = new[] { "EXR", "Extra Space Storage Inc." },
                ["Federal Realty Trust"] = new[] { "FRT", "Federal Realty Investment Trust" },
                ["Host Hotels"] = new[] { "HST", "Host Hotels & Resorts, Inc." },
                ["Iron Mountain, Inc."] = new[] { "IRM", "Iron Mountain Incorporated" },
                ["Kimco Realty, Corp."] = new[] { "KIM", "Kimco Realty Corporation" },
                ["Mid-America Apt."] = new[] { "MAA", "Mid-America Apartment Communities, Inc." },
                ["AvalonBay"] = new[] { "AVB", "AvalonBay Communities, Inc." },
                ["Realty Income, Corp."] = new[] { "O", "Realty Income Corporation" },
                ["Healthpeak Props."] = new[] { "PEAK", "Healthpeak Properties, Inc." },
                ["Prologis, Inc."] = new[] { "PLD", "Prologis, Inc." },
                ["Public Storage"] = new[] { "PSA", "Public Storage" },
                ["Regency Centers"] = new[] { "REG", "Regency Centers Corporation" },
                ["SBA Communications"] = new[] { "SBAC", "SBA Communications Corporation" },
                ["Boston Properties"] = new[] { "BXP", "Boston Properties, Inc." },
                ["Simon Property"] = new[] { "SPG", "Simon Property Group, Inc." },
                ["UDR, Inc."] = new[] { "UDR", "UDR, Inc." },
                ["Vornado Realty Trust"] = new[] { "VNO", "Vornado Realty Trust" },
                ["Ventas, Inc."] = new[] { "VTR", "Ventas, Inc." },
                ["Welltower, Inc."] = new[] { "WELL", "Welltower Inc." },
                ["Weyerhaeuser"] = new[] { "WY", "Weyerhaeuser Company" },
                ["CBRE Group, Inc."] = new[] { "CBRE", "CBRE Group, Inc." },
            })
        {
            // InitializeComponent builds the elements declared in XAML, so it runs before the
            // search call that follows.
            InitializeComponent();
            // The handler is called directly with no arguments rather than through a button tap.
            BtnSearch_Clicked();
        }
    }
}
