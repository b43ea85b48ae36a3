/*
 * One selectable same-day delivery window with ids, description, default and selected flags, and
 * display and accessibility texts.
 */
namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class DeliveryWindow
    {
        public string Id { get; set; }
        public string FieldId { get; set; }
        public string FieldDescription { get; set; }
        public bool IsDefault { get; set; }
        public bool IsSelected { get; set; }
        public string AccessibilityText { get; set; }
        public string FieldNameText { get; set; }
    }
}
