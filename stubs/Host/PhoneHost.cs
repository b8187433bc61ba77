// Stand-in for the phone host that loads App: it sets up Xamarin.Forms' platform services,
// answers alerts as a dialog does, shows the pages the app navigates to and points the hosts
// of the remote services at their stand-in on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace WatchSector.Stubs
{
    public static class PhoneHost
    {
        static readonly string[] serviceHosts = { "api.cognitive.microsoft.com", "query1.finance.yahoo.com", "www.alphavantage.co" };

        public static MainThread MainThread { get; } = new MainThread();

        /// <summary>The alerts shown, as "title: message".</summary>
        public static List<string> Alerts { get; } = new List<string>();

        public static RemoteServices Services { get; private set; }

        static bool platformStarted;

        /// <summary>
        /// Starts the services' stand-in, reading newsFile when given and with the market closed on
        /// closedDays, and the platform services.
        /// </summary>
        public static void Start(string newsFile = null, params DateTime[] closedDays)
        {
            Services?.Dispose();
            Services = new RemoteServices(newsFile, closedDays);
            if (platformStarted)
                return;

            platformStarted = true;
            foreach (string host in serviceHosts)
                WebRequest.RegisterPrefix("https://" + host + "/", new LoopbackRequests());
            Device.PlatformServices = new PlatformServices(MainThread);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            MessagingCenter.Subscribe<Page, AlertArguments>(Alerts, Page.AlertSignalName, (page, alert) =>
            {
                Alerts.Add(alert.Title + ": " + alert.Message);
                Console.WriteLine("alert " + alert.Title + ": " + alert.Message);
                alert.SetResult(alert.Accept != null);
            });
        }

        /// <summary>
        /// Loads and starts the app on this thread, its main thread from now on, and shows each page
        /// that enters it.
        /// </summary>
        public static App Load()
        {
            SynchronizationContext.SetSynchronizationContext(MainThread);
            var app = new App();
            app.DescendantAdded += (sender, e) => Show(e.Element);
            Show(app.MainPage);
            Show(Shell.Current.CurrentPage);
            app.SendStart();
            app.MainPage.SendAppearing();
            return app;
        }

        static void Show(Element element)
        {
            if (element is Page page)
                page.IsPlatformEnabled = true;
        }

        class LoopbackRequests : IWebRequestCreate
        {
            public WebRequest Create(Uri uri) =>
                WebRequest.CreateHttp(new UriBuilder(uri) { Scheme = "http", Host = "127.0.0.1", Port = Services.Port }.Uri);
        }
    }
}
