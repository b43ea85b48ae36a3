/*
 * Turns a Store into display strings for one order-detail cell: the constructor copies the store's
 * type title, formatted street, city/state/zip line and phone number into properties whose setters
 * go through SetProperty for binding.
 */
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class OrderDetailBopusStoreInfoViewModel : BaseCellViewModel
    {
        private string _storeTitle;
        private string _storePhone;
        private string _storeFullAddress;
        private string _storeCityStateZip;

        #region Public Properties
        public string StoreTitle
        {
            get { return _storeTitle; }
            set { this.SetProperty(ref _storeTitle, value); }
        }

        public string StorePhone
        {
            get { return _storePhone; }
            set { this.SetProperty(ref _storePhone, value); }
        }

        public string StoreFullAddress
        {
            get { return _storeFullAddress; }
            set { this.SetProperty(ref _storeFullAddress, value); }
        }

        public string StoreCityStateZip
        {
            get { return _storeCityStateZip; }
            set { this.SetProperty(ref _storeCityStateZip, value); }
        }

        #endregion

        public OrderDetailBopusStoreInfoViewModel(Store storeInfo)
        {
            StoreTitle = storeInfo.TypeTitle;
            // The null-conditional chain means a store with no Address leaves the street,
            // city/state/zip and phone all null, while a missing PhoneNumber leaves only the phone
            // null.
            StoreFullAddress = storeInfo.Address?.GetFullStreet();
            StoreCityStateZip = storeInfo.Address?.GetCityStateZip();
            StorePhone = storeInfo.Address?.PhoneNumber?.Number;
        }
    }
}
