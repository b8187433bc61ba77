/*
 * Shows a web page inside the app under a header whose title and image come from the static
 * nameCompanyTwo, which must be set before the URL constructor runs. The constructor maps known
 * sector names to embedded image resources and falls back to MyChartPage.saveImageCo for any other
 * value. The back button steps through the web view's history before it leaves the page. The
 * navigation handlers show and hide the progress bar that OnAppearing animates.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InAppBrowserXaml : ContentPage
    {
        /// <summary>
        /// Static, so one value is shared by every instance. Only the URL constructor reads it, so
        /// changing it later doesn't update a page that is already open.
        /// </summary>
        public static string nameCompanyTwo { get; set; }

        // Constructors
        public InAppBrowserXaml()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unlike the parameterless constructor, which only builds the UI, this one also fills the
        /// header and loads the URL.
        /// </summary>
        public InAppBrowserXaml(String URL)
        {
            InitializeComponent();
            lblNewsTitle.Text = nameCompanyTwo;

            // image title
            if (nameCompanyTwo == "Communication Services")
            {
                // The comparisons are exact and case-sensitive, so for example "energy" matches no
                // branch and falls through to the else case.
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.CS.png");
            }
            else if (nameCompanyTwo == "Consumer Discretionary")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.ConsDiscOne.png");
            }
            else if (nameCompanyTwo == "Consumer Staples")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.ConsStaples.png");
            }
            else if (nameCompanyTwo == "Energy")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.Energy.png");
            }
            else if (nameCompanyTwo == "Financials")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.Financials.png");
            }
            else if (nameCompanyTwo == "Health Care")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.HealthCare.png");
            }
            else if (nameCompanyTwo == "Industrials")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.IndustrialsOne.png");
            }
            else if (nameCompanyTwo == "Information Technology")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.InfoTechOne.png");
            }
            else if (nameCompanyTwo == "Materials")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.Materials.png");
            }
            else if (nameCompanyTwo == "Real Estate")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.RealEstate.png");
            }
            else if (nameCompanyTwo == "Utilities")
            {
                imgNews.Source = ImageSource.FromResource("WatchSector.Assets.Images.Utilities.png");
            }
            else
            {
                // Any name not listed above, including null, uses the image held by MyChartPage.
                imgNews.Source = MyChartPage.saveImageCo;
            }

            // webview position url
            webView.Source = URL;
        }

        // Back button click - In AppBar
        private async void OnBackButtonClicked(object sender, EventArgs e)
        {
            // If the WebView has navigated 
            if (webView.CanGoBack)
            {
                // Navigate to Previous Page
                webView.GoBack();
            }
            else
            {
                // Or navigate to previous page
                await Navigation.PopAsync();
            }
        }

        // Reload button click - In AppBar
        private void OnReloadButtonClicked(object sender, EventArgs e)
        {
            // Reloads only the web content. The header title and image stay as they were set in
            // the constructor.
            webView.Reload();
        }

        // Animate progress bar on appearing
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Animates the bar to 90% of its width over 900 ms. It never reaches 100% here; it
            // disappears when OnNavigated hides it.
            await activity_indicator.ProgressTo(.9, 900, Easing.SpringIn);
        }

        // Method to show the progress bar
        public void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Runs when a navigation starts, including the back-button and reload calls above.
            activity_indicator.IsVisible = true;
        }

        // Method to hide the progress bar
        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            activity_indicator.IsVisible = false;
        }
    }
}
