/*
 * Provides rows of company entries, each a title and an image web address, built in the
 * constructor before it returns. BirdsTwo receives eight entries and BirdsThree, BirdsFour and
 * BirdsFive seven each, while Birds is created empty. The properties are backed by private fields,
 * and a setter raises PropertyChanged with the property's name only when it is given a different
 * collection reference. Changes inside a collection are reported by the collection itself. Five of
 * the 29 entries point to their own image file; the other 24 share one image address.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using WatchSector.Models;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// Mirrors MaterialsPageViewModel member for member, differing only in the entries the
    /// constructor adds. The notification logic is not shared with that class, since neither
    /// derives from a common base.
    /// </summary>
    public class RealEstatePageViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<BirdsModel> _birds;
        private ObservableCollection<BirdsModel> _birdsTwo;
        private ObservableCollection<BirdsModel> _birdsThree;
        private ObservableCollection<BirdsModel> _birdsFour;
        private ObservableCollection<BirdsModel> _birdsFive;
        private string _pageTitle;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fields are set directly, so no PropertyChanged is raised while the object is being
        /// built, and the collections are complete before any view can bind.
        /// </summary>
        public RealEstatePageViewModel()
        {

            _pageTitle = "CarouselViewChallege";

            // Created up front because every Add below and every getter depend on non-null fields;
            // leaving one out would throw at its first Add.
            _birds = new ObservableCollection<BirdsModel>();
            _birdsTwo = new ObservableCollection<BirdsModel>();
            _birdsThree = new ObservableCollection<BirdsModel>();
            _birdsFour = new ObservableCollection<BirdsModel>();
            _birdsFive = new ObservableCollection<BirdsModel>();


            // Generate sample data
            _birdsTwo.Add(new BirdsModel
            {
                Title = "Crown Castle Int.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",

            });

            _birdsTwo.Add(new BirdsModel
            {
                Title = "Digital Realty Trust",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",


            }
            );

                       _birdsTwo.Add(new BirdsModel
            {
                Title = "Duke Realty Corp.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",


            }
            );

                       // Equinix is the first entry here with an image file of its own; the
                       // entries before it use the shared file.
                       _birdsTwo.Add(new BirdsModel
            {
                Title = "Equinix, Inc.",
                ImagePath = "https://logos.example/images/Equinix.png",


            }
            );

                       _birdsTwo.Add(new BirdsModel
            {
                Title = "Equity Residential",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
            }
            );

                       _birdsTwo.Add(new BirdsModel
            {
                Title = "Essex Property Trust",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
            }
            );

                       // American Tower is BirdsTwo's other entry with its own image.
                       _birdsTwo.Add(new BirdsModel
            {
                Title = "American Tower",
                ImagePath = "https://logos.example/images/AmericanTower.png",
            }
            );

                       _birdsTwo.Add(new BirdsModel
            {
                Title = "Alexandria RE",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
            }
            );

                       // BirdsThree starts here. Which row an entry joins depends only on the
                       // field its Add call names, not on its position in the file.
                       _birdsThree.Add(new BirdsModel
            {
                Title = "Extra Space Storage",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
            }

            );

                       // Federal Realty Trust is the only entry in BirdsThree with a dedicated
                       // image file (Federal.png).
                       _birdsThree.Add(new BirdsModel
            {
                Title = "Federal Realty Trust",
                ImagePath = "https://logos.example/images/Federal.png",
            }

            );

                       _birdsThree.Add(new BirdsModel
            {
                Title = "Host Hotels",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
            }

            );

                       _birdsThree.Add(new BirdsModel
            {
                Title = "Iron Mountain, Inc.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
            }
            );                

            // The closing brace on the ImagePath line is only layout; the object initializer still
            // sets both Title and ImagePath.
            _birdsThree.Add(new BirdsModel
            {
                Title = "Kimco Realty, Corp.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",            }

            );

                       _birdsThree.Add(new BirdsModel
            {
                Title = "Mid-America Apt.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",            }

            );

            _birdsThree.Add(new BirdsModel
            {
                Title = "AvalonBay",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",            }

            );

            // BirdsFour starts here. Entries stay in Add order because ObservableCollection
            // doesn't sort, so Realty Income stays first.
            _birdsFour.Add(new BirdsModel
            {
                Title = "Realty Income, Corp.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",            

            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Healthpeak Props.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
                
            }

            );

            // Prologis is BirdsFour's only entry with its own image file.
            _birdsFour.Add(new BirdsModel
            {
                Title = "Prologis, Inc.",
                ImagePath = "https://logos.example/images/Prologis.png",            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Public Storage",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",            
            }
            );

                       _birdsFour.Add(new BirdsModel
            {
                Title = "Regency Centers",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",            
            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "SBA Communications",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",            
            }

            );

            _birdsFour.Add(new BirdsModel
            {
                Title = "Boston Properties",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
                
            }

            );

            // BirdsFive starts here; its seven entries end the constructor.
            _birdsFive.Add(new BirdsModel
            {
                Title = "Simon Property",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
                
            }

            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "UDR, Inc.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
                
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "Vornado Realty Trust",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
                
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "Ventas, Inc.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
                
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "Welltower, Inc.",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
                
            }
            );

            _birdsFive.Add(new BirdsModel
            {
                Title = "Weyerhaeuser",
                ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png",
            }
            );

                       // The last entry added, and the only one in BirdsFive with its own image
                       // file.
                       _birdsFive.Add(new BirdsModel
            {
                Title = "CBRE Group, Inc.",
                ImagePath = "https://logos.example/images/CbreGroup.png",
            }
            );

        

            
        }

        /// <summary>
        /// Compares references before storing: the same instance is ignored, while any other value,
        /// null included, is stored and announced.
        /// </summary>
        public ObservableCollection<BirdsModel> Birds
        {
            get
            {
                return _birds;
            }
            set
            {
                if (_birds != value)
                {
                    _birds = value;
                    // Raised only after the field changes, so a handler that reads Birds gets the
                    // value just assigned.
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
                // Example: assigning a new collection holding the same eight entries still raises
                // "BirdsTwo", since equality here is by reference, not by contents.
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
                if (_birdsFour != value)
                {
                    // Replacing the collection drops the old one without clearing or copying its
                    // entries; views bound through this property move to the new one after the
                    // event.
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
                    // The argument string must match the property name exactly, or bindings
                    // listening for BirdsFive won't refresh.
                    OnPropertyChanged(
                        new PropertyChangedEventArgs("BirdsFive"));
                }
            }
        }



        /// <summary>
        /// Takes one snapshot of the event delegate, so checking for null and invoking see the same
        /// handlers; with no subscribers the call does nothing.
        /// </summary>
        private void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var handler = PropertyChanged;

            handler?.Invoke(this, eventArgs);
        }

    }
}
