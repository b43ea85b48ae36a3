/*
 * Declares a view with no drawing or logic of its own, whose state lives in four two-way bindable
 * properties: an infinite-scroll flag that defaults to true, a flag for whether the picker is
 * showing that defaults to false, a date held as a string, and a cell view model. Each property is
 * a plain wrapper over GetValue and SetValue. Because all four bind two-way, whatever displays the
 * picker can write the chosen date and its visibility back to the bound source.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
    public class ExpirationDatePickerControl : View
    {
        public static readonly BindableProperty InfiniteScrollProperty =
        BindableProperty.Create(
            propertyName: nameof(InfiniteScroll),
            returnType: typeof(bool),
            declaringType: typeof(ExpirationDatePickerControl),
            defaultValue: true,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsShowingExpirationPickerProperty =
        BindableProperty.Create(
            propertyName: nameof(IsShowingExpirationPicker),
            returnType: typeof(bool),
            declaringType: typeof(ExpirationDatePickerControl),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The date is text with a null default, so readers must handle null until a value has been
        /// bound or chosen.
        /// </summary>
        public static readonly BindableProperty DateProperty =
        BindableProperty.Create(
            propertyName: nameof(Date),
            returnType: typeof(string),
            declaringType: typeof(ExpirationDatePickerControl),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ExpirationCellViewModelProperty =
        BindableProperty.Create(
           propertyName: nameof(ExpirationPickerCellViewModel),
           returnType: typeof(ExpirationPickerCellViewModel),
           declaringType: typeof(ExpirationDatePickerControl),
           defaultValue: null,
           defaultBindingMode: BindingMode.TwoWay);

        public bool InfiniteScroll
        {
            get => (bool)GetValue(InfiniteScrollProperty);
            set => SetValue(InfiniteScrollProperty, value);
        }

        /// <summary>
        /// Two-way, so code that hides the picker by setting this to false also updates the bound
        /// source.
        /// </summary>
        public bool IsShowingExpirationPicker
        {
            get => (bool)GetValue(IsShowingExpirationPickerProperty);
            set => SetValue(IsShowingExpirationPickerProperty, value);
        }

        public string Date
        {
            get => (string)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }

        public ExpirationPickerCellViewModel ExpirationCellViewModel
        {
            get => (ExpirationPickerCellViewModel)GetValue(ExpirationCellViewModelProperty);
            set => SetValue(ExpirationCellViewModelProperty, value);
        }
    }
}
