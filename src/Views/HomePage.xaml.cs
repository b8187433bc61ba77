/*
 * Serves as a menu page whose handlers each open one sector page on the navigation stack. The
 * constructor loads the compiled markup, which supplies styledActivityIndicator, the one control
 * the handlers share. Each handler switches that indicator on, awaits a push of a newly built
 * page, then switches it off, so the spinner shows while the push is in progress.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WatchSector.Views;

namespace WatchSector.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        public HomePage()
        {
            // Builds the markup-defined controls, including styledActivityIndicator; every handler
            // below reads that field, so this call must come first.
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are async void because event handlers must return void; awaiting lets the UI
        /// thread keep running while the push proceeds.
        /// </summary>
        async void OnTapGestRecogTapOne(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            // A new page instance is created on every tap rather than reused, and the await
            // resumes once the navigation has finished.
            await Navigation.PushAsync(new ConsDiscPage());
            styledActivityIndicator.IsRunning = false;

        }
        /// <summary>
        /// Follows the same on, push, off pattern as the other handlers, differing only in the page
        /// it opens.
        /// </summary>
        async void OnTapConsStaples(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new ConsStaplesPage());
            styledActivityIndicator.IsRunning = false;
        }


        async void OnTapGestRecogTapThree(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new HealthCarePage());
            styledActivityIndicator.IsRunning = false;
        }

        async void OnTapGestRecogTapFour(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new IndustrialsPage());
            styledActivityIndicator.IsRunning = false;
        }

        async void OnTapGestRecogTapFive(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new InfoTechPage());
            styledActivityIndicator.IsRunning = false;
        }

        async void OnTapGestRecogTapSix(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new MaterialsPage());
            styledActivityIndicator.IsRunning = false;
        }

        async void OnTapGestRecogTapSeven(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new RealEstatePage());
            styledActivityIndicator.IsRunning = false;
        }

        async void OnTapGestRecogTapEight(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new ComServPage());
            styledActivityIndicator.IsRunning = false;
        }

        async void OnTapGestRecogTapNine(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new UtilitiesPage());
            styledActivityIndicator.IsRunning = false;
        }

        async void OnTapGestRecogTapTen(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new FinancialsPage());
            styledActivityIndicator.IsRunning = false;
        }

        /// <summary>
        /// Opens EnergyPage; like the others it turns the indicator off once the page is on the
        /// stack.
        /// </summary>
        async void OnTapGestRecogTapEleven(object sender, EventArgs args)
        {
            styledActivityIndicator.IsRunning = true;
            await Navigation.PushAsync(new EnergyPage());
            styledActivityIndicator.IsRunning = false;
        }
    }
}
