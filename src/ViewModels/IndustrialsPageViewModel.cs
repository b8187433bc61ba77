/*
 * Builds the data behind a page of five image carousels, each an ObservableCollection of
 * BirdsModel items that pair a display Title with an ImagePath. The constructor fills the second
 * through fifth collections with fixed entries and leaves the first one empty. Each collection is
 * exposed through a property whose setter raises PropertyChanged only when a different instance is
 * assigned, through the single private OnPropertyChanged helper. Adding to or removing from a
 * collection already in place never goes through these setters; the ObservableCollection reports
 * those changes through its own CollectionChanged event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;
using WatchSector.Models;
using System;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a bound view re-reads one of the five collection
    /// properties when a setter replaces it; nothing in this class raises the event for any other
    /// change.
    /// </summary>
    public class IndustrialsPageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Birds; the constructor creates it but adds nothing, so a view bound to
        /// Birds shows no items until a caller adds some or assigns a new collection.
        /// </summary>
        private ObservableCollection<BirdsModel> _birds;
        /// <summary>
        /// Backing fields for BirdsTwo through BirdsFive; each holds its own independent list, and
        /// no entry object is shared between them.
        /// </summary>
        private ObservableCollection<BirdsModel> _birdsTwo;
        private ObservableCollection<BirdsModel> _birdsThree;
        private ObservableCollection<BirdsModel> _birdsFour;
        private ObservableCollection<BirdsModel> _birdsFive;

        private string _pageTitle;


        /// <summary>
        /// Raised only from OnPropertyChanged, with the name of the property whose collection
        /// instance was just replaced.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Writes the backing fields directly rather than through the properties, so construction
        /// raises no PropertyChanged; there can be no subscribers yet, because a binding can only
        /// attach after the object exists.
        /// </summary>
        public IndustrialsPageViewModel()
        {
            _pageTitle = "CarouselViewChallege";
            // All five collections are created before any of them is filled, so no getter ever
            // returns null on a fresh instance, including Birds, which stays empty.
            _birds = new ObservableCollection<BirdsModel>();

            _birdsTwo = new ObservableCollection<BirdsModel>();
            _birdsThree = new ObservableCollection<BirdsModel>();
            _birdsFour = new ObservableCollection<BirdsModel>();
            _birdsFive = new ObservableCollection<BirdsModel>();

            // Items are added in the order they should appear, because a bound carousel shows an
            // ObservableCollection in insertion order; this list is not sorted afterwards. This
            // collection ends up with 18 entries.
            _birdsTwo.Add(new BirdsModel { Title = "Dover Corporation", ImagePath = "https://assets.example/images/Dover.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Equifax, Inc.", ImagePath = "https://assets.example/images/Equifax.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Emerson Electric", ImagePath = "https://assets.example/images/Emerson.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Eaton Corporation", ImagePath = "https://assets.example/images/Eaton.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Expeditors Int.", ImagePath = "https://assets.example/images/Expeditors.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Fastenal Company", ImagePath = "https://assets.example/images/Fastenal.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Fortune Brands", ImagePath = "https://assets.example/images/FortuneBrands.png" });
            _birdsTwo.Add(new BirdsModel { Title = "FedEx Corporation", ImagePath = "https://assets.example/images/Fedex.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Fortive Corporation", ImagePath = "https://assets.example/images/Fortive.png" });
            _birdsTwo.Add(new BirdsModel { Title = "General Dynamics", ImagePath = "https://assets.example/images/GeneralDynamics.png" });
            _birdsTwo.Add(new BirdsModel { Title = "General Electric", ImagePath = "https://assets.example/images/GeneralElectric.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Generac Holdings", ImagePath = "https://assets.example/images/Generac.png" });
            _birdsTwo.Add(new BirdsModel { Title = "W.W. Grainger", ImagePath = "https://assets.example/images/Grainger.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Huntington Ingalls", ImagePath = "https://assets.example/images/Huntington.png" });
            _birdsTwo.Add(new BirdsModel { Title = "American Airlines", ImagePath = "https://assets.example/images/AmericanAirlines.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Alaska Air Group", ImagePath = "https://assets.example/images/AlaskaAir.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Allegion, plc", ImagePath = "https://assets.example/images/Allegion.png" });
            _birdsTwo.Add(new BirdsModel { Title = "AMETEK, Inc.", ImagePath = "https://assets.example/images/Ametek.png" });


            // Filled the same way as the previous list, ending with 19 entries; the order given
            // here is the display order.
            _birdsThree.Add(new BirdsModel { Title = "Honeywell Int.", ImagePath = "https://assets.example/images/Honeywell.png" });
            _birdsThree.Add(new BirdsModel { Title = "IDEX Corporation", ImagePath = "https://assets.example/images/Idex.png" });
            _birdsThree.Add(new BirdsModel { Title = "IHS Markit Ltd.", ImagePath = "https://assets.example/images/IhsMarkit.png" });
            _birdsThree.Add(new BirdsModel { Title = "Ingersoll Rand Inc.", ImagePath = "https://assets.example/images/Ingersoll.png" });
            _birdsThree.Add(new BirdsModel { Title = "Illinois Tool Works", ImagePath = "https://assets.example/images/IIlinoisTool.png" });
            _birdsThree.Add(new BirdsModel { Title = "Jacobs Engineering", ImagePath = "https://assets.example/images/Jacobs.png" });
            _birdsThree.Add(new BirdsModel { Title = "J.B. Hunt Transport", ImagePath = "https://assets.example/images/JBHunt.png" });
            _birdsThree.Add(new BirdsModel { Title = "Johnson Controls", ImagePath = "https://assets.example/images/JohnsonControls.png" });
            _birdsThree.Add(new BirdsModel { Title = "Kansas City Southern", ImagePath = "https://assets.example/images/KansasCity.png" });
            _birdsThree.Add(new BirdsModel { Title = "Leidos Holdings, Inc.", ImagePath = "https://assets.example/images/Leidos.png" });
            _birdsThree.Add(new BirdsModel { Title = "L3Harris", ImagePath = "https://assets.example/images/L3Harris.png" });
            _birdsThree.Add(new BirdsModel { Title = "Lockheed Martin", ImagePath = "https://assets.example/images/LockheedMartin.png" });
            _birdsThree.Add(new BirdsModel { Title = "Southwest Airlines", ImagePath = "https://assets.example/images/Southwest.png" });
            _birdsThree.Add(new BirdsModel { Title = "Masco Corporation", ImagePath = "https://assets.example/images/Masco.png" });
            _birdsThree.Add(new BirdsModel { Title = "3M Company", ImagePath = "https://assets.example/images/MMM.png" });
            _birdsThree.Add(new BirdsModel { Title = "A. O. Smith Corp.", ImagePath = "https://assets.example/images/SmithAO.png" });
            _birdsThree.Add(new BirdsModel { Title = "The Boeing Company", ImagePath = "https://assets.example/images/Boeing.png" });
            _birdsThree.Add(new BirdsModel { Title = "Caterpillar Inc.", ImagePath = "https://assets.example/images/Caterpillar.png" });
            _birdsThree.Add(new BirdsModel { Title = "C.H. Robinson, Inc.", ImagePath = "https://assets.example/images/CHRobinson.png" });


            // Filled in the same manner, also ending with 19 entries.
            _birdsFour.Add(new BirdsModel { Title = "Nielsen Holdings", ImagePath = "https://assets.example/images/Nielsen.png" });
            _birdsFour.Add(new BirdsModel { Title = "Northrop Grumman", ImagePath = "https://assets.example/images/Northrop.png" });
            _birdsFour.Add(new BirdsModel { Title = "Norfolk Southern", ImagePath = "https://assets.example/images/Norfolk.png" });
            _birdsFour.Add(new BirdsModel { Title = "Old Dominion Freight", ImagePath = "https://assets.example/images/OldDominion.png" });
            _birdsFour.Add(new BirdsModel { Title = "Otis Worldwide Corp.", ImagePath = "https://assets.example/images/OtisWorldwide.png" });
            _birdsFour.Add(new BirdsModel { Title = "PACCAR, Inc.", ImagePath = "https://assets.example/images/Paccar.png" });
            _birdsFour.Add(new BirdsModel { Title = "Parker-Hannifin Corp.", ImagePath = "https://assets.example/images/Parker.png" });
            _birdsFour.Add(new BirdsModel { Title = "Pentair, plc", ImagePath = "https://assets.example/images/Pentair.png" });
            _birdsFour.Add(new BirdsModel { Title = "Quanta Services, Inc.", ImagePath = "https://assets.example/images/Quanta.png" });
            _birdsFour.Add(new BirdsModel { Title = "Robert Half Int.", ImagePath = "https://assets.example/images/RHI.png" });
            _birdsFour.Add(new BirdsModel { Title = "Rockwell Automation", ImagePath = "https://assets.example/images/Rockwell.png" });
            _birdsFour.Add(new BirdsModel { Title = "Rollins, Inc.", ImagePath = "https://assets.example/images/Rollins.png" });
            _birdsFour.Add(new BirdsModel { Title = "Roper Technologies", ImagePath = "https://assets.example/images/Roper.png" });
            _birdsFour.Add(new BirdsModel { Title = "Republic Services", ImagePath = "https://assets.example/images/Republic.png" });
            _birdsFour.Add(new BirdsModel { Title = "Raytheon", ImagePath = "https://assets.example/images/Raytheon.png" });
            _birdsFour.Add(new BirdsModel { Title = "Cummins Inc.", ImagePath = "https://assets.example/images/Cummins.png" });
            _birdsFour.Add(new BirdsModel { Title = "Copart, Inc.", ImagePath = "https://assets.example/images/Copart.png" });
            _birdsFour.Add(new BirdsModel { Title = "CSX Corporation", ImagePath = "https://assets.example/images/CSX.png" });
            _birdsFour.Add(new BirdsModel { Title = "Cintas Corporation", ImagePath = "https://assets.example/images/Cintas.png" });

            // The last list ends with 17 entries, so across the four filled collections the
            // constructor adds 18 + 19 + 19 + 17 = 73 items.
            _birdsFive.Add(new BirdsModel { Title = "Snap-on Inc.", ImagePath = "https://assets.example/images/SnapOn.png" });
            _birdsFive.Add(new BirdsModel { Title = "Stanley Black Decker", ImagePath = "https://assets.example/images/SBD.png" });
            _birdsFive.Add(new BirdsModel { Title = "TransDigm Group", ImagePath = "https://assets.example/images/Transdigm.png" });
            _birdsFive.Add(new BirdsModel { Title = "Textron Inc.", ImagePath = "https://assets.example/images/Textron.png" });
            _birdsFive.Add(new BirdsModel { Title = "United Airlines", ImagePath = "https://assets.example/images/UnitedAirlines.png" });
            _birdsFive.Add(new BirdsModel { Title = "Union Pacific Corp.", ImagePath = "https://assets.example/images/UnionPacific.png" });
            _birdsFive.Add(new BirdsModel { Title = "United Parcel Service", ImagePath = "https://assets.example/images/UPS.png" });
            _birdsFive.Add(new BirdsModel { Title = "United Rentals, Inc.", ImagePath = "https://assets.example/images/UnitedRentals.png" });
            _birdsFive.Add(new BirdsModel { Title = "Verisk Analytics, Inc.", ImagePath = "https://assets.example/images/Verisk.png" });
            _birdsFive.Add(new BirdsModel { Title = "Westinghouse Air", ImagePath = "https://assets.example/images/Wabtec.png" });
            _birdsFive.Add(new BirdsModel { Title = "Waste Management", ImagePath = "https://assets.example/images/Waste.png" });
            _birdsFive.Add(new BirdsModel { Title = "Xylem, Inc.", ImagePath = "https://assets.example/images/Xylem.png" });
            // This entry and two later ones in this list reuse one shared ImagePath instead of a
            // file named after their own title, so all three display the same picture.
            _birdsFive.Add(new BirdsModel { Title = "Carrier Global Corp.", ImagePath = "https://assets.example/images/SectorGlanceMissLogo.png" });
            _birdsFive.Add(new BirdsModel { Title = "Howmet Aerospace", ImagePath = "https://assets.example/images/SectorGlanceMissLogo.png" });
            _birdsFive.Add(new BirdsModel { Title = "Delta Air Lines", ImagePath = "https://assets.example/images/DeltaAirLines.png" });
            _birdsFive.Add(new BirdsModel { Title = "Deere & Company", ImagePath = "https://assets.example/images/Deere.png" });
            _birdsFive.Add(new BirdsModel { Title = "Trane Technologies", ImagePath = "https://assets.example/images/SectorGlanceMissLogo.png" });

        }




        /// <summary>
        /// Setter compares by reference. Assigning the instance already held raises nothing, while
        /// assigning any other instance, including an empty collection or null, stores it and
        /// raises PropertyChanged for Birds.
        /// </summary>
        public ObservableCollection<BirdsModel> Birds
        {
            get { return _birds; }
            set
            {
                // Reference inequality on the collections: a new collection holding the same items
                // still counts as a change and notifies bound views.
                if (_birds != value)
                {
                    _birds = value;
                    // nameof keeps the event's property name in step with the property if it is
                    // ever renamed; a mismatched name would leave the binding listening for a name
                    // that is never raised.
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Birds)));
                }
            }
        }
        /// <summary>
        /// Same pattern as Birds: a replaced instance raises PropertyChanged for BirdsTwo, while
        /// items added to the existing instance reach the view only through CollectionChanged.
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
        /// Same reference-compare-then-notify pattern, raising PropertyChanged for BirdsThree only
        /// when a different collection instance is stored.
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
        /// Same pattern for BirdsFour; assigning null is accepted and stored, after which the
        /// getter returns null.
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
        /// Same pattern for BirdsFive, the last of the five collection properties that a page can
        /// bind to.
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
        /// Private helper shared by all five setters, so each notification goes out as a single
        /// call with a prebuilt PropertyChangedEventArgs.
        /// </summary>
        void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The null-conditional operator reads the delegate once and invokes it only when there
            // is at least one subscriber, so a setter called before any binding attaches throws no
            // exception and simply raises no event.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
