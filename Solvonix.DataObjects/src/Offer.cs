/*
 * Describes a promotional offer: its image and alt text, position and display type, the product,
 * category, web or search target it points to, its ordinal, and two action enums that both start
 * at NONE.
 */
namespace Solvonix.DataObjects
{
	public class Offer
	{
		public string ImageUrl { get; set; }
		public string ImageAltText { get; set; }
		public OfferPosition Position { get; set; }
		public string ProductId { get; set; }
		public string ProductSKU { get; set; }
		public string CategoryId { get; set; }
		public OfferAction ActionType { get; set; } = OfferAction.NONE;
		public int Ordinal { get; set; }
		public string Filter { get; set; }
		public OfferDisplay DisplayType { get; set; }
		public string WebUrl { get; set; }
		public string ShopImageUrl { get; set; }
		public string SearchString { get; set; }
		public string SearchFilter { get; set; }
		public OfferAppAction AppAction { get; set; } = OfferAppAction.NONE;
	}
}
