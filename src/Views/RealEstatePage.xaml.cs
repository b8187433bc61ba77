using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RealEstatePage : ContentPage
    {
        public static string nameCompany { get; set; } = "Real Estate";

        /// <summary>
        /// Each tile's Title, with the company's ticker and the name its chart page shows.
        /// </summary>
        static readonly Dictionary<string, string[]> companies = new Dictionary<string, string[]>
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
        };

        public RealEstatePage()
        {
            InitializeComponent();
            BtnSearch_Clicked();
        }

        async void BtnSearch_Clicked() => await SectorScreen.ShowNews(this, lstnews, nameCompany);

        async void btnCurrentBadges_Clicked(object sender, EventArgs e) => await SectorScreen.TrackSector("XLRE");

        async void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e) => await SectorScreen.OpenArticle(this, lstnews, e.SelectedItem, nameCompany);

        async void OnTapGestureRecognizerTapped(object sender, EventArgs args) => await SectorScreen.OpenCompany(this, (Frame)sender, styledActivityIndicator, companies);
    }
}
