using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// The pickup-store row of a product detail: the store chosen in the store inventory locator (its availability of
    /// the product, title, address and phone) and the command that opens the locator; its layout is the droid template.
    /// </summary>
    public class ProductStoreLocatorCellViewModel : BaseCellViewModel
    {
        Store _store;

        public ProductStoreLocatorCellViewModel(IMvxCommand changeBopusStoreCommand)
        {
            ChangeBopusStoreCommand = changeBopusStoreCommand;
        }

        public IMvxCommand ChangeBopusStoreCommand { get; }

        public Store Store
        {
            get => _store;
            set
            {
                SetProperty(ref _store, value);
                RaisePropertyChanged(string.Empty);
            }
        }

        public string Availability => Store?.Availability;
        public string BopusStoreTitle => Store?.Title;
        public string BopusDisplayAddress => Store?.Address?.GetFullStreet();
        public string BopusCityStateZip => Store?.Address?.GetCityStateZip();
        public string BopusStorePhone => Store?.Address?.PhoneNumber?.Number;
    }
}
