/*
 * Holds five observable collections of BirdsModel items, each item a Title and an ImagePath, for a
 * view to bind to. The constructor creates all five and fills the second through fifth with seven
 * items apiece, leaving Birds empty. Each public property hands out its live collection; its
 * setter swaps in a whole new collection and raises PropertyChanged under the property's name, so
 * a bound view rebinds. Adding to or removing from a collection already handed out raises that
 * collection's own change notifications instead of PropertyChanged.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using WatchSector.Models;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// Nothing in this class raises PropertyChanged except the five setters, and they do it through
    /// OnPropertyChanged.
    /// </summary>
    public class UtilitiesPageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the five properties; the constructor sets each one, so a getter
        /// returns null only after a caller assigns null through its setter.
        /// </summary>
        private ObservableCollection<BirdsModel> _birds;
        private ObservableCollection<BirdsModel> _birdsTwo;
        private ObservableCollection<BirdsModel> _birdsThree;
        private ObservableCollection<BirdsModel> _birdsFour;
        private ObservableCollection<BirdsModel> _birdsFive;
        private string _pageTitle;

        /// <summary>
        /// OnPropertyChanged calls subscribers synchronously, on whatever thread runs the setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public UtilitiesPageViewModel()
        {

            _pageTitle = "CarouselViewChallege";

            // All five collections are created before any item is added, because the adds below
            // write through these fields directly.
            _birds = new ObservableCollection<BirdsModel>();
            _birdsTwo = new ObservableCollection<BirdsModel>();
            _birdsThree = new ObservableCollection<BirdsModel>();
            _birdsFour = new ObservableCollection<BirdsModel>();
            _birdsFive = new ObservableCollection<BirdsModel>();


            // Generate sample data
            _birdsTwo.Add(new BirdsModel
            {
                Title = "CMS Energy Corp.",
                ImagePath = "https://logos.example/images/CMSEnergy.png"

            });

            // Items are added through the fields, not the properties, so no PropertyChanged is
            // raised; and because the constructor has not yet returned, nothing outside can hold
            // these collections or listen to their own events.
            _birdsTwo.Add(new BirdsModel
            {
                Title = "CenterPoint Energy",
                ImagePath = "https://logos.example/images/Centerpoint.png"


            }
            );

            // The collection keeps insertion order, so this is BirdsTwo's third item, at index 2.
            _birdsTwo.Add(new BirdsModel

            {
                Title = "Dominion Energy",
                ImagePath = "https://logos.example/images/Dominion.png"

            }
            );

            _birdsTwo.Add(new BirdsModel

            {
                Title = "DTE Energy",
                ImagePath = "https://logos.example/images/DTEEnergy.png"

            }

            );

            _birdsTwo.Add(new BirdsModel
            {
                Title = "Duke Energy Corp.",
                ImagePath = "https://logos.example/images/DukeEnergy.png"


            }

            );

            _birdsTwo.Add(new BirdsModel

            {
                Title = "Ameren Corporation",
                ImagePath = "https://logos.example/images/Ameren.png"

            }

            );

            _birdsTwo.Add(new BirdsModel
            {
                Title = "American Electric",
                ImagePath = "https://logos.example/images/AEP.png"

            }

            );

            // BirdsThree starts here; like the other filled collections it gets seven items, at
            // indexes 0 through 6.
            _birdsThree.Add(new BirdsModel
            {
                Title = "Consolidated Edison",
                ImagePath = "https://logos.example/images/Consolidated.png"

            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "Edison International",
                ImagePath = "https://logos.example/images/Edison.png"

            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "Eversource Energy",
                ImagePath = "https://logos.example/images/Eversource.png"
            }
            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "Entergy Corp.",
                ImagePath = "https://logos.example/images/Entergy.png"
            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "Evergy, Inc.",
                ImagePath = "https://logos.example/images/Evergy.png"

            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "Exelon Corp.",
                ImagePath = "https://logos.example/images/Exelon.png"
            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "The AES Corp.",
                ImagePath = "https://logos.example/images/AES.png"
            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "FirstEnergy Corp.",
                ImagePath = "https://logos.example/images/FirstEnergy.png"

            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Alliant Energy Corp.",
                ImagePath = "https://logos.example/images/Alliant.png"

            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "NextEra Energy, Inc.",
                ImagePath = "https://logos.example/images/NexteraEnergy.png"
            }
            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "NiSource, Inc.",
                ImagePath = "https://logos.example/images/Nisource.png"
            }
            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "NRG Energy, Inc.",
                ImagePath = "https://logos.example/images/NRGEnergy.png"
            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Public Service Ent.",
                ImagePath = "https://logos.example/images/PublicService.png"
            }
            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Atmos Energy Corp.",
                ImagePath = "https://logos.example/images/AtmosEnergy.png"
            }

            );

            // BirdsFive gets the last seven items; after its final add, Birds is still empty while
            // the other four collections hold seven items each.
            _birdsFive.Add(new BirdsModel
            {
                Title = "Pinnacle West Capital",
                ImagePath = "https://logos.example/images/PinnacleWest.png"
            }

            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "PPL Corporation",
                ImagePath = "https://logos.example/images/PPL.png"
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "The Southern Co.",
                ImagePath = "https://logos.example/images/Southern.png"
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "Sempra",
                ImagePath = "https://logos.example/images/SempraEnergy.png"
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "WEC Energy Group",
                ImagePath = "https://logos.example/images/WECEnergy.png"
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "Xcel Energy, Inc.",
                ImagePath = "https://logos.example/images/XcelEnergy.png"
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "American Water",
                ImagePath = "https://logos.example/images/AmericanWater.png"
            }
            );

        }

        /// <summary>
        /// The getter returns the live collection, so a caller's Add or Remove changes what every
        /// binding to Birds sees.
        /// </summary>
        public ObservableCollection<BirdsModel> Birds
        {
            get
            {
                return _birds;
            }
            set
            {
                // This is a reference comparison, since ObservableCollection does not override
                // equality. Assigning the instance already held raises nothing, while assigning a
                // new collection with the same items still raises.
                if (_birds != value)
                {
                    _birds = value;
                    // The name string must match the property's name exactly; a binding listening
                    // for Birds would miss a mismatched or renamed string and keep showing the old
                    // collection.
                    OnPropertyChanged(
                        new PropertyChangedEventArgs("Birds"));
                }
            }
        }

        public ObservableCollection<BirdsModel> BirdsTwo
        {
            get
            {
                return _birdsTwo;

            }
            set
            {
                // This uses the same reference test as Birds: only a different instance, including
                // null, counts as a change.
                if (_birdsTwo != value)
                {
                    _birdsTwo = value;
                    // The event is raised after the field is written, so a handler that reads
                    // BirdsTwo gets the new collection.
                    OnPropertyChanged(
                        new PropertyChangedEventArgs("BirdsTwo"));
                }
            }
        }


        public ObservableCollection<BirdsModel> BirdsThree
        {
            get
            {
                return _birdsThree;

            }
            set
            {
                if (_birdsThree != value)
                {
                    _birdsThree = value;
                    OnPropertyChanged(
                        new PropertyChangedEventArgs("BirdsThree"));
                }
            }
        }

        public ObservableCollection<BirdsModel> BirdsFour
        {
            get
            {
                return _birdsFour;

            }
            set
            {
                // When a collection is held, setting null passes the check, stores null and raises
                // the event; after that the getter returns null.
                if (_birdsFour != value)
                {
                    _birdsFour = value;
                    OnPropertyChanged(
                        new PropertyChangedEventArgs("BirdsFour"));
                }
            }
        }

        public ObservableCollection<BirdsModel> BirdsFive
        {
            get
            {
                return _birdsFive;

            }
            set
            {
                if (_birdsFive != value)
                {
                    _birdsFive = value;
                    OnPropertyChanged(
                        new PropertyChangedEventArgs("BirdsFive"));
                }
            }
        }



        /// <summary>
        /// All five setters share this method; it is private, so only a setter of this class can
        /// raise PropertyChanged.
        /// </summary>
        private void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The event is read once into a local, so the null check and the call below use the
            // same delegate even if a handler is removed in between.
            var handler = PropertyChanged;

            // With no subscribers the delegate is null and nothing happens; otherwise every
            // handler runs, in subscription order, before the setter returns.
            handler?.Invoke(this, eventArgs);
        }

    }
}
