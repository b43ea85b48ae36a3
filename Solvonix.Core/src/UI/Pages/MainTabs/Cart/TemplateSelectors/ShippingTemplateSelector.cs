/*
 * Picks the Xamarin.Forms data template for each cart shipping item by its runtime type, returning
 * one of three templates assigned through its properties.
 */
using System;
using Solvonix.Core.UI.Entities.Models.Cart;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart.TemplateSelectors
{
    public class ShippingTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ShippingOptionsTemplate { get; set; }
        public DataTemplate ShippingProductsTemplate { get; set; }
        public DataTemplate DeliveryWindowTemplate { get; set; }

        /// <summary>
        /// Type patterns are tried in order and also match subclasses. Any other item, including
        /// null, throws, so every item bound to this selector must be one of the three models.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
            item switch
            {
                ShippingMethodDisplayModel _ => ShippingOptionsTemplate,
                ItemsSliderDisplayModel _ => ShippingProductsTemplate,
                DeliveryWindowDisplayModel _ => DeliveryWindowTemplate,
                _ => throw new Exception("Template can only be applied to items of type ObservableObject")
            };
    }
}
