/*
 * Holds the data for a carousel page as five observable lists of title and image-path entries. The
 * constructor creates every list and fills four of them with fixed entries, writing to the fields
 * directly. Each list is then exposed through a property whose setter swaps the whole list and
 * raises PropertyChanged. Views bound to these properties see an item added to or removed from an
 * existing list through the list's own CollectionChanged event. They see the replacement of a
 * whole list only through this class's PropertyChanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using WatchSector.Models;
using Xamarin.Forms;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that Xamarin.Forms bindings re-read a property when its
    /// setter raises the event.
    /// </summary>
    public class HealthCarePageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Created in the constructor but given no entries there, so Birds starts as an empty list
        /// rather than null, and a binding to it shows nothing until items are added or the list is
        /// replaced.
        /// </summary>
        private ObservableCollection<BirdsModel> _birds;
        private ObservableCollection<BirdsModel> _birdsTwo;
        private ObservableCollection<BirdsModel> _birdsThree;
        private ObservableCollection<BirdsModel> _birdsFour;
        private ObservableCollection<BirdsModel> _birdsFive;
        private string _pageTitle;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Runs once per page, because the page creates a new instance in its constructor, so every
        /// page gets its own separate lists.
        /// </summary>
        public HealthCarePageViewModel()
        {
            _pageTitle = "CarouselViewChallege";

            // All five lists are created before any Add call, so no getter ever returns null
            // unless a caller later assigns null through a setter.
            _birds = new ObservableCollection<BirdsModel>();
            _birdsTwo = new ObservableCollection<BirdsModel>();
            _birdsThree = new ObservableCollection<BirdsModel>();
            _birdsFour = new ObservableCollection<BirdsModel>();
            _birdsFive = new ObservableCollection<BirdsModel>();

            // Items are added to the backing fields, not through the properties, so no
            // PropertyChanged is raised here, and no handler could be attached yet in any case.
            // The order of these calls is the display order, since ObservableCollection keeps
            // insertion order. This list ends with 17 entries.
            _birdsTwo.Add(new BirdsModel { Title = "Boston Scientific", ImagePath = "https://images.example/images/BostonScience.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Cardinal Health", ImagePath = "https://images.example/images/CardinalHealth.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Cerner Corporation", ImagePath = "https://images.example/images/Cerner.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Cigna Corporation", ImagePath = "https://images.example/images/Cigna.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Centene Corporation", ImagePath = "https://images.example/images/Centene.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Cooper Companies", ImagePath = "https://images.example/images/Cooper.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Charles River Labs", ImagePath = "https://images.example/images/CharlesRiver.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Catalent, Inc.", ImagePath = "https://images.example/images/Catalent.png" });
            _birdsTwo.Add(new BirdsModel { Title = "CVS Health Corp.", ImagePath = "https://images.example/images/CVS.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Quest Diagnostics", ImagePath = "https://images.example/images/Quest.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Danaher Corporation", ImagePath = "https://images.example/images/Danaher.png" });
            _birdsTwo.Add(new BirdsModel { Title = "DaVita Inc.", ImagePath = "https://images.example/images/Davita.png" });
            _birdsTwo.Add(new BirdsModel { Title = "DexCom, Inc.", ImagePath = "https://images.example/images/Dexcom.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Agilent Technologies", ImagePath = "https://images.example/images/Agilent.png" });
            _birdsTwo.Add(new BirdsModel { Title = "AbbVie, Inc.", ImagePath = "https://images.example/images/Abbvie.png" });
            _birdsTwo.Add(new BirdsModel { Title = "AmerisourceBergen", ImagePath = "https://images.example/images/ASB.png" });
            _birdsTwo.Add(new BirdsModel { Title = "Abiomed, Inc.", ImagePath = "https://images.example/images/Abiomed.png" });

            // This list ends with 16 entries.
            _birdsThree.Add(new BirdsModel { Title = "Edwards Lifesciences", ImagePath = "https://images.example/images/Edwards.png" });
            _birdsThree.Add(new BirdsModel { Title = "Gilead Sciences, Inc.", ImagePath = "https://images.example/images/Gilead.png" });
            _birdsThree.Add(new BirdsModel { Title = "HCA Healthcare, Inc.", ImagePath = "https://images.example/images/HCA.png" });
            _birdsThree.Add(new BirdsModel { Title = "Hologic, Inc.", ImagePath = "https://images.example/images/Hologic.png" });
            _birdsThree.Add(new BirdsModel { Title = "Henry Schein, Inc.", ImagePath = "https://images.example/images/HS.png" });
            _birdsThree.Add(new BirdsModel { Title = "Humana Inc.", ImagePath = "https://images.example/images/Humana.png" });
            _birdsThree.Add(new BirdsModel { Title = "IDEXX Laboratories", ImagePath = "https://images.example/images/Idexx.png" });
            _birdsThree.Add(new BirdsModel { Title = "Illumina, Inc.", ImagePath = "https://images.example/images/Illumina.png" });
            _birdsThree.Add(new BirdsModel { Title = "Incyte Corporation", ImagePath = "https://images.example/images/Incyte.png" });
            _birdsThree.Add(new BirdsModel { Title = "IQVIA Holdings Inc.", ImagePath = "https://images.example/images/Iqvia.png" });
            _birdsThree.Add(new BirdsModel { Title = "Intuitive Surgical, Inc.", ImagePath = "https://images.example/images/Intuitive.png" });
            _birdsThree.Add(new BirdsModel { Title = "Johnson & Johnson", ImagePath = "https://images.example/images/JJ.png" });
            _birdsThree.Add(new BirdsModel { Title = "Laboratory Corp.", ImagePath = "https://images.example/images/LabA.png" });
            _birdsThree.Add(new BirdsModel { Title = "Abbott Laboratories", ImagePath = "https://images.example/images/Abbott.png" });
            _birdsThree.Add(new BirdsModel { Title = "Align Technology", ImagePath = "https://images.example/images/Align.png" });
            _birdsThree.Add(new BirdsModel { Title = "Amgen Inc.", ImagePath = "https://images.example/images/Amgen.png" });

            // This list ends with 15 entries.
            _birdsFour.Add(new BirdsModel { Title = "Eli Lilly and Company", ImagePath = "https://images.example/images/EliLilly.png" });
            _birdsFour.Add(new BirdsModel { Title = "McKesson Corp.", ImagePath = "https://images.example/images/Mckesson.png" });
            _birdsFour.Add(new BirdsModel { Title = "Medtronic plc", ImagePath = "https://images.example/images/Medtronic.png" });
            _birdsFour.Add(new BirdsModel { Title = "Merck & Co., Inc.", ImagePath = "https://images.example/images/Merck.png" });
            _birdsFour.Add(new BirdsModel { Title = "Moderna, Inc.", ImagePath = "https://images.example/images/Moderna.png" });
            _birdsFour.Add(new BirdsModel { Title = "Mettler-Toledo", ImagePath = "https://images.example/images/Mettler.png" });
            _birdsFour.Add(new BirdsModel { Title = "Pfizer Inc.", ImagePath = "https://images.example/images/Pfizer.png" });
            _birdsFour.Add(new BirdsModel { Title = "PerkinElmer, Inc.", ImagePath = "https://images.example/images/Perkinelmer.png" });
            _birdsFour.Add(new BirdsModel { Title = "Perrigo Company plc", ImagePath = "https://images.example/images/Perrigo.png" });
            _birdsFour.Add(new BirdsModel { Title = "Regeneron", ImagePath = "https://images.example/images/Regeneron.png" });
            _birdsFour.Add(new BirdsModel { Title = "ResMed Inc.", ImagePath = "https://images.example/images/Resmed.png" });
            _birdsFour.Add(new BirdsModel { Title = "STERIS plc", ImagePath = "https://images.example/images/Steris.png" });
            _birdsFour.Add(new BirdsModel { Title = "Anthem, Inc.", ImagePath = "https://images.example/images/Anthem.png" });
            _birdsFour.Add(new BirdsModel { Title = "Baxter International", ImagePath = "https://images.example/images/Baxter.png" });
            _birdsFour.Add(new BirdsModel { Title = "Becton, Dickinson", ImagePath = "https://images.example/images/Becton.png" });

            // This list ends with 16 entries. Across the four filled lists that makes 17 + 16 + 15
            // + 16 = 64 entries, each a new BirdsModel with only Title and ImagePath set.
            _birdsFive.Add(new BirdsModel { Title = "Stryker Corporation", ImagePath = "https://images.example/images/Stryker.png" });
            _birdsFive.Add(new BirdsModel { Title = "Bio-Techne Corp.", ImagePath = "https://images.example/images/BioTechne.png" });
            _birdsFive.Add(new BirdsModel { Title = "Teleflex Inc.", ImagePath = "https://images.example/images/Teleflex.png" });
            _birdsFive.Add(new BirdsModel { Title = "Thermo Fisher", ImagePath = "https://images.example/images/ThermoFisher.png" });
            _birdsFive.Add(new BirdsModel { Title = "Universal Health", ImagePath = "https://images.example/images/UHS.png" });
            _birdsFive.Add(new BirdsModel { Title = "UnitedHealth Group", ImagePath = "https://images.example/images/UnitedHealth.png" });
            _birdsFive.Add(new BirdsModel { Title = "Vertex Pharma", ImagePath = "https://images.example/images/Vertex.png" });
            _birdsFive.Add(new BirdsModel { Title = "Viatris Inc.", ImagePath = "https://images.example/images/Viatris.png" });
            _birdsFive.Add(new BirdsModel { Title = "Waters Corporation", ImagePath = "https://images.example/images/Waters.png" });
            _birdsFive.Add(new BirdsModel { Title = "West Pharmaceutical", ImagePath = "https://images.example/images/WestPharma.png" });
            _birdsFive.Add(new BirdsModel { Title = "DENTSPLY SIRONA", ImagePath = "https://images.example/images/Dentsply.png" });
            _birdsFive.Add(new BirdsModel { Title = "Zimmer Biomet", ImagePath = "https://images.example/images/Zimmer.png" });
            _birdsFive.Add(new BirdsModel { Title = "Zoetis Inc.", ImagePath = "https://images.example/images/Zoetis.png" });
            _birdsFive.Add(new BirdsModel { Title = "Biogen, Inc.", ImagePath = "https://images.example/images/Biogen.png" });
            _birdsFive.Add(new BirdsModel { Title = "Bio-Rad Laboratories", ImagePath = "https://images.example/images/BioRad.png" });
            _birdsFive.Add(new BirdsModel { Title = "Bristol-Myers Squibb", ImagePath = "https://images.example/images/BMS.png" });
        }

        /// <summary>
        /// Bindable list that starts empty. Replacing it rather than editing it is the only change
        /// that goes out through PropertyChanged.
        /// </summary>
        public ObservableCollection<BirdsModel> Birds
        {
            get { return _birds; }
            set
            {
                // ObservableCollection defines no equality operator, so this is a reference check.
                // Assigning the same instance again raises nothing. Assigning a different list
                // with identical contents still counts as a change and raises the event.
                if (_birds != value)
                {
                    _birds = value;
                    // nameof keeps the event's property name in step with the property if it is
                    // renamed, which matters because bindings match on that exact string.
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Birds)));
                }
            }
        }

        /// <summary>
        /// Same replace-and-notify pattern as Birds, backed by the 17-entry list built in the
        /// constructor.
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsTwo
        {
            get { return _birdsTwo; }
            set
            {
                // A null value passes this check when the current list is not null. It is stored
                // and announced, so bound views then receive null instead of a list.
                if (_birdsTwo != value)
                {
                    _birdsTwo = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(BirdsTwo)));
                }
            }
        }

        /// <summary>
        /// Same pattern again, backed by the 16-entry list from the constructor.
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
        /// Same pattern again, backed by the 15-entry list from the constructor.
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
        /// Same pattern again, backed by the last list filled in the constructor, which has 16
        /// entries.
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsFive
        {
            get { return _birdsFive; }
            set
            {
                // The event fires only after the field is assigned, so a handler that reads
                // BirdsFive during the event already gets the new list.
                if (_birdsFive != value)
                {
                    _birdsFive = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(BirdsFive)));
                }
            }
        }

        /// <summary>
        /// All five setters funnel through this helper, so there is one place to change how
        /// notifications are raised. Callers pass a new event-args object each time, naming the
        /// property that changed.
        /// </summary>
        private void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The null-conditional call reads the delegate once and skips the call when nobody has
            // subscribed. That is the case during construction and before the page sets its
            // BindingContext.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
