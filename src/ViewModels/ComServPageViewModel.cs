/*
 * Builds the same five-list bindable model as the carousel view model, with fewer entries: Birds
 * starts empty, and BirdsTwo to BirdsFive receive 7, 6, 7 and 7 entries. Every added entry points
 * ImagePath at an absolute URL, and several entries share one image. Setters replace whole
 * collections and raise PropertyChanged through the private helper. Changes inside a collection
 * surface only through its CollectionChanged event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using WatchSector.Models;
using Xamarin.Forms;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// Implements INotifyPropertyChanged on its own, not through BaseViewModel, so SetProperty,
    /// Title and IsBusy are not available here.
    /// </summary>
    public class ComServPageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// These fields are non-null after construction unless a setter assigns null. _birds
        /// receives no entries in the constructor.
        /// </summary>
        private ObservableCollection<BirdsModel> _birds;        
        private ObservableCollection<BirdsModel> _birdsTwo;   
        private ObservableCollection<BirdsModel> _birdsThree;
        private ObservableCollection<BirdsModel> _birdsFour;
        private ObservableCollection<BirdsModel> _birdsFive;
        private string _pageTitle;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fills the fields directly, bypassing the setters, so construction raises no
        /// PropertyChanged. The lists are complete before anything reads them.
        /// </summary>
        public ComServPageViewModel()
        {
            _pageTitle = "CarouselViewChallege";

            // The collections are created first because the Add calls below would throw on a null
            // field.
            _birds = new ObservableCollection<BirdsModel>();
            _birdsTwo = new ObservableCollection<BirdsModel>();
            _birdsThree = new ObservableCollection<BirdsModel>();
            _birdsFour = new ObservableCollection<BirdsModel>();
            _birdsFive = new ObservableCollection<BirdsModel>();
            
            // Unlike the carousel lists, every entry in this constructor uses an absolute URL.
            // Whatever loads the images therefore needs to reach those addresses.
            _birdsTwo.Add(new BirdsModel { Title = "DISH Network Corp.", ImagePath = "https://assets.example/images/Dish.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Electronic Arts, Inc.", ImagePath = "https://assets.example/images/EA.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Facebook, Inc.", ImagePath = "https://assets.example/images/Facebook.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Fox Corporation", ImagePath = "https://assets.example/images/Fox.png" });
            // Reuses the previous entry's ImagePath, so only Title tells these two entries apart.
            _birdsTwo.Add(new BirdsModel { Title = "Fox Corp. A", ImagePath = "https://assets.example/images/Fox.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Activision Blizzard", ImagePath = "https://assets.example/images/Activision.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Charter Comm.", ImagePath = "https://assets.example/images/Charter.png" });

            _birdsThree.Add(new BirdsModel { Title = "Alphabet Inc.", ImagePath = "https://assets.example/images/Alphabet.png" });
            // Shares the image of the entry above; the titles differ only by a trailing letter.
            _birdsThree.Add(new BirdsModel { Title = "Alphabet Inc. C", ImagePath = "https://assets.example/images/Alphabet.png" });
            _birdsThree.Add(new BirdsModel { Title = "Interpublic Group", ImagePath = "https://assets.example/images/Interpublic.png" });
            _birdsThree.Add(new BirdsModel { Title = "Lumen Technologies", ImagePath = "https://assets.example/images/Lumen.png" });
            _birdsThree.Add(new BirdsModel { Title = "Live Nation Ent.", ImagePath = "https://assets.example/images/LiveNation.png" });
            _birdsThree.Add(new BirdsModel { Title = "Comcast Corp.", ImagePath = "https://assets.example/images/Comcast.png" });
            
            _birdsFour.Add(new BirdsModel { Title = "Match Group, Inc.", ImagePath = "https://assets.example/images/Match.png" });
            _birdsFour.Add(new BirdsModel { Title = "Netflix, Inc.", ImagePath = "https://assets.example/images/Netflix.png" });
            // This ImagePath appears again in BirdsFive, so the same image shows up in two lists.
            _birdsFour.Add(new BirdsModel { Title = "News Corporation", ImagePath = "https://assets.example/images/News.png" });
            _birdsFour.Add(new BirdsModel { Title = "Omnicom Group, Inc.", ImagePath = "https://assets.example/images/Omnicom.png" });
            _birdsFour.Add(new BirdsModel { Title = "AT&T, Inc.", ImagePath = "https://assets.example/images/ATT.png" });
            _birdsFour.Add(new BirdsModel { Title = "T-Mobile, Inc.", ImagePath = "https://assets.example/images/TMobile.png" });
            _birdsFour.Add(new BirdsModel { Title = "Walt Disney Co.", ImagePath = "https://assets.example/images/WaltDisney.png" });
            
            _birdsFive.Add(new BirdsModel { Title = "Discovery, Inc. C", ImagePath = "https://assets.example/images/Discovery.png" });
            // Uses the same image as an entry in BirdsFour.
            _birdsFive.Add(new BirdsModel { Title = "News Corporation A", ImagePath = "https://assets.example/images/News.png" });
            _birdsFive.Add(new BirdsModel { Title = "Take-Two Interactive", ImagePath = "https://assets.example/images/TakeTwo.png" });
            _birdsFive.Add(new BirdsModel { Title = "Twitter, Inc.", ImagePath = "https://assets.example/images/Twitter.png" });
            _birdsFive.Add(new BirdsModel { Title = "ViacomCBS, Inc.", ImagePath = "https://assets.example/images/Viacomcbs.png" });
            _birdsFive.Add(new BirdsModel { Title = "Verizon Comm.", ImagePath = "https://assets.example/images/Verizon.png" });
            // Shares its image with the first BirdsFive entry, so the collection holds two entries
            // with one picture.
            _birdsFive.Add(new BirdsModel { Title = "Discovery, Inc.", ImagePath = "https://assets.example/images/Discovery.png" });
            
        }
        /// <summary>
        /// The getter returns the live collection; items a caller adds show up in every binding to
        /// it without PropertyChanged.
        /// </summary>
        public ObservableCollection<BirdsModel> Birds
        {
            get { return _birds; }
            set
            {
                // This is a reference comparison. Reassigning the same instance is silent, a new
                // instance always notifies even when its items match, and null is accepted and
                // stored.
                if (_birds != value)
                {
                    _birds = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Birds)));
                }
            }
        }

        /// <summary>
        /// Follows the Birds pattern, reporting nameof(BirdsTwo) as the changed property.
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
        /// Follows the Birds pattern, reporting nameof(BirdsThree).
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
        /// Follows the Birds pattern, reporting nameof(BirdsFour).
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
        /// Follows the Birds pattern, reporting nameof(BirdsFive).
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
        /// The null-conditional invoke reads the delegate once, so with no handler attached nothing
        /// happens.
        /// </summary>
        void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
