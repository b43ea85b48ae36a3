using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Entities.Models.RepeatDelivery
{
    /// <summary>
    /// One add-on product of a repeat delivery as its row shows it. The row is read as one
    /// element: brand, name, price and quantity.
    /// </summary>
    public class AddOnDisplayModel
    {
        public string RepeatDeliveryOrderId { get; set; }
        public string OrderItemId { get; set; }
        public string ProductSku { get; set; }
        public string Brand { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public string Price { get; set; }
        public int Qty { get; set; }

        public string AddonAccessibilityText => $"{Brand} {Name}, {Price}, {AppResources.QTYText}: {Qty}";
    }
}
