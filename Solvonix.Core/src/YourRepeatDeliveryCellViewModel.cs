/*
 * Formats one repeat delivery for display. It builds a title and a ships label from localized
 * strings in title case, writes the next ship date as text and takes the product image URL. The
 * source object is kept in RepeatDelivery.
 */
using Solvonix.DataObjects;
using Solvonix.Core.Resources.Localization;



namespace Solvonix.Core
{
    public class YourRepeatDeliveryCellViewModel : BaseCellViewModel
    {
        
        private string _imagePath;
        private string _titleText;
        private string _shipsText;
        private string _dateText;

        public readonly RepeatDeliveryIcon RepeatDelivery;

        public string ImagePath
        {
            get => _imagePath;
            set => SetProperty(ref _imagePath, value);
        }

        public string TitleText
        {
            get => _titleText;
            set => SetProperty(ref _titleText, value);
        }

        public string ShipsText
        {
            get => _shipsText;
            set => SetProperty(ref _shipsText, value);
        }

        public string DateText
        {
            get => _dateText;
            set => SetProperty(ref _dateText, value);
        }

        public YourRepeatDeliveryCellViewModel(RepeatDeliveryIcon rDelivery)
        {
            TitleText = strings.Your_repeat_delivery.ToTitleCase();
            // The colon is joined before title-casing, so the whole label passes through one
            // ToTitleCase call.
            ShipsText = string.Concat(strings.Your_next_shipment, ":").ToTitleCase();
            // Uses the full month name, the day without a leading zero and a four-digit year, in
            // the current culture.
            DateText = rDelivery.NextShipDate.ToString("MMMM d, yyyy");
            ImagePath = rDelivery.ProductImageUrl;
            RepeatDelivery = rDelivery;
        }
    }
}
