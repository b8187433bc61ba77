/*
 * Code-behind for a carousel page: it builds the page's XAML-declared content, then binds it to a
 * new view model.
 */
using WatchSector.Models;
using WatchSector.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WatchSector
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthCarePage : CarouselPage
    {
        public HealthCarePage()
        {
            InitializeComponent();
            BindingContext = new HealthCarePageViewModel();
        }
    }
}
