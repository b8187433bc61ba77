/*
 * Holds fixed rows of company entries, each a title and an image web address, for a view to bind
 * to. Everything is filled in the constructor, so the rows are complete as soon as the object
 * exists and no further call is needed. The five collections are get-only properties created once
 * with the object. Adding to or removing from one raises that collection's own change events. The
 * object itself sends no property notifications, so a binding can never be pointed at a
 * replacement collection.
 */
using System.Collections.ObjectModel;
using WatchSector.Models;

namespace WatchSector.ViewModels
{
    /// <summary>
    /// Unlike the materials and real-estate view models, this class does not implement
    /// INotifyPropertyChanged; that works only because none of its properties can be reassigned
    /// after construction.
    /// </summary>
    public class InfoTechPageViewModel
    {
        /// <summary>
        /// Initialized inline and left empty by the constructor, so a view bound to it starts with
        /// no entries; anything added later shows up through the collection's change events.
        /// </summary>
        public ObservableCollection<BirdsModel> Birds { get; } = new ObservableCollection<BirdsModel>();
        /// <summary>
        /// The first filled row: 19 entries, added in the order a bound list will show them.
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsTwo { get; } = new ObservableCollection<BirdsModel>();
        /// <summary>
        /// Second row with 19 entries; each row is an independent collection, so moving a company
        /// between rows means moving its Add line.
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsThree { get; } = new ObservableCollection<BirdsModel>();
        /// <summary>
        /// Third row, 19 entries, filled by the block that starts with Juniper Networks.
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsFour { get; } = new ObservableCollection<BirdsModel>();
        /// <summary>
        /// Last row, 18 entries, one fewer than the others, so a view laying rows side by side
        /// should not assume equal lengths.
        /// </summary>
        public ObservableCollection<BirdsModel> BirdsFive { get; } = new ObservableCollection<BirdsModel>();

        /// <summary>
        /// Fills the four rows in a fixed sequence: BirdsTwo, then BirdsThree, BirdsFour and
        /// BirdsFive, 75 entries in all. Because the collections are filled before the constructor
        /// returns, whoever binds to them afterwards sees the full lists at once.
        /// </summary>
        public InfoTechPageViewModel()
        {
            // Each ImagePath is a full https address, so the image is fetched over the network
            // rather than from resources embedded in the assembly.
            BirdsTwo.Add(new BirdsModel { Title = "Apple, Inc.", ImagePath = "https://assets.example/images/Apple.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Accenture", ImagePath = "https://assets.example/images/Accenture.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Adobe Inc.", ImagePath = "https://assets.example/images/Adobe.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Analog Devices, Inc.", ImagePath = "https://assets.example/images/AnalogDevices.png" });
            BirdsTwo.Add(new BirdsModel { Title = "ADP", ImagePath = "https://assets.example/images/ADP.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Autodesk, Inc.", ImagePath = "https://assets.example/images/Autodesk.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Akamai Technologies", ImagePath = "https://assets.example/images/Akamai.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Applied Materials", ImagePath = "https://assets.example/images/Applied.png" });
            BirdsTwo.Add(new BirdsModel { Title = "AMD", ImagePath = "https://assets.example/images/AMD.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Arista Networks", ImagePath = "https://assets.example/images/Arista.png" });
            BirdsTwo.Add(new BirdsModel { Title = "ANSYS, Inc.", ImagePath = "https://assets.example/images/Ansys.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Amphenol Corp.", ImagePath = "https://assets.example/images/Amphenol.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Broadcom Inc.", ImagePath = "https://assets.example/images/Broadcom.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Broadridge Financial", ImagePath = "https://assets.example/images/Broadridge.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Ceridian HCM", ImagePath = "https://assets.example/images/Ceridian.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Cadence Design", ImagePath = "https://assets.example/images/Cadence.png" });
            BirdsTwo.Add(new BirdsModel { Title = "CDW Corporation", ImagePath = "https://assets.example/images/CDW.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Salesforce", ImagePath = "https://assets.example/images/Salesforce.png" });
            BirdsTwo.Add(new BirdsModel { Title = "Cisco Systems", ImagePath = "https://assets.example/images/Cisco.png" });

            // Start of the second filled row. Only the change of Add target marks the new row, so
            // an entry pasted just above this line lands in BirdsTwo.
            BirdsThree.Add(new BirdsModel { Title = "Cognizant", ImagePath = "https://assets.example/images/Cognizant.png" });
            BirdsThree.Add(new BirdsModel { Title = "Citrix Systems", ImagePath = "https://assets.example/images/Citrix.png" });
            BirdsThree.Add(new BirdsModel { Title = "DXC Technology", ImagePath = "https://assets.example/images/DXC.png" });
            BirdsThree.Add(new BirdsModel { Title = "Enphase Energy", ImagePath = "https://assets.example/images/Enphase.png" });
            BirdsThree.Add(new BirdsModel { Title = "F5 Networks, Inc.", ImagePath = "https://assets.example/images/F5Network.png" });
            BirdsThree.Add(new BirdsModel { Title = "Fidelity National", ImagePath = "https://assets.example/images/FIS.png" });
            BirdsThree.Add(new BirdsModel { Title = "Fiserv, Inc.", ImagePath = "https://assets.example/images/Fiserv.png" });
            BirdsThree.Add(new BirdsModel { Title = "FLEETCOR", ImagePath = "https://assets.example/images/Fleetcor.png" });
            BirdsThree.Add(new BirdsModel { Title = "Fortinet, Inc.", ImagePath = "https://assets.example/images/Fortinet.png" });
            BirdsThree.Add(new BirdsModel { Title = "Corning, Inc.", ImagePath = "https://assets.example/images/Corning.png" });
            BirdsThree.Add(new BirdsModel { Title = "Global Payments", ImagePath = "https://assets.example/images/Global.png" });
            // The file name doesn't follow the title: "Hewlett Packard Ent." uses HP.png while the
            // next entry, "HP Inc.", uses HPCompany.png. A path therefore cannot be derived from a
            // title, and each must be kept as written.
            BirdsThree.Add(new BirdsModel { Title = "Hewlett Packard Ent.", ImagePath = "https://assets.example/images/HP.png" });
            BirdsThree.Add(new BirdsModel { Title = "HP Inc.", ImagePath = "https://assets.example/images/HPCompany.png" });
            BirdsThree.Add(new BirdsModel { Title = "IBM", ImagePath = "https://assets.example/images/IBM.png" });
            BirdsThree.Add(new BirdsModel { Title = "Intel Corporation", ImagePath = "https://assets.example/images/Intel.png" });
            BirdsThree.Add(new BirdsModel { Title = "Intuit Inc.", ImagePath = "https://assets.example/images/Intuit.png" });
            BirdsThree.Add(new BirdsModel { Title = "IPG Photonics", ImagePath = "https://assets.example/images/IPGPhotonics.png" });
            BirdsThree.Add(new BirdsModel { Title = "Gartner, Inc.", ImagePath = "https://assets.example/images/Gartner.png" });
            // The ampersand in this title is plain text in a C# string and needs no escaping,
            // unlike in XAML markup; its image is HJA.png.
            BirdsThree.Add(new BirdsModel { Title = "Jack Henry & Assoc.", ImagePath = "https://assets.example/images/HJA.png" });

            // Third filled row. Entries keep their Add order because ObservableCollection does not
            // sort, so "Microsoft Corp." follows "Monolithic Power" exactly as written.
            BirdsFour.Add(new BirdsModel { Title = "Juniper Networks", ImagePath = "https://assets.example/images/Juniper.png" });
            BirdsFour.Add(new BirdsModel { Title = "Keysight", ImagePath = "https://assets.example/images/Keysight.png" });
            BirdsFour.Add(new BirdsModel { Title = "KLA Corporation", ImagePath = "https://assets.example/images/KLA.png" });
            BirdsFour.Add(new BirdsModel { Title = "Lam Research Corp.", ImagePath = "https://assets.example/images/LamResearch.png" });
            BirdsFour.Add(new BirdsModel { Title = "Mastercard, Inc.", ImagePath = "https://assets.example/images/Mastercard.png" });
            BirdsFour.Add(new BirdsModel { Title = "Microchip", ImagePath = "https://assets.example/images/Microchip.png" });
            BirdsFour.Add(new BirdsModel { Title = "Monolithic Power", ImagePath = "https://assets.example/images/Monolithic.png" });
            BirdsFour.Add(new BirdsModel { Title = "Microsoft Corp.", ImagePath = "https://assets.example/images/Microsoft.png" });
            BirdsFour.Add(new BirdsModel { Title = "Motorola Solutions", ImagePath = "https://assets.example/images/Motorola.png" });
            BirdsFour.Add(new BirdsModel { Title = "Micron Technology", ImagePath = "https://assets.example/images/Micron.png" });
            BirdsFour.Add(new BirdsModel { Title = "NortonLifeLock, Inc.", ImagePath = "https://assets.example/images/Nortonlifelock.png" });
            BirdsFour.Add(new BirdsModel { Title = "ServiceNow, Inc.", ImagePath = "https://assets.example/images/Servicenow.png" });
            BirdsFour.Add(new BirdsModel { Title = "NetApp, Inc.", ImagePath = "https://assets.example/images/Netapp.png" });
            BirdsFour.Add(new BirdsModel { Title = "NVIDIA Corp.", ImagePath = "https://assets.example/images/Nvidia.png" });
            BirdsFour.Add(new BirdsModel { Title = "NXP Semiconductors", ImagePath = "https://assets.example/images/NXP.png" });
            BirdsFour.Add(new BirdsModel { Title = "Oracle Corporation", ImagePath = "https://assets.example/images/Oracle.png" });
            BirdsFour.Add(new BirdsModel { Title = "Paycom Software", ImagePath = "https://assets.example/images/Paycom.png" });
            BirdsFour.Add(new BirdsModel { Title = "Paychex, Inc.", ImagePath = "https://assets.example/images/Paychex.png" });
            BirdsFour.Add(new BirdsModel { Title = "PTC, Inc.", ImagePath = "https://assets.example/images/PTC.png" });

            // Fourth filled row. Each Add raises a CollectionChanged event, but no handler can be
            // attached yet, so those events reach nobody.
            BirdsFive.Add(new BirdsModel { Title = "PayPal Holdings, Inc.", ImagePath = "https://assets.example/images/Paypal.png" });
            BirdsFive.Add(new BirdsModel { Title = "QUALCOMM, Inc.", ImagePath = "https://assets.example/images/Qualcomm.png" });
            BirdsFive.Add(new BirdsModel { Title = "Qorvo, Inc.", ImagePath = "https://assets.example/images/Qorvo.png" });
            BirdsFive.Add(new BirdsModel { Title = "Synopsys, Inc.", ImagePath = "https://assets.example/images/Synopsys.png" });
            BirdsFive.Add(new BirdsModel { Title = "Seagate Technology", ImagePath = "https://assets.example/images/Seagate.png" });
            BirdsFive.Add(new BirdsModel { Title = "Skyworks Solutions", ImagePath = "https://assets.example/images/Skyworks.png" });
            BirdsFive.Add(new BirdsModel { Title = "Teledyne", ImagePath = "https://assets.example/images/Teledyne.png" });
            BirdsFive.Add(new BirdsModel { Title = "TE Connectivity, Ltd.", ImagePath = "https://assets.example/images/TE.png" });
            BirdsFive.Add(new BirdsModel { Title = "Teradyne, Inc.", ImagePath = "https://assets.example/images/Teradyne.png" });
            BirdsFive.Add(new BirdsModel { Title = "Trimble, Inc.", ImagePath = "https://assets.example/images/Trimble.png" });
            BirdsFive.Add(new BirdsModel { Title = "Texas Instruments", ImagePath = "https://assets.example/images/TexasInstruments.png" });
            BirdsFive.Add(new BirdsModel { Title = "Tyler Technologies", ImagePath = "https://assets.example/images/Tyler.png" });
            BirdsFive.Add(new BirdsModel { Title = "Visa, Inc.", ImagePath = "https://assets.example/images/Visa.png" });
            BirdsFive.Add(new BirdsModel { Title = "VeriSign, Inc.", ImagePath = "https://assets.example/images/Verisign.png" });
            BirdsFive.Add(new BirdsModel { Title = "Western Digital Corp.", ImagePath = "https://assets.example/images/WesternDigital.png" });
            BirdsFive.Add(new BirdsModel { Title = "Western Union", ImagePath = "https://assets.example/images/WesternUnion.png" });
            BirdsFive.Add(new BirdsModel { Title = "Xilinx, Inc.", ImagePath = "https://assets.example/images/Xilinx.png" });
            // Final entry. After this line the object holds every company it will add by itself,
            // and any later change comes from code outside this class.
            BirdsFive.Add(new BirdsModel { Title = "Zebra Technologies", ImagePath = "https://assets.example/images/Zebra.png" });
        }
    }
}
