/*
 * Picks the template for each order detail list item by its runtime type, so one list can mix
 * title, product info and subtotal rows. Each case returns whatever its template property holds,
 * which is null if that property was never set.
 */
using System;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Account.TemplateSelectors
{
    public class OrderDetailItemDataTemplateSelector : DataTemplateSelector
    {
        #region -------------- Properties --------------

        public DataTemplate TitleTemplate { get; set; }

        public DataTemplate ProductInfoTemplate { get; set; }

        public DataTemplate SubTotalTemplate { get; set; }

        #endregion


        #region Overrides of DataTemplateSelector

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Type patterns also match subclasses of each display model. Any other item type
            // throws, with the item's text in the message.
            return item switch
            {
                OrderDetailTitleDisplayModel _ => TitleTemplate,
                OrderDetailProductInfoDisplayModel _ => ProductInfoTemplate,
                OrderDetailSubtotalDisplayModel _ => SubTotalTemplate,
                _ => throw new Exception("***** NOT FOUND ..." + item.ToString())
            };
        }

        #endregion
    }
}
