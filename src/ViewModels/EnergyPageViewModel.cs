/*
 * Supplies a page with five bindable lists of logo entries, each a BirdsModel that pairs a Title
 * with an ImagePath URL. The constructor creates all five collections and fills the second through
 * fifth with five fixed entries each, leaving Birds empty. Replacing any collection through its
 * setter raises PropertyChanged via OnPropertyChanged. Changes to the items inside a collection
 * are reported by ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using WatchSector.Models;
using Xamarin.Forms;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// The five collection properties are its only public properties, and each notifies bindings
    /// when its instance is replaced.
    /// </summary>
    public class EnergyPageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty collection from the constructor, and nothing in this class adds items
        /// to it.
        /// </summary>
        ObservableCollection<BirdsModel> _birds;
        public ObservableCollection<BirdsModel> Birds
        {
            get => _birds;
            set
            {
                // Reference comparison: re-assigning the current instance is ignored, while any
                // other instance, including null, is stored and announced.
                if (_birds != value)
                {
                    _birds = value;
                    // Bindings identify the changed property by this name, so it has to match the
                    // property exactly.
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Birds)));
                }
            }
        }


        /// <summary>
        /// Same pattern as Birds, preloaded with five entries.
        /// </summary>
        ObservableCollection<BirdsModel> _birdsTwo;
        public ObservableCollection<BirdsModel> BirdsTwo
        {
            get => _birdsTwo;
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
        /// Same pattern, preloaded with five entries.
        /// </summary>
        ObservableCollection<BirdsModel> _birdsThree;
        public ObservableCollection<BirdsModel> BirdsThree
        {
            get => _birdsThree;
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
        /// Same pattern, preloaded with five entries.
        /// </summary>
        ObservableCollection<BirdsModel> _birdsFour;
        public ObservableCollection<BirdsModel> BirdsFour
        {
            get => _birdsFour;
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
        /// Same pattern, preloaded with five entries.
        /// </summary>
        ObservableCollection<BirdsModel> _birdsFive;
        public ObservableCollection<BirdsModel> BirdsFive
        {
            get => _birdsFive;
            set
            {
                if (_birdsFive != value)
                {
                    _birdsFive = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(BirdsFive)));
                }
            }
        }

        string _pageTitle;

        /// <summary>
        /// Raised only through OnPropertyChanged when one of the setters stores a new instance.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fills the backing fields directly, so no PropertyChanged events fire while the object is
        /// being built. The collections are created first because the Add calls below need non-null
        /// instances.
        /// </summary>
        public EnergyPageViewModel()
        {
            _pageTitle = "CarouselViewChallege";
            _birds = new ObservableCollection<BirdsModel>();
            _birdsTwo = new ObservableCollection<BirdsModel>();
            _birdsThree = new ObservableCollection<BirdsModel>();
            _birdsFour = new ObservableCollection<BirdsModel>();
            _birdsFive = new ObservableCollection<BirdsModel>();
            // Insertion order is kept by ObservableCollection, so each list shows its entries in
            // the order added here. Each of the four filled lists gets five items, twenty in all.
            _birdsTwo.Add(new BirdsModel { Title = "Devon Energy Corp.", ImagePath = "https://logos.example/images/Devon.png" });
            _birdsTwo.Add(new BirdsModel { Title = "EOG Resources, Inc.", ImagePath = "https://logos.example/images/EOG.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Diamondback Energy", ImagePath = "https://logos.example/images/Diamond.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Halliburton", ImagePath = "https://logos.example/images/Halliburton.png" });
            _birdsTwo.Add(new BirdsModel { Title = "APA Corporation", ImagePath = "https://logos.example/images/Apa.png" });

            _birdsThree.Add(new BirdsModel { Title = "Hess Corporation", ImagePath = "https://logos.example/images/Hess.png" });
            _birdsThree.Add(new BirdsModel { Title = "Kinder Morgan, Inc.", ImagePath = "https://logos.example/images/Kinder.png" });
            _birdsThree.Add(new BirdsModel { Title = "Marathon Petroleum", ImagePath = "https://logos.example/images/Marathon.png" });
            _birdsThree.Add(new BirdsModel { Title = "ONEOK, Inc.", ImagePath = "https://logos.example/images/Oneok.png" });
            _birdsThree.Add(new BirdsModel { Title = "Baker Hughes", ImagePath = "https://logos.example/images/BakerHughes.png" });

            _birdsFour.Add(new BirdsModel { Title = "Occidental Petroleum", ImagePath = "https://logos.example/images/OP.png" });
            _birdsFour.Add(new BirdsModel { Title = "Phillips 66", ImagePath = "https://logos.example/images/Phillips.png" });
            _birdsFour.Add(new BirdsModel { Title = "Pioneer Natural", ImagePath = "https://logos.example/images/Pioneer.png" });
            _birdsFour.Add(new BirdsModel { Title = "Marathon Oil", ImagePath = "https://logos.example/images/MarathonOil.png" });
            _birdsFour.Add(new BirdsModel { Title = "ConocoPhillips", ImagePath = "https://logos.example/images/Conoco.png" });

            _birdsFive.Add(new BirdsModel { Title = "Schlumberger", ImagePath = "https://logos.example/images/Schlum.png" });
            _birdsFive.Add(new BirdsModel { Title = "Valero Energy Corp.", ImagePath = "https://logos.example/images/Valero.png" });
            _birdsFive.Add(new BirdsModel { Title = "Williams Companies", ImagePath = "https://logos.example/images/Williams.png" });
            _birdsFive.Add(new BirdsModel { Title = "Exxon Mobil Corp.", ImagePath = "https://logos.example/images/Exxon.png" });
            _birdsFive.Add(new BirdsModel { Title = "Chevron Corp.", ImagePath = "https://logos.example/images/Chevron.png" });
        }


        /// <summary>
        /// With no subscribers the null-conditional call does nothing, so the setters can call it
        /// unconditionally.
        /// </summary>
        void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
