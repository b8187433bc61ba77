/*
 * Provides four rows of company entries, each a title and an image web address, which the
 * constructor builds before returning. Five collection fields back five properties. Each setter
 * swaps in a new collection and raises PropertyChanged with the property's name, but only when the
 * new reference differs from the current one. Edits inside a collection reach bindings through
 * that collection's own change events instead. Birds is created empty and gets no entries here.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using WatchSector.Models;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a binding can follow a property when a whole new
    /// collection is assigned, not only when entries change.
    /// </summary>
    public class MaterialsPageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backs Birds. Like the others it is allocated in the constructor, so the getter never
        /// returns null unless a caller assigns null.
        /// </summary>
        private ObservableCollection<BirdsModel> _birds;
        private ObservableCollection<BirdsModel> _birdsTwo;
        private ObservableCollection<BirdsModel> _birdsThree;
        private ObservableCollection<BirdsModel> _birdsFour;
        private ObservableCollection<BirdsModel> _birdsFive;
        private string _pageTitle;

        /// <summary>
        /// Raised by OnPropertyChanged with the changed property's name; handlers run on whatever
        /// thread called the setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigns fields directly rather than through the properties, so building the object
        /// raises no PropertyChanged events.
        /// </summary>
        public MaterialsPageViewModel()
        {

            _pageTitle = "CarouselViewChallege";

            // All five collections must exist before the Add calls below, which would otherwise
            // throw NullReferenceException on a null field.
            _birds = new ObservableCollection<BirdsModel>();
            _birdsTwo = new ObservableCollection<BirdsModel>();
            _birdsThree = new ObservableCollection<BirdsModel>();
            _birdsFour = new ObservableCollection<BirdsModel>();
            _birdsFive = new ObservableCollection<BirdsModel>();


            // Generate sample data
            _birdsTwo.Add(new BirdsModel
            {
                Title = "CF Industries",
                ImagePath = "https://logos.example/images/CFIndustries.png",

            });

            _birdsTwo.Add(new BirdsModel
            {
                Title = "Corteva, Inc.",
                ImagePath = "https://logos.example/images/Corteva.png",


            }
            );

            _birdsTwo.Add(new BirdsModel

            {
                Title = "DuPont de Nemours",
                ImagePath = "https://logos.example/images/Dupont.png",

            }
            );

            _birdsTwo.Add(new BirdsModel

            {
                Title = "Dow, Inc.",
                ImagePath = "https://logos.example/images/Dow.png",

            }

            );

            _birdsTwo.Add(new BirdsModel
            {
                Title = "Ecolab, Inc.",
                ImagePath = "https://logos.example/images/Ecolab.png",

            }

            );

            _birdsTwo.Add(new BirdsModel

            {
                Title = "Albemarle Corp.",
                ImagePath = "https://logos.example/images/Albemarle.png",

            }

            );

            _birdsTwo.Add(new BirdsModel
            {
                Title = "Air Products, Inc.",
                ImagePath = "https://logos.example/images/AirProducts.png",

            }

            );

            // BirdsThree begins here. Like every row in this class it ends up with seven entries,
            // and the row a company lands in is fixed only by which field its Add call uses.
            _birdsThree.Add(new BirdsModel
            {
                Title = "Eastman Chemical",
                ImagePath = "https://logos.example/images/Eastman.png",

            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "Freeport-McMoRan",
                ImagePath = "https://logos.example/images/Freeport.png",

            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "FMC Corporation",
                ImagePath = "https://logos.example/images/FMC.png",
            }
            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "International Flavors",
                ImagePath = "https://logos.example/images/IntFlavors.png",
            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "International Paper",
                ImagePath = "https://logos.example/images/IntPaper.png",
            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "Avery Dennison",
                ImagePath = "https://logos.example/images/AveryDennison.png",

            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "Ball Corporation",
                ImagePath = "https://logos.example/images/Ball.png",
            }

            );

            // BirdsFour's seven entries start here. ObservableCollection keeps insertion order, so
            // "Celanese Corp." stays last even though its title sorts first.
            _birdsFour.Add(new BirdsModel
            {
                Title = "Linde, plc",
                ImagePath = "https://logos.example/images/Linde.png",

            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "LyondellBasell",
                ImagePath = "https://logos.example/images/Lyondell.png",
            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Martin Marietta",
                ImagePath = "https://logos.example/images/Martin.png",

            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "The Mosaic Company",
                ImagePath = "https://logos.example/images/Mosaic.png",
            }
            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Newmont Corp.",
                ImagePath = "https://logos.example/images/Newmont.png",
            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Nucor Corp.",
                ImagePath = "https://logos.example/images/Nucor.png",
            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Celanese Corp.",
                ImagePath = "https://logos.example/images/Celanese.png",
            }

            );

            // BirdsFive's seven entries start here and finish the constructor.
            _birdsFive.Add(new BirdsModel
            {
                Title = "Packaging Corp.",
                ImagePath = "https://logos.example/images/Packaging.png",
            }

            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "PPG Industries",
                ImagePath = "https://logos.example/images/PPGIndustries.png",
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "Sealed Air Corp.",
                ImagePath = "https://logos.example/images/SealedAir.png",
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "Sherwin-Williams",
                ImagePath = "https://logos.example/images/Sherwin.png",
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "Vulcan Materials",
                ImagePath = "https://logos.example/images/Vulcan.png",
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "WestRock Company",
                ImagePath = "https://logos.example/images/Westrock.png",
            }
            );





            // This image path doesn't carry the company's name. The same file serves most entries
            // in RealEstatePageViewModel, so replacing that file changes all of those pictures
            // together.
            _birdsFive.Add(new BirdsModel
            {
                Title = "Amcor plc",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
            }
            );
        }

        /// <summary>
        /// The setter compares references, not contents. Assigning a different collection with
        /// identical entries still raises PropertyChanged, while assigning the current instance
        /// does nothing.
        /// </summary>
        public ObservableCollection<BirdsModel> Birds
        {
            get
            {
                return _birds;
            }
            set
            {
                // Null is accepted: moving from a collection to null raises the event once, and
                // the getter then returns null.
                if (_birds != value)
                {
                    _birds = value;
                    // The name passed here must equal the property's name exactly; a mismatch
                    // leaves bound views showing the old collection.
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
                // Example: setting BirdsTwo to a fresh empty collection raises one event named
                // BirdsTwo; setting it again to that same instance raises none.
                if (_birdsTwo != value)
                {
                    _birdsTwo = value;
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
                // The old collection is simply dropped; its entries are neither copied nor
                // cleared.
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
                    // The notification is sent after the field is updated, so a handler that reads
                    // BirdsFive sees the new collection.
                    OnPropertyChanged(
                        new PropertyChangedEventArgs("BirdsFive"));
                }
            }
        }



        /// <summary>
        /// Reads the event into a local once, so the null check and the invocation use the same
        /// delegate even if a handler is removed meanwhile. With no subscribers, nothing happens.
        /// </summary>
        private void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var handler = PropertyChanged;

            handler?.Invoke(this, eventArgs);
        }

    }
}
