/*
 * Turns one Store record into the bindable fields of a single store list cell, and it does all the
 * work in the constructor. It copies and formats the address, distance, hours, location and logo.
 * It works out curbside, inventory-status and accessibility text from the constructor flags.
 * Afterwards only IsMyStore is recomputed, by UpdateCellOnMyStoreChange, which reads the store id
 * kept in ParameterValue. Tapping the cell runs ShowStoreDetailCommand, which forwards
 * StoreParameterId to the command injected by the caller.
 */
using System;
using System.Drawing;
using MvvmCross.Commands;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class StoreCellViewModel : BaseCellViewModel
    {
        /// <summary>
        /// Created on first read of ShowStoreDetailCommand and reused after that, so bindings
        /// always get the same command instance.
        /// </summary>
        private IMvxCommand _showStoreDetailCommand;
        /// <summary>
        /// The caller-supplied command that actually performs navigation. It is set once in the
        /// constructor and may be null, in which case a tap does nothing.
        /// </summary>
        private IMvxCommand ShowStoreDetailCommandRef { get; set; }
        public IMvxCommand ShowStoreDetailCommand
        {
            get => _showStoreDetailCommand ?? (_showStoreDetailCommand =
                new MvxCommand(DoShowStoreDetail));
        }
        private bool _isCurbsideDeliveryAvailable;
        private string _accessibilityIdentifier;
        public string AccessibilityIdentifier
        {
            get => _accessibilityIdentifier;
            set => SetProperty(ref _accessibilityIdentifier, value);
        }

        private string _accessibilityFormsText;
        public string AccessibilityFormsText
        {
            get => _accessibilityFormsText;
            set => SetProperty(ref _accessibilityFormsText, value);
        }

        private int _storeParameterId;
        public int StoreParameterId
        {
            get => _storeParameterId;
            set => SetProperty(ref _storeParameterId, value);
        }

        private string _addressLine1;
        public string AddressLine1
        {
            get => _addressLine1;
            set => SetProperty(ref _addressLine1, value);
        }

        private string _addressLine2;
        public string AddressLine2
        {
            get => _addressLine2;
            set => SetProperty(ref _addressLine2, value);
        }

        private string _storeTitle;
        public string StoreTitle
        {
            get => _storeTitle;
            set => SetProperty(ref _storeTitle, value);
        }

        private string _displayAddress;
        public string DisplayAddress
        {
            get => _displayAddress;
            set => SetProperty(ref _displayAddress, value);
        }

        private string _cityStateZip;
        public string CityStateZip
        {
            get => _cityStateZip;
            set => SetProperty(ref _cityStateZip, value);
        }

        private string _phoneNumber;
        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        private string _distanceInMiles;
        public string DistanceInMiles
        {
            get => _distanceInMiles;
            set => SetProperty(ref _distanceInMiles, value);
        }

        private string _storeName;
        public string StoreName
        {
            get => _storeName;
            set => SetProperty(ref _storeName, value);
        }

        private string _storeLogo;
        public string StoreLogo
        {
            get => _storeLogo;
            set => SetProperty(ref _storeLogo, value);
        }
        /// <summary>
        /// This and the next three properties are assigned only when the constructor gets
        /// isBopusSearch. Otherwise they keep their defaults: null, false, false and the default
        /// Color.
        /// </summary>
        private string _bopusInventoryStatus;
        public string BopusInventoryStatus
        {
            get => _bopusInventoryStatus;
            set => SetProperty(ref _bopusInventoryStatus, value);
        }

        private bool _isBopusSearch;
        public bool IsBopusSearch
        {
            get => _isBopusSearch;
            set => SetProperty(ref _isBopusSearch, value);
        }
        private bool _isBopusStoreSelectable;
        public bool IsBopusStoreSelectable
        {
            get => _isBopusStoreSelectable;
            set => SetProperty(ref _isBopusStoreSelectable, value);
        }
        private Color _bopusStatusLabelColor;
        public Color BopusStatusLabelColor
        {
            get => _bopusStatusLabelColor;
            set => SetProperty(ref _bopusStatusLabelColor, value);
        }

        private string _storeHrsDescription;
        public string StoreHrsDescription
        {
            get => _storeHrsDescription;
            set => SetProperty(ref _storeHrsDescription, value);
        }

        private bool _showStoreHours;
        public bool ShowStoreHours
        {
            get => _showStoreHours;
            set => SetProperty(ref _showStoreHours, value);
        }

        private double _latitude;
        public double Latitude
        {
            get => _latitude;
            set => SetProperty(ref _latitude, value);
        }

        private double _longitude;
        public double Longitude
        {
            get => _longitude;
            set => SetProperty(ref _longitude, value);
        }

        private bool _isMyStore;
        public bool IsMyStore
        {
            get => _isMyStore;
            set => SetProperty(ref _isMyStore, value);
        }

        private bool _isUnleashed;
        public bool IsUnleashed
        {
            get => _isUnleashed;
            set => SetProperty(ref _isUnleashed, value);
        }

        public bool IsCurbsideDeliveryAvailable
        {
            get => _isCurbsideDeliveryAvailable;
            set => SetProperty(ref _isCurbsideDeliveryAvailable, value);
        }

        /// <summary>
        /// Only set in the constructor. Its runtime type decides how UpdateCellOnMyStoreChange
        /// finds this cell's store id.
        /// </summary>
        public object ParameterValue { get; private set; }

        public StoreCellViewModel(Store store, IMvxCommand showStoreDetailCommand
            , bool isMyStore = false, bool isBopusSearch = false, bool showStoreHours = true, bool isZalrinixSearch = false, bool isVetspireSearch = false, string customAccessibilityIdentifier = null, object parameter = null)
        {
            StoreParameterId = store.Id;
            StoreTitle = store.Title;
            // When the store has no Address, the address, phone and city fields all stay null.
            DisplayAddress = store.Address?.GetFullStreet();
            PhoneNumber = store.Address?.PhoneNumber?.Number;
            CityStateZip = store.Address?.GetCityStateZip();


            // Any positive distance picks the plural string, so 1.0 also uses "miles". Zero or a
            // negative distance picks the singular string.
            string milesText = store.Distance > 0 ? Localization.strings.miles : Localization.strings.mile;
            // "F1" rounds to one decimal. For example, 2.36 becomes "2.4" followed by the unit
            // text.
            DistanceInMiles = $"{store.Distance.ToString("F1")} {milesText}";

            StoreHrsDescription = store.StoreHours?.GetStatusTextForStore(false);
            ShowStoreHours = showStoreHours;

            Latitude = store.Latitude;
            Longitude = store.Longitude;

            IsMyStore = isMyStore;
            ParameterValue = parameter;

            bool isUnleashed = store.StoreType == StoreType.Unleashed;
            IsUnleashed = isUnleashed;

            // The chosen image name is lower-cased before being stored.
            StoreLogo = (isUnleashed ? ImageStrings.logo_unleashed_detailpage : ImageStrings.logo_store_locator).ToLower();

            StoreName = StoreTitle;

            // Zalrinix and Vetspire searches always hide curbside, whatever the store's own setting.
            IsCurbsideDeliveryAvailable = !isZalrinixSearch && !isVetspireSearch ? store.CurbsideEnabled : false;

            // IsBopusSearch is only ever set to true here. When the flag is false, the property
            // stays at its default of false.
            if (isBopusSearch)
            {
                IsBopusSearch = isBopusSearch;
                BopusInventoryStatus = store.Availability;
                BopusStatusLabelColor = GetStatusLabelColor(store.Availability);
                IsBopusStoreSelectable = GetStoreSelectStatus(store.Availability);
            }
            this.ShowStoreDetailCommandRef = showStoreDetailCommand;
            // This text is built every time, but it is used only when a custom identifier is
            // supplied.
            var cellAccessibilityText = customAccessibilityIdentifier + ", " + StoreTitle + ", " + DisplayAddress + ", " + CityStateZip + ", " + DistanceInMiles;
            // With no custom identifier (null or empty), the identifier falls back to the store
            // number. For example, store 42 gives "Store Number 42".
            AccessibilityIdentifier = string.IsNullOrEmpty(customAccessibilityIdentifier) ? $"Store Number {store.Id}" : cellAccessibilityText;
            var curbsideText = IsCurbsideDeliveryAvailable ? "Curbside Pickup Eligible" : "";
            // Joins the identifier, the hours text and the curbside text. The curbside part is
            // empty when curbside is not available.
            AccessibilityFormsText = AccessibilityIdentifier + "," + StoreHrsDescription + curbsideText;
        }

        /// <summary>
        /// Compares the new "my store" with this cell's own store id, which comes from
        /// ParameterValue rather than StoreParameterId. If ParameterValue is neither recognised
        /// type, the id stays null and IsMyStore becomes false.
        /// </summary>
        public void UpdateCellOnMyStoreChange(Store myNewStore)
        {
            int? currentStoreId = null;
            if (ParameterValue is StoreDetailParameter storeDetailParameter)
            {
                currentStoreId = storeDetailParameter?.Store.Id;
            }
            else if (ParameterValue is StoreListing storeCategory)
            {
                currentStoreId = storeCategory.Id;
            }
            IsMyStore = currentStoreId == myNewStore.Id;
        }

        /// <summary>
        /// Matches the availability text without regard to case, so "Low Available" gives yellow.
        /// Null, empty or unrecognised text keeps the white default.
        /// </summary>
        private Color GetStatusLabelColor(string availability)
        {
            Color statusLabelColor = Colors.White;
            if (!string.IsNullOrEmpty(availability))
            {
                switch (availability.ToLower())
                {
                    case "available":
                        statusLabelColor = Colors.SolvonixNewSuccessGreen;
                        break;
                    case "not available":
                        statusLabelColor = Colors.SolvonixNewErrorRed;
                        break;
                    case "low available":
                        statusLabelColor = Colors.SolvonixNewYellow;
                        break;
                    case "temporarily unavailable":
                        statusLabelColor = Colors.SolvonixNewDarkGray;
                        break;
                    default:
                        break;
                }
            }

            return statusLabelColor;

        }
        /// <summary>
        /// Only an exact "available" match, in any letter case, makes the store selectable. "low
        /// available", null and empty all return false.
        /// </summary>
        private bool GetStoreSelectStatus(string availability)
        {
            bool storeStatus = false;
            if (!string.IsNullOrEmpty(availability))
            {
                if (availability.ToLower() == "available")
                {
                    storeStatus = true;
                }
                else
                {
                    storeStatus = false;
                }
            }
            return storeStatus;
        }

        /// <summary>
        /// Sends this cell's store id as the parameter. When no command was injected, the
        /// null-conditional call skips it.
        /// </summary>
        public void DoShowStoreDetail()
        {
            ShowStoreDetailCommandRef?.Execute(StoreParameterId);
        }
    }
}
