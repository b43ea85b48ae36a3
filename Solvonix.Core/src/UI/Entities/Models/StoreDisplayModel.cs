using System.Windows.Input;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Constants;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// One store row of the store locator, filled once from a Store. In a pickup (BOPUS) search
    /// the row also shows the product's availability at the store; only "available" stores can be
    /// chosen.
    /// </summary>
    public class StoreDisplayModel
    {
        public StoreDisplayModel(Store store, ICommand showStoreDetailCommand, bool isMyStore = false, bool isBopusSearch = false)
        {
            Store = store;
            ShowStoreDetailCommand = showStoreDetailCommand;
            StoreName = store.Title;
            DisplayAddress = store.Address?.GetFullStreet();
            CityStateZip = store.Address?.GetCityStateZip();
            // Only a distance of exactly zero takes the singular word: 0 gives "0.0 mile", 2.36
            // gives "2.4 miles".
            DistanceInMiles = $"{store.Distance:F1} {(store.Distance > 0 ? "miles" : "mile")}";
            StoreHrsDescription = $"{store.StoreHoursTextPart1} {store.StoreHoursTextPart2}".Trim();
            Latitude = store.Latitude;
            Longitude = store.Longitude;
            IsMyStore = isMyStore;
            StoreLogo = store.StoreType == StoreType.Unleashed ? ImageConstants.LogoUnleashed : ImageConstants.StoreLocatorLogo;
            IsCurbsideDeliveryAvailable = store.CurbsideEnabled;

            if (isBopusSearch)
            {
                IsBopusSearch = true;
                BopusInventoryStatus = store.Availability;
                BopusStatusLabelColor = GetStatusLabelColor(store.Availability);
                IsBopusStoreSelectable = store.Availability?.ToLower() == "available";
            }

            AccessibilityFormsText = $"{StoreName}, {DisplayAddress}, {CityStateZip}, {DistanceInMiles}, {StoreHrsDescription}" +
                (IsCurbsideDeliveryAvailable ? ", Curbside Pickup Eligible" : string.Empty);
        }

        public Store Store { get; }
        public ICommand ShowStoreDetailCommand { get; }
        public string StoreName { get; }
        public string DisplayAddress { get; }
        public string CityStateZip { get; }
        public string DistanceInMiles { get; }
        public string StoreHrsDescription { get; }
        public bool ShowStoreHours => true;
        public double Latitude { get; }
        public double Longitude { get; }
        public bool IsMyStore { get; }
        public string StoreLogo { get; }
        /// <summary>The store logos are shown 14 high, as elsewhere in this version.</summary>
        public double LogoHeight => 14;
        public bool IsCurbsideDeliveryAvailable { get; }
        public bool IsBopusSearch { get; }
        public string BopusInventoryStatus { get; }
        public Color BopusStatusLabelColor { get; } = Color.White;
        public bool IsBopusStoreSelectable { get; }
        public string AccessibilityFormsText { get; }

        /// <summary>
        /// Matching ignores case; a missing or unknown status gives white.
        /// </summary>
        private static Color GetStatusLabelColor(string availability)
        {
            switch (availability?.ToLower())
            {
                case "available":
                    return Colors.SolvonixNewSuccessGreen;
                case "not available":
                    return Colors.SolvonixNewErrorRed;
                case "low available":
                    return Colors.SolvonixNewYellow;
                case "temporarily unavailable":
                    return Colors.SolvonixNewDarkGray;
                default:
                    return Color.White;
            }
        }
    }
}
