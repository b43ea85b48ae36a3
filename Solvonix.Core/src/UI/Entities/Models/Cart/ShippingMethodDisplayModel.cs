/*
 * Bindable display model for one shipment row in the cart, where each property raises change
 * notifications through SetProperty. The owner passes a callback to the constructor, then calls
 * SetShipment, which stores the shipment, derives the title, same-day flag, delivery date text,
 * icon, cut-off texts and chevron state, and finally builds the accessibility text from those
 * values. The change command is allowed only while the chevron is visible, and it hands the
 * shipment from the last SetShipment call back to the owner's callback.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Models.Shop.Checkout;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
    public class ShippingMethodDisplayModel : ObservableObject
    {
        #region Private Members

        private bool _isVisible;
        private string _accessibilityText;
        private bool _isChevronVisible;
        private bool _isSameDayDelivery;
        private string _deliveryDateText;
        private string _cutOffWindowText1;
        private string _cutOffWindowText2;
        private string _accessibilityRole;
        private string _title;
        private string _deliveryImage;
        private bool _isDeliveryImageVisible;
        /// <summary>
        /// Holds the shipment from the most recent SetShipment call; this is the value the change
        /// command passes to the owner.
        /// </summary>
        private Shipment _shipment;
        private Func<Shipment, Task> _changeShipmentMethod;

        #endregion

        public ShippingMethodDisplayModel(Func<Shipment, Task> changeShipmentMethod)
        {
            _changeShipmentMethod = changeShipmentMethod;
            // IsChevronVisible gates execution, so rows without the edit chevron (same-day or
            // donation rows) cannot request a shipping method change.
            ChangeShipmentMethodCommand = new AsyncCommand(ChangeShipmentMethodAsync, () => IsChevronVisible);
        }


        #region Public Properties

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string AccessibilityText
        {
            get => _accessibilityText;
            set => SetProperty(ref _accessibilityText, value);
        }

        public bool IsSameDayDelivery
        {
            get => _isSameDayDelivery;
            set => SetProperty(ref _isSameDayDelivery, value);
        }

        public string DeliveryDateText
        {
            get => _deliveryDateText;
            set => SetProperty(ref _deliveryDateText, value);
        }

        public string CutOffWindowText1
        {
            get => _cutOffWindowText1;
            set => SetProperty(ref _cutOffWindowText1, value);
        }

        public string CutOffWindowText2
        {
            get => _cutOffWindowText2;
            set => SetProperty(ref _cutOffWindowText2, value);
        }

        public string AccessibilityRole
        {
            get => _accessibilityRole;
            set => SetProperty(ref _accessibilityRole, value);
        }

        public bool IsChevronVisible
        {
            get => _isChevronVisible;
            set => SetProperty(ref _isChevronVisible, value);
        }

        public string DeliveryImage
        {
            get => _deliveryImage;
            set => SetProperty(ref _deliveryImage, value);
        }

        public bool IsDeliveryImageVisible
        {
            get => _isDeliveryImageVisible;
            set => SetProperty(ref _isDeliveryImageVisible, value);
        }

        public ICommand ChangeShipmentMethodCommand { get; private set; }

        #endregion


        #region Public Methods

        /// <summary>
        /// Given a shipment, update delivery window info
        /// </summary>
        /// <param name="shipment"></param>
        public void SetShipment(Shipment shipment)
        {
            _shipment = shipment;
            SetDeliveryWindowInfo(shipment);
            // This must come after SetDeliveryWindowInfo because the accessibility text reads the
            // properties that call just set.
            SetAccessibility();
        }

        #endregion


        #region Private Methods

        // Update delivery window info.
        private void SetDeliveryWindowInfo(Shipment shipment)
        {
            Title = shipment.ShippingMethod?.Text ?? AppResources.SelectShippingText;
            // Same-day needs both the shipment flag and a same-day window on its method; a null
            // ShippingMethod gives false.
            IsSameDayDelivery = shipment.IsSameDayDelivery && shipment.ShippingMethod?.SameDayDeliveryWindow != null;
            SetDeliveryDateText(shipment.DeliveryDate);
            IsDeliveryImageVisible = shipment.ShippingMethod?.SameDayDeliveryWindow == null;
            // The truck image is used when there is no same-day window; otherwise the delivery
            // icon is used.
            DeliveryImage = IsDeliveryImageVisible ? "ShippingTruck" : "DeliveryIcon";
            SetCutOffWindowText(shipment);
            // The chevron and button role apply unless the row is same-day or its title equals the
            // donation text; such rows get an empty accessibility role.
            var showPencilImage = !IsSameDayDelivery && Title != AppResources.DonationText;
            AccessibilityRole = showPencilImage ? AppResources.ButtonActionAccessibilityText : string.Empty;
            IsChevronVisible = showPencilImage;
            IsDeliveryImageVisible = shipment.ShippingMethod?.SameDayDeliveryWindow == null;
        }

        private void SetDeliveryDateText(DateTime? deliveryDateUtc)
        {
            // A null date returns early, so DeliveryDateText keeps whatever value it already had.
            if (deliveryDateUtc == null) return;
            // The date is converted to local time before comparing, so a UTC timestamp late in the
            // day can fall on the next local date; today maps to TodayText, the next day to
            // TomorrowText, and any other date to the month name followed by the day number.
            var deliveryDate = deliveryDateUtc.Value.ToLocalTime().Date;
            var deliveryDateValue = deliveryDate.ToString("MMMM d");
            if (deliveryDate == DateTime.Today)
                deliveryDateValue = AppResources.TodayText;
            else if (deliveryDate == DateTime.Today.AddDays(1))
                deliveryDateValue = AppResources.TomorrowText;
            DeliveryDateText = AppResources.GuaranteedDeliveryText + " " + deliveryDateValue;
        }

        private void SetCutOffWindowText(Shipment shipment)
        {
            CutOffWindowText1 = shipment.ShippingMethod?.ExpectedDeliveryWindow;
            // Because a space is always prepended, this value is never null or empty and is at
            // least " " when the method or window is missing.
            CutOffWindowText2 = " " + shipment.ShippingMethod?.ExpectedDeliveryTimeWindow;
        }

        private void SetAccessibility()
        {
            // The result reads as the title followed by comma-separated parts, for example title,
            // delivery date text, then both cut-off texts.
            var accessibilityText = new System.Text.StringBuilder();
            accessibilityText.Append(Title);
            if (!string.IsNullOrEmpty(DeliveryDateText))
            {
                accessibilityText.Append(", " + DeliveryDateText);
            }
            // Cut-off texts are spoken only when the delivery image is visible, that is, when
            // there is no same-day window.
            if (IsDeliveryImageVisible && !string.IsNullOrEmpty(CutOffWindowText1))
            {
                accessibilityText.Append(", " + CutOffWindowText1);
            }
            // With its leading space, CutOffWindowText2 always passes the emptiness check, so it
            // is appended whenever the image is visible.
            if (IsDeliveryImageVisible && !string.IsNullOrEmpty(CutOffWindowText2))
            {
                accessibilityText.Append(", " + CutOffWindowText2);
            }
            AccessibilityText = accessibilityText.ToString();
        }

        /// <summary>
        /// Changes the shipment method, delegates handling to parent
        /// </summary>
        private Task ChangeShipmentMethodAsync()
        {
            // The owner's callback receives the stored shipment and returns the task that the
            // command awaits.
            return _changeShipmentMethod.Invoke(_shipment);
        }

        #endregion
    }
}
