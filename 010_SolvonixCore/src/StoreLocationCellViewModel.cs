using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// The small map of a store's detail with one pin at the store; the user's store has its own pin
    /// image.
    /// </summary>
    public class StoreLocationCellViewModel : BaseCellViewModel
    {
        string _pinImage;

        public StoreLocationCellViewModel(Store store)
        {
            Coordinates = store?.Coordinates ?? new Coordinates();
            PinTitle = store?.Title;
            PinImage = store?.IsMyStore == true ? "MyStoreMapPin" : "StoreMapPin";
        }

        public Coordinates Coordinates { get; }

        public string PinTitle { get; }

        public string PinImage
        {
            get => _pinImage;
            set => SetProperty(ref _pinImage, value);
        }
    }
}
