using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// The head of a store's detail: logo, number, address, "make this my store" or the my-store mark,
    /// "change store", and the small map with one pin at the store (the user's store has its own pin
    /// image) and its directions button.
    /// </summary>
    public class StoreLocationCellViewModel : BaseCellViewModel
    {
        string _pinImage;
        bool _isMyStore;

        public StoreLocationCellViewModel(Store store, bool changeStoreVisible = false, IMvxCommand setStoreCommand = null, IMvxCommand changeStoreCommand = null, IMvxCommand getDirectionsCommand = null)
        {
            Coordinates = store?.Coordinates ?? new Coordinates();
            PinTitle = store?.Title;
            IsMyStore = store?.IsMyStore == true;
            Logo = (store?.StoreType == StoreType.Unleashed ? ImageStrings.logo_unleashed_detailpage : ImageStrings.logo_store_locator).ToLower();
            StoreNumber = $"Store: {store?.Id}";
            Address = store?.Address?.GetFullStreet();
            CityStateZip = store?.Address?.GetCityStateZip();
            StoreDetailsAccessibilityText = $"{PinTitle}, {StoreNumber}, {Address}, {CityStateZip}";
            ChangeStoreVisible = changeStoreVisible;
            SetStoreCommand = setStoreCommand;
            ChangeStoreCommand = changeStoreCommand;
            GetDirectionsCommand = getDirectionsCommand;
        }

        public Coordinates Coordinates { get; }

        public string PinTitle { get; }

        public string Logo { get; }

        public string StoreNumber { get; }

        public string Address { get; }

        public string CityStateZip { get; }

        public string StoreDetailsAccessibilityText { get; }

        public bool ChangeStoreVisible { get; }

        public IMvxCommand SetStoreCommand { get; }

        public IMvxCommand ChangeStoreCommand { get; }

        public IMvxCommand GetDirectionsCommand { get; }

        /// <summary>
        /// Setting it also sets the pin image, which the map cell redraws on change.
        /// </summary>
        public bool IsMyStore
        {
            get => _isMyStore;
            set
            {
                SetProperty(ref _isMyStore, value);
                PinImage = value ? "MyStoreMapPin" : "StoreMapPin";
            }
        }

        public string PinImage
        {
            get => _pinImage;
            set => SetProperty(ref _pinImage, value);
        }
    }
}
