/*
 * Turns a checkout shipment into a slider: a title that counts the items and says how they arrive,
 * a screen reader label, and one ImageSliderDisplayModel per distinct SKU. SetupItems does all of
 * this work, and the slider shows nothing until it is called. It replaces the items only when the
 * shipment has products. IsVisible then reflects whether any items remain.
 */
using System.Linq;
using Xamarin.CommunityToolkit.ObjectModel;
using static Solvonix.Core.UI.Resources.Strings.AppResources;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
    public class ItemsSliderDisplayModel : ObservableObject
    {
        string _title;
        string _accessibilityLabel;
        ObservableRangeCollection<ImageSliderDisplayModel> _listItems;
        /// <summary>
        /// Holds the shipment last passed to SetupItems, and it is only read within that call.
        /// </summary>
        Solvonix.Core.Entities.Models.Shop.Checkout.Shipment _shipment;
        bool _isVisible;

        public ItemsSliderDisplayModel()
        {
            ListItems = new ObservableRangeCollection<ImageSliderDisplayModel>();
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => SetProperty(ref _accessibilityLabel, value);
        }

        public ObservableRangeCollection<ImageSliderDisplayModel> ListItems
        {
            get => _listItems;
            set => SetProperty(ref _listItems, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public void SetupItems(Solvonix.Core.Entities.Models.Shop.Checkout.Shipment shipment, bool storePickup, bool isPetVetItem)
        {
            _shipment = shipment;
            var actionText = string.Empty;

            // Store pickup takes priority over same-day delivery, and anything else counts as
            // shipped.
            if (storePickup)
            {
                actionText = ForStorePickupText;
            }
            else if (shipment.IsSameDayDelivery)
            {
                actionText = WillBeDeliveredText;
            }
            else
            {
                actionText = WillBeShippedText;
            }
            // Pet vet items get an empty title. Their label is then either empty or only the
            // shipment title.
            if (isPetVetItem)
            {
                actionText = string.Empty;
                Title = string.Empty;
            }
            else
            {
                // The total sums quantities over all lines, not distinct products. For example, 3
                // gives "3 total items <action>:" and 1 gives "1 item <action>:". A total of 0
                // also takes the singular form, since only counts above 1 get "total" and "s".
                var total = _shipment.Products.Sum(p => p.Quantity);
                Title = $"{total} {(total > 1 ? "total " : "")}item{ (total > 1 ? "s" : "") } {actionText}:";
            }

            // The shipment title prefixes the label only for non-pickup shipments that have a
            // title. Pickup shipments use the title alone.
            if (!storePickup && !string.IsNullOrEmpty(shipment.Title))
                AccessibilityLabel = $"{shipment.Title}. " + Title;
            else
                AccessibilityLabel = Title;

            var iteration = 1;
			// Lines are grouped by Sku. Display fields come from each group's first line, and
			// Quantity is the group's sum, so two lines of one SKU with quantities 1 and 2 give
			// one tile with badge 3. Groups keep the order in which each SKU first appears, and
			// tile positions follow that order.
			var productsImages = shipment.Products.GroupBy(l => l.Sku, (sku, x) => new
			{
				Sku = x.First().Sku,
				BrandName = x.First().BrandName,
				Name = x.First().Name,
				ImageUrl = x.First().ImageUrl,
				HasRepeatDeliverySelected = x.First().HasRepeatDeliverySelected,
				HasRxOptions = x.First().HasRxOptions,
				IsRxMedicine = x.First().IsRxMedicine,
				IsRxDiet = x.First().IsRxDiet,
				Quantity = x.Sum(c => c.Quantity)
			});

            // When the shipment has no products, the earlier items are kept, so IsVisible then
            // reflects the previous list.
            if (productsImages.Any()) ListItems.Clear();
			foreach (var productsImage in productsImages)
			{
				// HasRxOptions drives only the label's prescription text. IsRxDiet and
				// IsRxMedicine set the stored IsRxDiet and IsRxPharma flags.
				var productImage = new ImageSliderDisplayModel(iteration++, $"{productsImage.BrandName} {productsImage.Name}", productsImage.ImageUrl, productsImage.HasRepeatDeliverySelected, productsImage.HasRxOptions, productsImage.IsRxDiet, productsImage.IsRxMedicine, productsImage.Quantity);
				ListItems.Add(productImage);
			}


            IsVisible = ListItems.Count > 0;
        }
    }
}
