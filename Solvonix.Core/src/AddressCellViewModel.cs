/*
 * Builds the display state for one row of an address book list from an Address data object, all
 * within the constructor. Each bindable property is set through SetProperty, so the view updates
 * on assignment. Through IViewModelDestination, the cell leads to AddressDetailViewModel and hands
 * over the address itself as the parameter. The accessibility text is put together once, at the
 * end of construction, from the values set before it.
 */
namespace Solvonix.Core
{
    public class AddressCellViewModel : BaseCellViewModel, IViewModelDestination
    {
        #region Private
        string _fullName;
        string _addressStreet;
        string _cityStateZip;
        bool _isPalsAddressTextVisible;
        string _palsAddressText;
        bool _isDefaultAddressVisible;
        bool _isChevronVisible;
        string _accessibilityText;
        #endregion

        #region Public
        public string FullName
        {
            get { return _fullName; }
            set { SetProperty(ref _fullName, value); }
        }

        public string AddressStreet
        {
            get { return _addressStreet; }
            set { SetProperty(ref _addressStreet, value); }
        }

        public string CityStateZip
        {
            get { return _cityStateZip; }
            set { SetProperty(ref _cityStateZip, value); }
        }

        public bool IsPalsAddressTextVisible
        {
            get { return _isPalsAddressTextVisible; }
            set { SetProperty(ref _isPalsAddressTextVisible, value); }
        }

        public string PalsAddressText
        {
            get { return _palsAddressText; }
            set { SetProperty(ref _palsAddressText, value); }
        }

        public bool IsDefaultAddressVisible
        {
            get { return _isDefaultAddressVisible; }
            set { SetProperty(ref _isDefaultAddressVisible, value); }
        }

        public bool IsChevronVisible
        {
            get { return _isChevronVisible; }
            set { SetProperty(ref _isChevronVisible, value); }
        }

        public string AccessibilityText
        {
            get { return _accessibilityText; }
            set { SetProperty(ref _accessibilityText, value); }
        }

        public bool ShouldNavigate => true;
        public System.Type ViewModelDestination => typeof(AddressDetailViewModel);
        public object ParameterValue { get; private set; }
        #endregion

        public AddressCellViewModel(Solvonix.DataObjects.Address address, AddressBookListViewModelMode selectionMode)
        {
            // The chevron shows only in Editing mode; every other mode hides it.
            IsChevronVisible = selectionMode == AddressBookListViewModelMode.Editing;

            // The null-conditional access turns a missing Name into a single space, because null
            // concatenates as an empty string. A missing first or last name leaves a leading or
            // trailing space.
            FullName = address.Name?.FirstName + " " + address.Name?.LastName;
            AddressStreet = address.GetFullStreet();
            CityStateZip = address.GetCityStateZip();

            // For a non-Pals address the flag keeps its default false and PalsAddressText stays
            // null.
            if (address.IsPalsAddress)
            {
                IsPalsAddressTextVisible = address.IsPalsAddress;
                PalsAddressText = Core.Resources.Localization.strings.Pals_Address;
            }

            IsDefaultAddressVisible = address.IsDefaultAddress;
            ParameterValue = address;
            // This must run last because it reads the properties set above, and it is not
            // recomputed if they change later. Hidden parts still add their separating spaces, so
            // a non-Pals, non-default address ends with two extra spaces.
            AccessibilityText = FullName + " " + AddressStreet + " " + CityStateZip + " " + (IsPalsAddressTextVisible ? PalsAddressText : string.Empty) + " " + (IsDefaultAddressVisible ? $"Default Address" : string.Empty);
        }
    }
}
