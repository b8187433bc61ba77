/*
 * Holds five bindable lists of BirdsModel entries, each entry carrying a display title and an
 * image path, and reports whole-list replacements through INotifyPropertyChanged. The constructor
 * is the only place data is produced. It leaves Birds as an empty collection, builds four local
 * collections of hard-coded entries, and then hands them to BirdsTwo through BirdsFive through
 * their setters. Each setter compares by reference and, on a change, calls OnPropertyChanged,
 * which raises PropertyChanged only if something is subscribed. Adding or removing items inside a
 * list is reported by the ObservableCollection itself, so only replacing a whole list reaches
 * PropertyChanged.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using WatchSector.Models;
using Xamarin.Forms;



namespace WatchSector.ViewModels
{
    /// <summary>
    /// Serves as a binding source with no commands and no methods besides the constructor. A view
    /// reads the five collection properties and listens on PropertyChanged to pick up any later
    /// replacement of a list.
    /// </summary>
    public class FinancialsPageViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// Backing field for Birds. The constructor writes it directly, so its initial empty
        /// collection is stored without raising PropertyChanged.
        /// </summary>
        ObservableCollection<BirdsModel> _birds;
        /// <summary>
        /// Nothing in this class adds items to this collection, so it stays empty unless a caller
        /// adds items to it or assigns a new collection.
        /// </summary>
        public ObservableCollection<BirdsModel> Birds
        {
            get { return _birds; }
            set
            {
                // ObservableCollection does not overload equality, so this is a reference check.
                // Assigning the same instance again raises nothing, and assigning null over null
                // raises nothing. Assigning a different collection, even one holding identical
                // items, raises a notification.
                if (_birds != value)
                {
                    _birds = value;
                    // The name comes from nameof, so renaming the property keeps the string that
                    // bound views match on in step with the property.
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Birds)));
                }
            }
        }

       /// <summary>
       /// Backing field for BirdsTwo, filled once in the constructor with 17 entries (Bir02 through
       /// Bir18). Its property repeats the reference check and notification used by Birds.
       /// </summary>
       ObservableCollection<BirdsModel> _birdsTwo;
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
        /// Backing field for BirdsThree, which receives the 16 TwoBir entries rather than entries
        /// named Three.
        /// </summary>
        ObservableCollection<BirdsModel> _birdsThree;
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
        /// Backing field for BirdsFour, which receives the 16 ThreeBir entries.
        /// </summary>
        ObservableCollection<BirdsModel> _birdsFour;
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
        /// Backing field for BirdsFive, which receives the 16 FourBir entries.
        /// </summary>
        ObservableCollection<BirdsModel> _birdsFive;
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

        string _pageTitle;


        /// <summary>
        /// Raised only through OnPropertyChanged. It stays null until a listener subscribes, and no
        /// listener can subscribe before the constructor returns. As a result, the notifications
        /// the constructor triggers reach no one, and a bound view reads the filled lists when it
        /// first binds.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;







        /// <summary>
        /// Builds every entry in code. Nothing is fetched here; ImagePath values are only stored as
        /// strings, and whatever binds to them does the loading. The only order this method depends
        /// on is that each local list is filled before it is assigned to its property.
        /// </summary>
        public FinancialsPageViewModel()
        {
           _pageTitle  = "CarouselViewChallege";

           // Created through the field rather than the property, so no notification is raised, and
           // Birds is non-null from the start even though it never receives items.
           _birds = new ObservableCollection<BirdsModel>();

           // These four lists are built as locals and assigned to their properties only after they
           // are filled. The per-item Add calls raise CollectionChanged on collections nothing
           // observes yet, and the single setter call per list is the one point where the full
           // list becomes visible.
           var birdsTwo = new ObservableCollection<BirdsModel>();
           var birdsThree = new ObservableCollection<BirdsModel>();
           var birdsFour = new ObservableCollection<BirdsModel>();
           var birdsFive = new ObservableCollection<BirdsModel>();


           // This group is numbered from 02, so there is no Bir00 or Bir01. Bir02 through Bir18
           // make 17 entries, one more than each of the other three groups.
           var Bir02 = new BirdsModel()
           {
               Title = "Brown & Brown, Inc.",
               ImagePath = "https://assets.example/images/Brown.png",
           };



           var Bir03 = new BirdsModel()
           {
               Title = "Citigroup, Inc.",
               ImagePath = "https://assets.example/images/Citigroup.png",
           };

 var Bir04 = new BirdsModel()
           {
               Title = "Chubb Limited",
               ImagePath = "https://assets.example/images/Chubb.png",
           };


var Bir05 = new BirdsModel()
           {
               Title = "Cboe Global Markets",
               ImagePath = "https://assets.example/images/CBOE.png",
           };

           var Bir06 = new BirdsModel()
           {
               Title = "Citizens Financial",
               ImagePath = "https://assets.example/images/CFG.png",
           };

           var Bir07 = new BirdsModel()
           {
               Title = "Cincinnati Financial",
               ImagePath = "https://assets.example/images/CF.png",
           };


var Bir08 = new BirdsModel()
           {
               Title = "Comerica, Inc.",
               ImagePath = "https://assets.example/images/Comerica.png",
           };

           var Bir09 = new BirdsModel()
           {
               Title = "CME Group, Inc.",
               ImagePath = "https://assets.example/images/CME.png",
           };

           var Bir10 = new BirdsModel()
           {
               Title = "Capital One",
               ImagePath = "https://assets.example/images/CapitalOne.png",
           };


var Bir11 = new BirdsModel()
           {
               Title = "Discover Financial",
               ImagePath = "https://assets.example/images/Discover.png",
           };

           var Bir12 = new BirdsModel()
           {
               Title = "Fifth Third Bancorp",
               ImagePath = "https://assets.example/images/Fifth.png",
           };

           var Bir13 = new BirdsModel()
           {
               Title = "First Republic Bank",
               ImagePath = "https://assets.example/images/FirstRepub.png",
           };


// Shares its image path with FourBir12, so two entries in different lists show the same picture.
var Bir14 = new BirdsModel()
           {
               Title = "Globe Life, Inc.",
               ImagePath = "https://assets.example/images/SectorGlanceMissLogo.png",
           };

           var Bir15 = new BirdsModel()
           {
               Title = "Aflac, Inc.",
               ImagePath = "https://assets.example/images/Aflac.png",
           };

           var Bir16 = new BirdsModel()
           {
               Title = "American Int. Group",
               ImagePath = "https://assets.example/images/AIG.png",
           };


var Bir17 = new BirdsModel()
           {
               Title = "Assurant, Inc.",
               ImagePath = "https://assets.example/images/Assurant.png",
           };

           var Bir18 = new BirdsModel()
           {
               Title = "Arthur J. Gallagher",
               ImagePath = "https://assets.example/images/AG.png",
           };



           // Second group, TwoBir00 through TwoBir15, holds 16 entries numbered from 00. It goes
           // into birdsThree, not birdsTwo.
           var TwoBir00 = new BirdsModel()
           {
               Title = "Goldman Sachs",
               ImagePath = "https://assets.example/images/Goldman.png",
           };

           var TwoBir01 = new BirdsModel()
           {
               Title = "Huntington Banc",
               ImagePath = "https://assets.example/images/HuntingtonNew.png",
           };

var TwoBir02 = new BirdsModel()
           {
               Title = "Hartford Financial",
               ImagePath = "https://assets.example/images/Hartford.png",
           };

           var TwoBir03 = new BirdsModel()
           {
               Title = "Intercontinental Exch.",
               ImagePath = "https://assets.example/images/IC.png",
           };

           var TwoBir04 = new BirdsModel()
           {
               Title = "Invesco, Ltd.",
               ImagePath = "https://assets.example/images/Invesco.png",
           };

var TwoBir05 = new BirdsModel()
           {
               Title = "JPMorgan Chase",
               ImagePath = "https://assets.example/images/JPMorgan.png",
           };

           var TwoBir06 = new BirdsModel()
           {
               Title = "KeyCorp",
               ImagePath = "https://assets.example/images/Keycorp.png",
           };

           var TwoBir07 = new BirdsModel()
           {
               Title = "Loews Corporation",
               ImagePath = "https://assets.example/images/Loews.png",
           };

var TwoBir08 = new BirdsModel()
           {
               Title = "Lincoln National",
               ImagePath = "https://assets.example/images/LN.png",
           };

           var TwoBir09 = new BirdsModel()
           {
               Title = "Moody's Corp.",
               ImagePath = "https://assets.example/images/Moodys.png",
           };

           var TwoBir10 = new BirdsModel()
           {
               Title = "MetLife, Inc.",
               ImagePath = "https://assets.example/images/Metlife.png",
           };

var TwoBir11 = new BirdsModel()
           {
               Title = "MarketAxess",
               ImagePath = "https://assets.example/images/Marketaxess.png",
           };

           var TwoBir12 = new BirdsModel()
           {
               Title = "Marsh & McLennan",
               ImagePath = "https://assets.example/images/MM.png",
           };

           var TwoBir13 = new BirdsModel()
           {
               Title = "Allstate Corp.",
               ImagePath = "https://assets.example/images/Allstate.png",
           };

var TwoBir14 = new BirdsModel()
           {
               Title = "Ameriprise Financial",
               ImagePath = "https://assets.example/images/Ameriprise.png",
           };

           var TwoBir15 = new BirdsModel()
           {
               Title = "Aon, plc",
               ImagePath = "https://assets.example/images/AON.png",
           };


           // Third group, ThreeBir00 through ThreeBir15, holds 16 entries destined for birdsFour.
           // Each group's prefix is one lower than the number in the name of the collection it
           // joins.
           var ThreeBir00= new BirdsModel()
           {
               Title = "Morgan Stanley",
               ImagePath = "https://assets.example/images/MorganStanley.png",
           };

           var ThreeBir01 = new BirdsModel()
           {
               Title = "MSCI, Inc.",
               ImagePath = "https://assets.example/images/MSCI.png",
           };

           var ThreeBir02 = new BirdsModel()
           {
               Title = "M&T Bank Corp.",
               ImagePath = "https://assets.example/images/MTBank.png",
           };

           var ThreeBir03 = new BirdsModel()
           {
               Title = "Nasdaq, Inc.",
               ImagePath = "https://assets.example/images/Nasdaq.png",
           };

           var ThreeBir04 = new BirdsModel()
           {
               Title = "Northern Trust",
               ImagePath = "https://assets.example/images/NorthernTrust.png",
           };

           var ThreeBir05 = new BirdsModel()
           {
               Title = "People's United",
               ImagePath = "https://assets.example/images/PeopleUnited.png",
           };

           var ThreeBir06 = new BirdsModel()
           {
               Title = "Principal Financial",
               ImagePath = "https://assets.example/images/Principal.png",
           };

           var ThreeBir07 = new BirdsModel()
           {
               Title = "Progressive Corp.",
               ImagePath = "https://assets.example/images/Progressive.png",
           };

           var ThreeBir08 = new BirdsModel()
           {
               Title = "PNC Financial",
               ImagePath = "https://assets.example/images/PNCFinancial.png",
           };

           var ThreeBir09 = new BirdsModel()
           {
               Title = "Prudential Financial",
               ImagePath = "https://assets.example/images/Prudential.png",
           };

           var ThreeBir10 = new BirdsModel()
           {
               Title = "Everest Re Group",
               ImagePath = "https://assets.example/images/Everest.png",
           };

           var ThreeBir11 = new BirdsModel()
           {
               Title = "Regions Financial",
               ImagePath = "https://assets.example/images/RegionsFinancial.png",
           };

           var ThreeBir12 = new BirdsModel()
           {
               Title = "Raymond James",
               ImagePath = "https://assets.example/images/RaymondJames.png",
           };

           var ThreeBir13 = new BirdsModel()
           {
               Title = "American Express",
               ImagePath = "https://assets.example/images/AmericanExpress.png",
           };

           var ThreeBir14 = new BirdsModel()
           {
               Title = "Bank of America",
               ImagePath = "https://assets.example/images/BoA.png",
           };

           var ThreeBir15 = new BirdsModel()
           {
               Title = "Franklin Resources",
               ImagePath = "https://assets.example/images/Franklin.png",
           };


           // Fourth group, FourBir00 through FourBir15, holds 16 entries destined for birdsFive.
           var FourBir00 = new BirdsModel()
           {
               Title = "Charles Schwab",
               ImagePath = "https://assets.example/images/Schwab.png",
           };

           var FourBir01 = new BirdsModel()
           {
               Title = "SVB Financial Group",
               ImagePath = "https://assets.example/images/SVB.png",
           };

           var FourBir02 = new BirdsModel()
           {
               Title = "S&P Global, Inc.",
               ImagePath = "https://assets.example/images/SPGlobal.png",
           };

           var FourBir03 = new BirdsModel()
           {
               Title = "State Street Corp.",
               ImagePath = "https://assets.example/images/StateStreet.png",
           };

           var FourBir04 = new BirdsModel()
           {
               Title = "Synchrony Financial",
               ImagePath = "https://assets.example/images/Synchrony.png",
           };

           var FourBir05 = new BirdsModel()
           {
               Title = "Truist Financial",
               ImagePath = "https://assets.example/images/Truist.png",
           };

           var FourBir06 = new BirdsModel()
           {
               Title = "T. Rowe Price",
               ImagePath = "https://assets.example/images/Holdings.png",
           };

           var FourBir07 = new BirdsModel()
           {
               Title = "Travelers Companies",
               ImagePath = "https://assets.example/images/Travelers.png",
           };

           var FourBir08 = new BirdsModel()
           {
               Title = "U.S. Bancorp",
               ImagePath = "https://assets.example/images/USBancorp.png",
           };

           var FourBir09 = new BirdsModel()
           {
               Title = "Wells Fargo",
               ImagePath = "https://assets.example/images/WellsFargo.png",
           };

           var FourBir10 = new BirdsModel()
           {
               Title = "Willis Towers Watson",
               ImagePath = "https://assets.example/images/WillisTowers.png",
           };

           var FourBir11 = new BirdsModel()
           {
               Title = "W. R. Berkley",
               ImagePath = "https://assets.example/images/Berkley.png",
           };

           // Uses the same image path as Bir14 in the first group.
           var FourBir12 = new BirdsModel()
           {
               Title = "Zions Bancorporation",
               ImagePath = "https://assets.example/images/SectorGlanceMissLogo.png",
           };

           var FourBir13 = new BirdsModel()
           {
               Title = "Bank of New York",
               ImagePath = "https://assets.example/images/BankNewYork.png",
           };

           var FourBir14 = new BirdsModel()
           {
               Title = "BlackRock, Inc.",
               ImagePath = "https://assets.example/images/Blackrock.png",
           };

           var FourBir15 = new BirdsModel()
           {
               Title = "Berkshire Hathaway",
               ImagePath = "https://assets.example/images/BR.png",
           };




           // Insertion order is the order any enumerating view sees, so Bir02 comes first and
           // Bir18 last. Reordering these calls reorders the displayed list, with no sorting
           // anywhere in this class.
           birdsTwo.Add(Bir02);
           birdsTwo.Add(Bir03);
           birdsTwo.Add(Bir04);
           birdsTwo.Add(Bir05);
           birdsTwo.Add(Bir06);

           birdsTwo.Add(Bir07);
           birdsTwo.Add(Bir08);
           birdsTwo.Add(Bir09);
           birdsTwo.Add(Bir10);
           birdsTwo.Add(Bir11);

           birdsTwo.Add(Bir12);
           birdsTwo.Add(Bir13);
           birdsTwo.Add(Bir14);
           birdsTwo.Add(Bir15);
           birdsTwo.Add(Bir16);

           birdsTwo.Add(Bir17);
           // Last of the 17 first-group entries. Nothing checks for duplicates, so adding an entry
           // twice would show it twice.
           birdsTwo.Add(Bir18);
          



            // The TwoBir entries go into birdsThree in numeric order, 00 through 15, giving that
            // list 16 items.
            birdsThree.Add(TwoBir00);
            birdsThree.Add(TwoBir01);
            birdsThree.Add(TwoBir02);
            birdsThree.Add(TwoBir03);
            birdsThree.Add(TwoBir04);
            birdsThree.Add(TwoBir05);
            birdsThree.Add(TwoBir06);
            birdsThree.Add(TwoBir07);
            birdsThree.Add(TwoBir08);
            birdsThree.Add(TwoBir09);
            birdsThree.Add(TwoBir10);
            birdsThree.Add(TwoBir11);
            birdsThree.Add(TwoBir12);
            birdsThree.Add(TwoBir13);
            birdsThree.Add(TwoBir14);
            birdsThree.Add(TwoBir15);





            // The ThreeBir entries go into birdsFour in numeric order, 00 through 15, for 16
            // items.
            birdsFour.Add(ThreeBir00);
            birdsFour.Add(ThreeBir01);
            birdsFour.Add(ThreeBir02);
            birdsFour.Add(ThreeBir03);
            birdsFour.Add(ThreeBir04);
            birdsFour.Add(ThreeBir05);
            birdsFour.Add(ThreeBir06);
            birdsFour.Add(ThreeBir07);
            birdsFour.Add(ThreeBir08);
            birdsFour.Add(ThreeBir09);
            birdsFour.Add(ThreeBir10);
            birdsFour.Add(ThreeBir11);
            birdsFour.Add(ThreeBir12);
            birdsFour.Add(ThreeBir13);
            birdsFour.Add(ThreeBir14);
            birdsFour.Add(ThreeBir15);


            // The FourBir entries go into birdsFive in numeric order, 00 through 15, for 16 items.
            // Each BirdsModel instance is added to exactly one list.
            birdsFive.Add(FourBir00);
            birdsFive.Add(FourBir01);
            birdsFive.Add(FourBir02);
            birdsFive.Add(FourBir03);
            birdsFive.Add(FourBir04);
            birdsFive.Add(FourBir05);
            birdsFive.Add(FourBir06);
            birdsFive.Add(FourBir07);
            birdsFive.Add(FourBir08);
            birdsFive.Add(FourBir09);
            birdsFive.Add(FourBir10);
            birdsFive.Add(FourBir11);
            birdsFive.Add(FourBir12);
            birdsFive.Add(FourBir13);
            birdsFive.Add(FourBir14);
            birdsFive.Add(FourBir15);



            // Assigning through the setters rather than the fields means each new collection is
            // compared against the null field. That comparison differs, so every setter stores the
            // collection and calls OnPropertyChanged, which does nothing because no subscriber
            // exists yet. Birds is not assigned here and keeps the empty collection it was given
            // earlier.
            BirdsTwo = birdsTwo;
            BirdsThree = birdsThree;
            BirdsFour= birdsFour;
            BirdsFive = birdsFive;
        }






        /// <summary>
        /// Single point through which every setter raises PropertyChanged. It takes ready-made
        /// event args, so each setter supplies its own property name.
        /// </summary>
        private void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The null-conditional call reads the event once and skips invocation when there are
            // no subscribers. Raising a change with no listener, as happens during construction,
            // therefore does nothing instead of throwing a NullReferenceException.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
