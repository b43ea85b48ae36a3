/*
 * Wraps one shipping method as a selectable option. Its title combines price and description, and
 * its command reports the method to a handler the caller supplied. SetSelected keeps the row's
 * IsSelected and the method's own Selected flag in step.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shop.Checkout;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
    public class ShippingMethodSelectionDisplayModel : ObservableObject
    {
        private bool _isSelected;
        private string _accessibilityLabel;
        private ShippingMethod _method;
        private string _title;

        private readonly Func<ShippingMethod, Task> _methodSelected;

        public ShippingMethodSelectionDisplayModel(ShippingMethod method, Func<ShippingMethod, Task> methodSelected)
        {
            // A zero price shows the upper-cased free text instead of an amount; any other price
            // is formatted by AsUSDollars. Either way, a space and the method text follow.
            Title = (method.Price == decimal.Zero
                        ? AppResources.FreeText.ToUpper()
                        : method.Price.AsUSDollars()) + " " + method.Text;

            Method = method;
            // The lambda reads _methodSelected and _method when the command runs, not now, so the
            // handler assigned on the next line is still seen.
            SelectedCommand = new AsyncCommand(() => _methodSelected?.Invoke(_method));
            _methodSelected = methodSelected;
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => SetProperty(ref _accessibilityLabel, value);
        }

        public ShippingMethod Method
        {
            get => _method;
            set => SetProperty(ref _method, value);
        }

        public ICommand SelectedCommand { get; }

        /// <summary>
        /// Setting IsSelected directly would leave Method.Selected unchanged; this method updates
        /// both.
        /// </summary>
        public void SetSelected(bool isSelected)
        {
            IsSelected = isSelected;
            Method.Selected = isSelected;
        }
    }
}
