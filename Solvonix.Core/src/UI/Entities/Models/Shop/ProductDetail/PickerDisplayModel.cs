/*
 * Backs one product option drop-down. It holds the option's field choices and the current pick,
 * and opens an action sheet of choice names when ShowOptionsCommand runs. On a real pick it
 * updates the selected option, its shown name and the screen-reader text, then awaits the caller's
 * callback. Bound properties raise change notifications through the toolkit's ObservableObject.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using FieldOption = Solvonix.DataObjects.FieldOption;
using ProductOption = Solvonix.DataObjects.ProductOption;

namespace Solvonix.Core.UI.Entities.Models.Shop.ProductDetail
{
    using ObjectExtensions = Solvonix.Core.Entities.Extensions.ObjectExtensions;
    public class PickerDisplayModel : ObservableObject
    {
        readonly IDialogHelper _dialogHelper;

        string _accessibilityText;
        string _selectedItem;
        string _title;

        /// <summary>
        /// Awaited after each accepted pick with the matched option, which may be null when no name
        /// matched the returned text.
        /// </summary>
        Func<FieldOption, Task> _optionSelected;
        public PickerDisplayModel(IDialogHelper dialogHelper, ProductOption option, string fieldName, FieldOption selectedItem, Func<FieldOption, Task> optionSelected = null)
        {
            _dialogHelper = dialogHelper;
            _optionSelected = optionSelected;
            // Title is the upper-cased field name, so "Size" becomes "SIZE"; a null fieldName
            // throws here before any other property is set.
            Title = fieldName.ToUpper();
            ProductOption = option;
            SelectedFieldOption = selectedItem;
            SelectedItem = selectedItem?.Name;
            ShowOptionsCommand = new AsyncCommand(DoShowOptionsAsync);
            // Built once from the raw fieldName and the initial pick; a null selectedItem leaves
            // the selected-option part empty.
            AccessibilityText = fieldName +
                                           " ," +
                                           AppResources.DropDownText + ". " +
                                           AppResources.SelectedOptionText + ": " +
                                           SelectedItem + ", " +
                                           AppResources.DoubleTapToActivate + " ";
        }
        public ICommand ShowOptionsCommand { get; }

        public string Title { get => _title; set => SetProperty(ref _title, value); }

        public string SelectedItem { get => _selectedItem; set => SetProperty(ref _selectedItem, value); }
        public string AccessibilityText { get => _accessibilityText; set => SetProperty(ref _accessibilityText, value); }


        public ProductOption ProductOption { get; private set; }
        public FieldOption SelectedFieldOption { get; private set; }

        private async Task DoShowOptionsAsync()
        {
            // Any exception thrown while showing the sheet, matching the name or running the
            // callback is discarded, so the command never faults.
            try
            {
                // With no ProductOption or an empty FieldOptions list the command returns without
                // showing a sheet.
                if (!ObjectExtensions.IsNull(ProductOption) && ProductOption.FieldOptions.Any())

                {
                    var options = ProductOption.FieldOptions.Select(arg => arg.Name).ToArray();
                    var selection = await _dialogHelper.DisplayActionSheet(null, options);
                    // A null result or the localized cancel label means the sheet was dismissed,
                    // so the previous selection is kept.
                    if (selection != null && selection != AppResources.CancelText)
                    {
                        // Names are compared ignoring case under the current culture, and the
                        // first matching option wins.
                        SelectedFieldOption = ProductOption.FieldOptions.FirstOrDefault(s => s.Name.Equals(selection, StringComparison.CurrentCultureIgnoreCase));
                        SelectedItem = SelectedFieldOption?.Name;
                        // Rebuilt from the upper-cased Title rather than the raw field name, and
                        // without the trailing space the constructor adds.
                        AccessibilityText = Title +
                        " ," +
                        AppResources.DropDownText + ". " +
                        AppResources.SelectedOptionText + ": " +
                        SelectedItem + ", " +
                        AppResources.DoubleTapToActivate;

                        await _optionSelected(SelectedFieldOption);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
