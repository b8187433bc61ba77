/*
 * Registers the in-memory item store with DependencyService, then shows a shell whose only content
 * is HomePage.
 */
using WatchSector.Services;
using WatchSector.Views;
using Xamarin.Forms;

namespace WatchSector
{
    public class App : Application
    {
        public App()
        {
            DependencyService.Register<MockDataStore>();
            MainPage = new Shell { Items = { new ShellContent { Content = new HomePage() } } };
        }
    }
}
