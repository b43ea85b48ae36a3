using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;

namespace Solvonix.Core
{
    /// <summary>
    /// Pickers shown as dialogs: a quantity, one item of a list, a shipping date.
    /// </summary>
    public static class DialogUtility
    {
        /// <summary>
        /// Offers the quantities min to max (both included); the chosen one goes to onSelected,
        /// cancelling changes nothing.
        /// </summary>
        public static void ShowQtyPickerDialog(Func<int, Task> onSelected, int min = 1, int max = 51)
        {
            var config = new ActionSheetConfig { Title = "Quantity" };
            for (var qty = min; qty <= max; qty++)
            {
                var value = qty;
                config.Add(value.ToString(), () => onSelected(value));
            }
            config.SetCancel();
            UserDialogs.Instance.ActionSheet(config);
        }

        public static void ShowItemsSelector<T>(Action<T> onSelected, IEnumerable<T> items, Func<T, string> itemText)
        {
            var config = new ActionSheetConfig();
            foreach (var item in items)
            {
                var value = item;
                config.Add(itemText(value), () => onSelected(value));
            }
            config.SetCancel();
            UserDialogs.Instance.ActionSheet(config);
        }

        public static Task<DatePromptResult> ShowShippingDatePicker()
        {
            return UserDialogs.Instance.DatePromptAsync(new DatePromptConfig
            {
                Title = "Next Ship Date",
                SelectedDate = DateTime.Today
            });
        }
    }
}
