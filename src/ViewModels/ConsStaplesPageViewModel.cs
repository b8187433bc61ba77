/*
 * Supplies a page with five bindable lists of logo entries, each a BirdsModel that pairs a Title
 * with an ImagePath URL. The constructor creates all five collections and fills the second through
 * fifth with fixed entries, leaving Birds empty. Every list property uses the same pattern:
 * swapping the whole collection through a setter raises PropertyChanged via OnPropertyChanged so
 * bound views re-read the property. Items added to an existing collection are announced by the
 * ObservableCollection's own change events, not by this class.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using WatchSector.Models;
using Xamarin.Forms;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a binding can follow replacement of any of the five
    /// collection properties, which are the only public properties the class has.
    /// </summary>
    public class ConsStaplesPageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Birds. The constructor gives it an empty collection and adds nothing
        /// to it, so it stays empty until a caller adds items or assigns another collection.
        /// </summary>
        ObservableCollection<BirdsModel> _birds;
        public ObservableCollection<BirdsModel> Birds
        {
            get => _birds;
            set
            {
                // ObservableCollection does not overload !=, so this compares references.
                // Assigning the same instance again raises nothing, while a different instance
                // raises PropertyChanged even if it holds identical items.
                if (_birds != value)
                {
                    _birds = value;
                    // nameof keeps the reported name tied to the property, and a binding matches
                    // on that name to know which property to re-read.
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Birds)));
                }
            }
        }


        /// <summary>
        /// Same pattern as Birds. The constructor preloads eight entries into the backing field.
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
        /// Same pattern. It is preloaded with nine entries, one more than each of the other filled
        /// lists.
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
        /// Same pattern, preloaded with eight entries.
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
        /// Same pattern, preloaded with eight entries.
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
        /// Raised only from OnPropertyChanged, which each setter calls after its reference check
        /// passes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Writes straight to the backing fields instead of the properties, so no PropertyChanged
        /// fires here; no view can have subscribed before construction ends. Each collection must
        /// be created before its Add calls, since Add on a null field would throw a
        /// NullReferenceException.
        /// </summary>
        public ConsStaplesPageViewModel()
        {
            _pageTitle = "CarouselViewChallege";
            _birds = new ObservableCollection<BirdsModel>();
            _birdsTwo = new ObservableCollection<BirdsModel>();
            _birdsThree = new ObservableCollection<BirdsModel>();
            _birdsFour = new ObservableCollection<BirdsModel>();
            _birdsFive = new ObservableCollection<BirdsModel>();
            // ObservableCollection keeps insertion order, so these entries reach a bound view in
            // the order they are added. BirdsTwo ends up with eight items.
            _birdsTwo.Add(new BirdsModel { Title = "Costco Wholesale", ImagePath = "https://logos.example/images/Costco.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Campbell Soup", ImagePath = "https://logos.example/images/Campbell.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Estée Lauder", ImagePath = "https://logos.example/images/EL.png" });
            _birdsTwo.Add(new BirdsModel { Title = "General Mills", ImagePath = "https://logos.example/images/GM.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Hormel Foods", ImagePath = "https://logos.example/images/HormelFoods.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Hershey Company", ImagePath = "https://logos.example/images/Hershey.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Archer-Daniels", ImagePath = "https://logos.example/images/ADM.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Brown-Foreman", ImagePath = "https://logos.example/images/BF.png" });

            // BirdsThree receives nine items in this block.
            _birdsThree.Add(new BirdsModel { Title = "Kellogg Company", ImagePath = "https://logos.example/images/Kellogg.png" });
            _birdsThree.Add(new BirdsModel { Title = "Kraft Heinz", ImagePath = "https://logos.example/images/KraftH.png" });
            _birdsThree.Add(new BirdsModel { Title = "Kimberly-Clark", ImagePath = "https://logos.example/images/KimberlyC.png" });
            _birdsThree.Add(new BirdsModel { Title = "Coca-Cola Company", ImagePath = "https://logos.example/images/CocaCola.png" });
            _birdsThree.Add(new BirdsModel { Title = "The Kroger Co.", ImagePath = "https://logos.example/images/Kroger.png" });
            _birdsThree.Add(new BirdsModel { Title = "Lamb Weston", ImagePath = "https://logos.example/images/Lamb.png" });
            _birdsThree.Add(new BirdsModel { Title = "Organon & Co.", ImagePath = "https://logos.example/images/SectorGlanceMissLogo.png" });
            _birdsThree.Add(new BirdsModel { Title = "Conagra Brands", ImagePath = "https://logos.example/images/Conagra.png" });
            _birdsThree.Add(new BirdsModel { Title = "Church & Dwight", ImagePath = "https://logos.example/images/Church.png" });

            // BirdsFour receives eight items in this block.
            _birdsFour.Add(new BirdsModel { Title = "Mondelez Int.", ImagePath = "https://logos.example/images/Mondelez.png" });
            _birdsFour.Add(new BirdsModel { Title = "McCormick & Co.", ImagePath = "https://logos.example/images/Mccormick.png" });
            _birdsFour.Add(new BirdsModel { Title = "Monster Beverage", ImagePath = "https://logos.example/images/Monster.png" });
            _birdsFour.Add(new BirdsModel { Title = "Altria Group, Inc.", ImagePath = "https://logos.example/images/Altria.png" });
            _birdsFour.Add(new BirdsModel { Title = "PepsiCo, Inc", ImagePath = "https://logos.example/images/Pepsico.png" });
            _birdsFour.Add(new BirdsModel { Title = "Procter & Gamble", ImagePath = "https://logos.example/images/Procter.png" });
            _birdsFour.Add(new BirdsModel { Title = "Philip Morris", ImagePath = "https://logos.example/images/Philip.png" });
            _birdsFour.Add(new BirdsModel { Title = "Colgate-Palmolive", ImagePath = "https://logos.example/images/Colgate.png" });

            // BirdsFive receives eight items, for 33 preloaded entries across the four filled
            // lists.
            _birdsFive.Add(new BirdsModel { Title = "J. M. Smucker", ImagePath = "https://logos.example/images/Smucker.png" });
            _birdsFive.Add(new BirdsModel { Title = "Constellation Brands", ImagePath = "https://logos.example/images/Constellation.png" });
            _birdsFive.Add(new BirdsModel { Title = "Sysco Corporation", ImagePath = "https://logos.example/images/Sysco.png" });
            _birdsFive.Add(new BirdsModel { Title = "Molson Coors Co.", ImagePath = "https://logos.example/images/Molson.png" });
            _birdsFive.Add(new BirdsModel { Title = "Tyson Foods", ImagePath = "https://logos.example/images/Tyson.png" });
            _birdsFive.Add(new BirdsModel { Title = "Walgreens Boots", ImagePath = "https://logos.example/images/Walgreens.png" });
            _birdsFive.Add(new BirdsModel { Title = "Walmart Inc.", ImagePath = "https://logos.example/images/Walmart.png" });
            _birdsFive.Add(new BirdsModel { Title = "Clorox Company", ImagePath = "https://logos.example/images/Clorox.png" });
        }


        /// <summary>
        /// Single raise point shared by all five setters. The null-conditional call makes it a
        /// no-op when nothing has subscribed.
        /// </summary>
        void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
