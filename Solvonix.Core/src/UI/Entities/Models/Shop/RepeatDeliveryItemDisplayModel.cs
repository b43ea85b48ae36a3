/*
 * Binds one repeat-delivery entry to a view through three strings: the product image, the next
 * shipment date text and the accessibility text. Each setter goes through SetProperty, so
 * reassigning any of them notifies bound views.
 */
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Shop
{
    public class RepeatDeliveryItemDisplayModel : ObservableObject
    {
        private string _productImageUrl;
        private string _nextShipmentDateText;
        private string _accessibilityText;


        /// <summary>
        /// The text is stored already formatted; no date handling happens here.
        /// </summary>
        public string NextShipmentDateText
        {
            get => _nextShipmentDateText;
            set => SetProperty(ref _nextShipmentDateText, value);
        }

        public string ProductImageUrl
        {
            get => _productImageUrl;
            set => SetProperty(ref _productImageUrl, value);
        }

        public string AccessibilityText
        {
            get => _accessibilityText;
            set => SetProperty(ref _accessibilityText, value);
        }
    }
}
