/*
 * Sets the page title to "About"; everything else comes from BaseViewModel.
 */
namespace WatchSector.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = "About";
        }
    }
}
