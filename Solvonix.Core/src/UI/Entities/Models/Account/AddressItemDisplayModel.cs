/*
 * Carries the text and visibility flags for one address row in a bound list. Each bindable
 * property stores through SetProperty, which raises PropertyChanged only when the new value
 * differs, so a bound view refreshes once per real change. CellAutomationId and AddressId are
 * plain auto-properties that raise no notification, so a view bound to them will not see later
 * changes.
 */
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Account
{
    public class AddressItemDisplayModel : ObservableObject
    {
        private string _fullName;
        private string _addressStreet;
        private string _cityStateZip;
        private bool _isPalsAddressTextVisible;
        private bool _isDefaultAddressVisible;
        private bool _isRightArrowVisible;
        private string _accessibilityText;

        public string FullName
        {
            get => _fullName;
            set => SetProperty(ref _fullName, value);
        }

        public string AddressStreet
        {
            get => _addressStreet;
            set => SetProperty(ref _addressStreet, value);
        }

        public string CityStateZip
        {
            get => _cityStateZip;
            set => SetProperty(ref _cityStateZip, value);
        }

        public bool IsPalsAddressTextVisible
        {
            get => _isPalsAddressTextVisible;
            set => SetProperty(ref _isPalsAddressTextVisible, value);
        }

        public bool IsDefaultAddressVisible
        {
            get => _isDefaultAddressVisible;
            set => SetProperty(ref _isDefaultAddressVisible, value);
        }

        public bool IsRightArrowVisible
        {
            get => _isRightArrowVisible;
            set => SetProperty(ref _isRightArrowVisible, value);
        }

        /// <summary>
        /// Spoken description for the whole row. Nothing here builds it from the other fields, so
        /// whoever sets FullName or the address lines must set this as well to keep them
        /// consistent.
        /// </summary>
        public string AccessibilityText 
        {   get => _accessibilityText;
            set => SetProperty(ref _accessibilityText, value);
        }

        public string CellAutomationId { get; set; }

        public string AddressId { get; set; }
    }
}
