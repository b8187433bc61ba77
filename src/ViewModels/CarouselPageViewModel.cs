/*
 * Holds five ObservableCollection<BirdsModel> lists, each exposed as a bindable property, and
 * fills four of them in the constructor with fixed title and image entries. Birds is created
 * empty, while BirdsTwo through BirdsFive receive 17, 15, 15 and 15 entries. Each setter swaps in
 * a whole new collection and raises PropertyChanged through one private helper, so a bound view
 * rebinds when a list is replaced. Adding or removing items in place is reported only by the
 * collection's own CollectionChanged event. The class implements INotifyPropertyChanged itself
 * rather than deriving from BaseViewModel, so it has no Title, IsBusy or DataStore.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using WatchSector.Models;
using Xamarin.Forms;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// Every list is fully built before the constructor returns, so anything reading a property
    /// right after construction already sees the complete data.
    /// </summary>
    public class CarouselPageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// These backing fields are non-null after construction and stay so unless a setter assigns
        /// null. _birds stays empty until something adds to it or replaces it.
        /// </summary>
        private ObservableCollection<BirdsModel> _birds;   
        private ObservableCollection<BirdsModel> _birdsTwo;  
        private ObservableCollection<BirdsModel> _birdsThree;
        private ObservableCollection<BirdsModel> _birdsFour;
        private ObservableCollection<BirdsModel> _birdsFive;
        private string _pageTitle;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Writes to the fields directly instead of through the setters, so construction raises no
        /// PropertyChanged. No handler could be attached yet anyway.
        /// </summary>
        public CarouselPageViewModel()
        {
            _pageTitle = "CarouselViewChallege";

            // All five collections must exist before the Add calls below, since calling Add on a
            // field that is still null would throw NullReferenceException.
            _birds = new ObservableCollection<BirdsModel>();
            _birdsTwo = new ObservableCollection<BirdsModel>();
            _birdsThree = new ObservableCollection<BirdsModel>();
            _birdsFour = new ObservableCollection<BirdsModel>();
            _birdsFive = new ObservableCollection<BirdsModel>();

            //Second
            _birdsTwo.Add(new BirdsModel { Title = "D.R Horton", ImagePath = "DRhorton.png" });
            // BirdsTwo entries, including the one above, all use bare image file names rather than
            // URLs. A collection keeps insertion order and nothing here sorts it, so the last four
            // entries come after the H titles even though their titles start with A.
            _birdsTwo.Add(new BirdsModel { Title = "Dollar Tree", ImagePath = "DollarTree.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Domino's Pizza", ImagePath = "Dominos.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Darden Restaurants", ImagePath = "Darden.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Ebay, Inc.", ImagePath = "Ebay.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Etsy, Inc.", ImagePath = "Etsy.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Expedia Group", ImagePath = "Expedia.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Ford Motor Co.", ImagePath = "Ford.png" });
            _birdsTwo.Add(new BirdsModel { Title = "General Motors", ImagePath = "GeneralMotors.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Genuine Parts", ImagePath = "GenuineParts.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Gap Inc.", ImagePath = "Gap.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Hanesbrands", ImagePath = "Hanesbrands.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Home Depot", ImagePath = "HomeDepot.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Advance Auto Parts", ImagePath = "AAP.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Amazon.com, Inc.", ImagePath = "Amazon.png" });
            _birdsTwo.Add(new BirdsModel { Title = "APTIV, PLC", ImagePath = "Aptiv.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Autozone", ImagePath = "Autozone.png" });

            //Third
            _birdsThree.Add(new BirdsModel { Title = "Hilton Holdings", ImagePath = "https://assets.example/images/Hilton.png" });
            // Counting the entry above, BirdsThree has twelve entries with absolute URLs followed
            // by three with bare file names. Whatever turns ImagePath into an image has to accept
            // both forms.
            _birdsThree.Add(new BirdsModel { Title = "Carmax, Inc.", ImagePath = "https://assets.example/images/Carmax.png" });
            _birdsThree.Add(new BirdsModel { Title = "Leggett & Platt", ImagePath = "https://assets.example/images/Legget.png" });
            _birdsThree.Add(new BirdsModel { Title = "Lennar Corp.", ImagePath = "https://assets.example/images/Lennar.png" });
            _birdsThree.Add(new BirdsModel { Title = "LKQ Corp.", ImagePath = "https://assets.example/images/LKQ.png" });
            _birdsThree.Add(new BirdsModel { Title = "Lowe's Companies", ImagePath = "https://assets.example/images/Lowes.png" });
            _birdsThree.Add(new BirdsModel { Title = "Las Vegas Sands", ImagePath = "https://assets.example/images/LVSands.png" });
            _birdsThree.Add(new BirdsModel { Title = "Marriott Int. Co.", ImagePath = "https://assets.example/images/Marriott.png" });
            _birdsThree.Add(new BirdsModel { Title = "McDonald's Corp.", ImagePath = "https://assets.example/images/Mcdonalds.png" });
            _birdsThree.Add(new BirdsModel { Title = "MGM Resorts", ImagePath = "https://assets.example/images/MGMResorts.png" });
            _birdsThree.Add(new BirdsModel { Title = "Mohawk Industries", ImagePath = "https://assets.example/images/Mohawk.png" });
            _birdsThree.Add(new BirdsModel { Title = "NCL", ImagePath = "https://assets.example/images/NCL.png" });
            _birdsThree.Add(new BirdsModel { Title = "Best Buy", ImagePath = "BestBuy.png" });
            _birdsThree.Add(new BirdsModel { Title = "Booking Holdings", ImagePath = "Booking.png" });
            _birdsThree.Add(new BirdsModel { Title = "Borgwarner, Inc.", ImagePath = "Borgwarner.png" });

            //Fourth
            _birdsFour.Add(new BirdsModel { Title = "Nike, Inc.", ImagePath = "https://assets.example/images/Nike.png" });
            // Same shape as BirdsThree: fifteen entries, twelve URLs first and then three bare
            // file names.
            _birdsFour.Add(new BirdsModel { Title = "NVR, Inc.", ImagePath = "https://assets.example/images/NVR.png" });
            _birdsFour.Add(new BirdsModel { Title = "Newell Brands", ImagePath = "https://assets.example/images/NewellBrands.png" });
            _birdsFour.Add(new BirdsModel { Title = "O'Reilly Automotive", ImagePath = "https://assets.example/images/Oreilly.png" });
            _birdsFour.Add(new BirdsModel { Title = "Penn National", ImagePath = "https://assets.example/images/Penn.png" });
            _birdsFour.Add(new BirdsModel { Title = "Pultegroup, Inc.", ImagePath = "https://assets.example/images/PulteGoup.png" });
            _birdsFour.Add(new BirdsModel { Title = "Pool Corporation", ImagePath = "https://assets.example/images/Pool.png" });
            _birdsFour.Add(new BirdsModel { Title = "PVH Corporation", ImagePath = "https://assets.example/images/PVH.png" });
            _birdsFour.Add(new BirdsModel { Title = "Royal Caribbean", ImagePath = "https://assets.example/images/RC.png" });
            _birdsFour.Add(new BirdsModel { Title = "Ralph Lauren Corp.", ImagePath = "https://assets.example/images/RL.png" });
            _birdsFour.Add(new BirdsModel { Title = "Ross Stores, Inc.", ImagePath = "https://assets.example/images/Ross.png" });
            _birdsFour.Add(new BirdsModel { Title = "Starbucks Corp.", ImagePath = "https://assets.example/images/Starbucks.png" });
            _birdsFour.Add(new BirdsModel { Title = "Carnival Corporation", ImagePath = "Carnival.png" });
            _birdsFour.Add(new BirdsModel { Title = "Chipotle Grill", ImagePath = "Chipotle.png" });
            _birdsFour.Add(new BirdsModel { Title = "Caesars Ent.", ImagePath = "Caesars.png" });

            //Fifth
            _birdsFive.Add(new BirdsModel { Title = "Target Corporation", ImagePath = "https://assets.example/images/Target.png" });
            // BirdsFive follows the same pattern as the two lists above: twelve URL entries, then
            // three file-name entries at the end.
            _birdsFive.Add(new BirdsModel { Title = "TJX Companies, Inc.", ImagePath = "https://assets.example/images/TJX.png" });
            _birdsFive.Add(new BirdsModel { Title = "Tapestry, Inc.", ImagePath = "https://assets.example/images/Tapestry.png" });
            _birdsFive.Add(new BirdsModel { Title = "Tractor Supply Co.", ImagePath = "https://assets.example/images/Tractor.png" });
            _birdsFive.Add(new BirdsModel { Title = "Tesla, Inc.", ImagePath = "https://assets.example/images/TeslaNew.png" });
            _birdsFive.Add(new BirdsModel { Title = "Under Armour, Inc.", ImagePath = "https://assets.example/images/UA.png" });
            _birdsFive.Add(new BirdsModel { Title = "Ulta Beauty, Inc.", ImagePath = "https://assets.example/images/Ulta.png" });
            _birdsFive.Add(new BirdsModel { Title = "V.F. Corporation", ImagePath = "https://assets.example/images/VF.png" });
            _birdsFive.Add(new BirdsModel { Title = "Whirlpool Corp.", ImagePath = "https://assets.example/images/Whirlpool.png" });
            _birdsFive.Add(new BirdsModel { Title = "Wynn Resorts", ImagePath = "https://assets.example/images/Wynn.png" });
            _birdsFive.Add(new BirdsModel { Title = "Yum! Brands, Inc.", ImagePath = "https://assets.example/images/Yum.png" });
            _birdsFive.Add(new BirdsModel { Title = "Bath & Body Works", ImagePath = "https://assets.example/images/SectorGlanceMissLogo.png" });
            // From here to the end of the constructor, the remaining entries switch from URLs to
            // bare file names.
            _birdsFive.Add(new BirdsModel { Title = "Dollar General", ImagePath = "Dollar.png" });
            _birdsFive.Add(new BirdsModel { Title = "Garmin", ImagePath = "Garmin.png" });
            _birdsFive.Add(new BirdsModel { Title = "Hasbro", ImagePath = "Hasbro.png" });
        }

        /// <summary>
        /// The getter returns the live collection, so a caller that adds or removes items changes
        /// what every binding to Birds sees, without raising PropertyChanged.
        /// </summary>
        public ObservableCollection<BirdsModel> Birds
        {
            get { return _birds; }
            set
            {
                // On ObservableCollection, != compares references. Assigning the same instance is
                // silent, but a different instance with identical items still notifies. For
                // example, Birds = Birds raises nothing, while Birds = new
                // ObservableCollection<BirdsModel>(Birds) raises PropertyChanged for "Birds". Null
                // passes this check and is stored.
                if (_birds != value)
                {
                    _birds = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Birds)));
                }
            }
        }

        /// <summary>
        /// Same replace-and-notify rule as Birds. The event carries nameof(BirdsTwo), so the
        /// reported name follows any rename of the property.
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsTwo
        {
            get { return _birdsTwo; }
            set
            {
                if (_birdsTwo != value)
                {
                    _birdsTwo = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(BirdsTwo)));
                }
            }
        }

        /// <summary>
        /// Same reference-comparison rule as Birds, reported under nameof(BirdsThree).
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsThree
        {
            get { return _birdsThree; }
            set
            {
                if (_birdsThree != value)
                {
                    _birdsThree = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(BirdsThree)));
                }
            }
        }

        /// <summary>
        /// Same reference-comparison rule as Birds, reported under nameof(BirdsFour).
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsFour
        {
            get { return _birdsFour; }
            set
            {
                if (_birdsFour != value)
                {
                    _birdsFour = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(BirdsFour)));
                }
            }
        }

        /// <summary>
        /// Same reference-comparison rule as Birds, reported under nameof(BirdsFive).
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsFive
        {
            get { return _birdsFive; }
            set
            {
                if (_birdsFive != value)
                {
                    _birdsFive = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(BirdsFive)));
                }
            }
        }

        /// <summary>
        /// Reads PropertyChanged once through ?., so with no subscribers the call does nothing. A
        /// handler removed between check and call cannot cause a null invocation.
        /// </summary>
        void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
