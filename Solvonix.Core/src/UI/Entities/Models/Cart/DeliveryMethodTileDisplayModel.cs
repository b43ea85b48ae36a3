using System;
using System.Linq;
using Solvonix.Core.Entities.Enums.Shop;
using Solvonix.Core.Entities.Models.Shop.Product;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using static Solvonix.Core.UI.Resources.Strings.AppResources;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
	/// <summary>
	/// Holds the information of the delivery methods displayed in the CartItemSection on Cart view
	/// </summary>
	public class DeliveryMethodTileDisplayModel : ObservableObject
	{
		private ProductDeliveryMethod _deliveryMethod;
		private bool _isStoreAvailable;

		/// <summary>
		/// Availability and delivery text are worked out once, here. Later changes to
		/// DeliveryMethod do not recompute them.
		/// </summary>
		public DeliveryMethodTileDisplayModel(ProductDeliveryMethod productDeliveryMethod)
		{
			DeliveryMethod = productDeliveryMethod;
			UpdateStoreAvailable();
			UpdateDeliveryTimeText();
		}

		public ProductDeliveryMethod DeliveryMethod
		{
			get => _deliveryMethod;
			set => SetProperty(ref _deliveryMethod, value);
		}

		public bool IsStoreAvailable
		{
			get => _isStoreAvailable;
			set => SetProperty(ref _isStoreAvailable, value);
		}

		/// <summary>
		/// Mark the delivery method as selected
		/// </summary>
		/// <param name="selected"></param>
		public void SetSelected(bool selected)
		{
			// This changes the wrapped object in place, so SetProperty would see the same
			// reference and raise no event.
			DeliveryMethod.IsSelected = selected;
			// Fire property changed event even if the value is the same, since the colors rely on this one
			OnPropertyChanged(nameof(DeliveryMethod));
		}

		// Update store available bool based on delivery method availability
		private void UpdateStoreAvailable()
		{
			// Only an available in-store pickup method counts as store-available. Any other
			// available method gives false, and an unavailable one gives false through the default
			// branch.
			switch (DeliveryMethod.IsAvailable)
			{
				case true when DeliveryMethod.Id == DeliveryMethodType.PRODUCT_BOPUS_PURCHASING_OPTION_ID:
					IsStoreAvailable = true;
					break;
				case true:
					IsStoreAvailable = false;
					break;
				default:
					IsStoreAvailable = DeliveryMethod.IsAvailable;
					break;
			}
		}

		// Manually replace delivery time window text if is SameDayDelivery delivery method, until API mobile fixes this
		private void UpdateDeliveryTimeText()
		{
			// Applies only to same-day delivery with a known date. Every other method keeps the
			// texts it came with.
			if (DeliveryMethod.Id != DeliveryMethodType.PRODUCT_SAME_DAY_PURCHASING_OPTION_ID || !DeliveryMethod.DeliveryDate.HasValue) return;
			var formattedDate = DeliveryMethod.DeliveryDate.Value.ToLocalTime();
			string formattedDateDayString;
			// Compares local dates. Today gives TodayText, tomorrow gives TomorrowText, and any
			// later day is shown as its month and day, e.g. "March 5".
			if (formattedDate.Date == DateTime.Today.Date) formattedDateDayString = TodayText;
			else if (formattedDate.Date == DateTime.Today.AddDays(1).Date) formattedDateDayString = TomorrowText;
			else formattedDateDayString = formattedDate.ToString("MMMM d");
			var updatedDeliveryDayText = $"{GetItText} {formattedDateDayString}";
			// Must run before TileExpectedDeliveryWindow is overwritten, because the old window
			// text is the search string for the replace.
			DeliveryMethod.AccessibilityText = DeliveryMethod.AccessibilityText.Replace(DeliveryMethod.TileExpectedDeliveryWindow, updatedDeliveryDayText);
			DeliveryMethod.TileExpectedDeliveryWindow = updatedDeliveryDayText;
			// Keeps everything before the first "-" and appends the new day text. A value with no
			// "-" is kept whole, followed by "- ".
			DeliveryMethod.Detail.DeliveryWindowText = DeliveryMethod?.Detail?.DeliveryWindowText?.Split("-")?.FirstOrDefault() + "- " + updatedDeliveryDayText;
		}
	}
}
