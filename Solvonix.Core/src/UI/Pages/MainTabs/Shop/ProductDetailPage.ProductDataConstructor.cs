using System;
using System.Linq;
using Xamarin.Forms;
using Solvonix.Core.UI.Entities;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Pages.MainTabs.Cart;
using Solvonix.Core.UI.Pages.MainTabs.Shop.Cells;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
	public partial class ProductDetailPage : BaseAppPage<ProductDetailPageViewModel>
	{
		private readonly DataTemplate productEntryTemplate = new DataTemplate(() => new ProductEntryContentView());

		private readonly DataTemplate pickerTemplate = new DataTemplate(() => new PickerContentView());

		public ProductDetailPage(ProductData product, ProductSource productSource, int productIndex, ProductItem productItem = null)
		{
			InitializeComponent();
			LoadProductItems();
			VisualDiagnostic(GetType().Name, true);
			Analytics.TrackPageView(this, Analytics.DetailNativeName, "Product");
			ToggleButtonState(Text.ProductDetailAddToCart);
			// Data is set after the add-to-cart button state is initialised, and before the
			// wishlist icon reads it.
			SetData(product, productSource, productIndex, productItem);
			UpdateWishlistIcon();
		}

		private async void OutOfStockLabel_BindingContextChanged(object sender, EventArgs e)
		{
			if (BindingContext != null)
			{
				// The cast assumes the page's binding context is always a
				// ProductDetailPageViewModel; any other type throws here.
				ProductDetailPageViewModel vm = (ProductDetailPageViewModel)BindingContext;
				ValidateProductItems(vm);
				UpdatePrice(vm);
				await UpdateAddToCartButton(vm);
				SetProductImageHeight(ProductCarousel, vm);
				SetProductToolbarImageIcon(vm);
			}
		}

		void QuantityEntry_Unfocused(object sender, FocusEventArgs e)
		{
			// The handler detaches itself, so it runs only on the first unfocus of the quantity
			// entry.
			QuantityEntry.Unfocused -= QuantityEntry_Unfocused;
		}

		// Method to retrieve form factor from description
		public string GetFormFactorFromDescription(string description)
		{
			// Split the description by "~"
			string[] parts = description.Split('~');

			// Double-check if there are at least 4 parts
			if (parts.Length >= 4)
			{
				// Retrieve the 4th part of the description
				string formFactor = parts[3].Trim();

				// Perform the match
				switch (formFactor)
				{
					// The fourth '~'-separated field is matched after trimming, so padded codes
					// such as " 0008 " still map; any other code yields "Invalid".
					case "0007":
						return "Chunks";
					case "0008":
						return "Patties";
					case "0009":
						return "Chewy";
					case "0010":
						return "Sticks";
					default:
						return "Invalid"; // Default or error value
				}
			}

			// In case of error, return Invalid.
			return "Invalid";
		}

		// Extract the product code from ProductIdentifierID
		private string GetProductCodeFromProductIdentifierID(string productIdentifierID)
		{
			// Split ProductIdentifierID by '.' and return the last part
			var components = productIdentifierID.Split('.');
			// string.Split always returns at least one element, so the empty fallback is never
			// reached; an ID with no '.' returns the whole ID unchanged.
			return components.Length > 0 ? components[^1] : string.Empty;
		}

		// Method to retrieve attributes from description
		public string GetAttributesFromDescription(string description)
		{
			// Split the description by "~"
			string[] parts = description.Split('~');

			// Double-check if there are at least 5 parts
			if (parts.Length >= 5)
			{
				// Retrieve the 5th and 6th parts of the description
				string attribute1 = parts[4]?.Trim() ?? string.Empty;
				// A description with exactly five parts has no sixth field, so the second line
				// falls back to empty rather than indexing past the array.
				string attribute2 = parts.Length > 5 ? parts[5]?.Trim() ?? string.Empty : string.Empty;

				// The newline is always emitted, so the result is two lines even when one or both
				// attributes are blank; whitespace-only attributes become empty.
				return $"{(!string.IsNullOrWhiteSpace(attribute1) ? attribute1 : string.Empty)}" + "\n" +
					$"{(!string.IsNullOrWhiteSpace(attribute2) ? attribute2 : string.Empty)}";
			}

			// In case of error, return Invalid.
			return "Invalid";
		}
	}
}
