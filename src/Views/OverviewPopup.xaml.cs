/*
 * Shows one company's financial figures in a popup, taking them from static properties that must
 * be set before the page is constructed, because the constructor copies them into the labels only
 * once. The close button removes the page again.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Globalization;
using System.Numerics;
using WatchSector.Services;
using WatchSector.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OverviewPopup : PopupPage
    {
        public static string companyTitle { get; set; }
        public static string saveImageCo { get; set; }
        public static string savePERatio { get; set; }
        public static string saveEPS { get; set; }
        public static string savePEGRatio { get; set; }
        public static string saveBookValue { get; set; }
        public static string saveROE { get; set; }

        public OverviewPopup()
        {
            InitializeComponent();


            lblCurrentSPName.Text = companyTitle;
            imgCompanyLogo.Source = saveImageCo;
            lblPERatio.Text = savePERatio;
            // A char added to a string gives string concatenation, so a null figure shows as a
            // bare "$".
            lblEPS.Text ='$' + saveEPS;
            lblPEGRatio.Text = savePEGRatio;
            lblBookValue.Text = '$' + saveBookValue;

            // The service writes its numbers with a decimal point whatever the device's language,
            // and a word such as "None" where it has no figure, which is shown as it is.
            double roe;
            if (double.TryParse(saveROE, NumberStyles.Float, CultureInfo.InvariantCulture, out roe))
            {
                float fsaveROE = (float)roe;
                // For example "0.153" becomes about 15.3, written with the device's own decimal
                // separator, since ToString uses the current culture.
                fsaveROE = fsaveROE * 100;
                lblROE.Text = fsaveROE.ToString() + "%";
            }
            else
                lblROE.Text = saveROE;

        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            // Removes this instance from the popup stack.
            await PopupNavigation.Instance.RemovePageAsync(this);
        }
    }

}
