/*
 * Describes one product thumbnail in a shipment slider: image path, quantity badge, repeat
 * delivery and prescription flags, and a screen reader label. The label is built once in the
 * constructor from the arguments. Changing the properties later does not rebuild it.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using static Solvonix.Core.UI.Resources.Strings.AppResources;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
    public class ImageSliderDisplayModel : ObservableObject
    {
        private string _accessibilityLabel;
        private bool _isRepeatDelivery;
        private bool _isRxPharma;
        private bool _isRxDiet;
        private string _imagePath;
        private int _badgeCount;
        public ImageSliderDisplayModel(int itemPosition, string productName, string imagePath, bool isRepeat, bool isRx, bool isRxDiet, bool isRxPharma, int qty)
        {
            ImagePath = imagePath;
            IsRepeatDelivery = isRepeat;
            BadgeCount = qty;
            IsRxPharma = isRxPharma;
            IsRxDiet = isRxDiet;
            // The label joins these parts: product word and position, name, repeat delivery text
            // only when isRepeat is set, prescription text only when isRx is set, then quantity
            // word and count. Example: position 2, name "Acme Food", no repeat, no Rx and qty 3
            // give "<Product> 2. Acme Food.   <Quantity> 3", with three spaces where the empty
            // optional parts sit. The isRx flag only affects this label and is not stored.
            AccessibilityLabel = $"{ProductText} {itemPosition}. " +
                productName + ". " +
                (isRepeat ? RepeatDeliveryText + "." : "") +
                " " +
                (isRx ? MedicalPrescriptionText ?? "" : "") +
                " " +
                $"{QuantityText} {qty}";
        }

        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => SetProperty(ref _accessibilityLabel, value);
        }

        public bool IsRepeatDelivery
        {
            get => _isRepeatDelivery;
            set => SetProperty(ref _isRepeatDelivery, value);
        }

        public bool IsRxPharma
        {
            get => _isRxPharma;
            set => SetProperty(ref _isRxPharma, value);
        }

        public bool IsRxDiet
        {
            get => _isRxDiet;
            set => SetProperty(ref _isRxDiet, value);
        }

        public string ImagePath
        {
            get => _imagePath;
            set => SetProperty(ref _imagePath, value);
        }

        public int BadgeCount
        {
            get => _badgeCount;
            set => SetProperty(ref _badgeCount, value);
        }
    }
}
