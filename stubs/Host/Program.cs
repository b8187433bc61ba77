// Stand-in for the phone: starts the app and prints the title of the page it shows.
using System;
using Xamarin.Forms;

namespace WatchSector.Stubs
{
    static class Program
    {
        static int Main()
        {
            PhoneHost.Start();
            PhoneHost.Load();
            Console.WriteLine(Shell.Current.CurrentPage.Title);
            return 0;
        }
    }
}
