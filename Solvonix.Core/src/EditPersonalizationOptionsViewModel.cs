/*
 * Builds one editable cell for each customization option of an in-cart product and writes the
 * user's edits back to the cart. RefreshViewAsync reads the option definitions from
 * Parameter.Product and the saved values from Parameter.InCartProduct.CustomizationOptions. For
 * each option it creates a text entry cell, a phone entry cell or a picker cell. When a picker
 * value is chosen, OnOptionSelected updates that shared in-cart list and rebuilds the cells.
 * Saving runs the cell validation rules, rebuilds the in-cart list from the cells, checks required
 * options against their regexes, and then sends the list to the cart service and publishes
 * CartChangedMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class EditPersonalizationOptionsViewModel : BaseListViewModel<PersonalizationParameter>
    {
        IMvxCommand _saveCommand;

        private MvxAsyncCommand<PickerCellViewModel> _selectedProductOption;

        /// <summary>
        /// Both commands are created on first access and reused after that. The picker cells built
        /// in GetPersonalizationOptionsCellType receive SelectedProductOption as their callback.
        /// </summary>
        public IMvxCommand SaveCommand =>
            _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync));

        public MvxAsyncCommand<PickerCellViewModel> SelectedProductOption =>
            _selectedProductOption ?? (_selectedProductOption = new MvxAsyncCommand<PickerCellViewModel>(OnOptionSelected));

        #region Selection

        /// <summary>
        /// Handle Selection
        /// </summary>
        public override bool HandleSelection => true;

        /// <summary>
        /// Tapping a picker row opens its option list, as if its own button had been pressed. Every
        /// other cell is only passed to the base handler.
        /// </summary>
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is PickerCellViewModel productOptionVM)
                productOptionVM.ShowOptionsCommand.Execute();
            return base.ItemSelectedAsync(item);
        }
        #endregion

        #region Constructors

        public EditPersonalizationOptionsViewModel(IAggregatedServices aggregatedService) : base(aggregatedService)
        {
            ViewTitle = (strings.product_options).ToTitleCase();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Ignores the argument and builds the cells from the Parameter property.
        /// </summary>
        protected override Task Init(PersonalizationParameter parameter)
        {
            return RefreshViewAsync();
        }

        /// <summary>
        /// The base reload runs first, and then the cells are rebuilt from the current Parameter.
        /// </summary>
        protected override async Task ReloadDataAsync()
        {
            await base.ReloadDataAsync();
            await RefreshViewAsync();
        }

        #endregion

        /// <summary>
        /// Completes synchronously. A product that is not IN_STOCK, or that has no options, ends up
        /// with an empty list rather than the previous cells.
        /// </summary>
        private Task RefreshViewAsync()
        {
            var listItems = new List<BaseCellViewModel>();

            if (Parameter.Product.StockStatus == StockStatusEnum.IN_STOCK)
            {
                var options = Parameter.Product.CustomizationOptions;

                if (options != null && options.Any())
                {
                    // Required is a bool, so optional options (false) sort before required ones
                    // (true), and ties are ordered by FieldName. For example, a required "A" and
                    // an optional "B" come out as B, then A.
                    options = options
                        .OrderBy(x => x.Required)
                        .ThenBy(y => y.FieldName).ToList();

                    foreach (var option in options)
                    {
                        // The match on FieldId ignores case. When nothing is found, fillOption is
                        // null: the entry cell then shows the option's own FieldNameText, and a
                        // picker shows its first choice.
                        var fillOption = Parameter.InCartProduct.CustomizationOptions
                            .FirstOrDefault(x => x.FieldId.Equals(option.FieldId,
                                StringComparison.CurrentCultureIgnoreCase));
                        var fieldName = fillOption?.FieldNameText;

                        // The selected option's id (or FieldNameText when none) is passed as the
                        // picker's option id, and FieldNameText as the entry value. For pickers it
                        // is matched against FieldOptions ids.
                        listItems.Add(GetPersonalizationOptionsCellType(fillOption?.FieldOptionSelectedId?.Id ?? fillOption?.FieldNameText, option, fieldName));
                    }
                }
            }

            // The whole collection is replaced, so any values typed into the old cells and not yet
            // saved are discarded.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(listItems);

            return Task.Delay(0);
        }

        private async Task OnOptionSelected(PickerCellViewModel cell)
        {
            // Uses the in-cart entry with this FieldId, adding a new one if none exists.
            var customizationOption = Parameter.InCartProduct.CustomizationOptions
                .FirstOrDefault(x => x.FieldId.Equals(cell.ProductOption.FieldId, StringComparison.CurrentCultureIgnoreCase));
            if (customizationOption == null)
            {
                customizationOption = new ProductOptionFilled
                {
                    Required = cell.ProductOption.Required,
                    InputType = cell.ProductOption.InputType
                };
                Parameter.InCartProduct.CustomizationOptions.Add(customizationOption);
            }
            // These fields are overwritten even on an existing entry. FieldNameText mirrors the
            // chosen option's Name, so the text and the selected id stay in step.
            customizationOption.FieldId = cell.ProductOption.FieldId;
            customizationOption.FieldName = cell.ProductOption.FieldName;
            customizationOption.FieldNameText = cell.SelectedFieldOption.Name;
            customizationOption.FieldOptionSelectedId = cell.SelectedFieldOption;

            // Rebuilds the list so the picker, which is now matched by FieldOptionSelectedId.Id,
            // shows the new choice.
            await RefreshViewAsync();
        }

        /// <summary>
        /// The order matters. Cell-level rules run first, then UpdateItem replaces the in-cart
        /// options with the cell values, so the regex check and the API call both see the edited
        /// values rather than the old ones.
        /// </summary>
        private async Task DoSaveAsync()
        {
            if (!this.HasValidEntries())
            {
                await this.ShowInvalidEntriesAlert();
                return;
            }

            UpdateItem(Parameter.InCartProduct);

            // Any option that fails adds one line, so the alert lists every failing option at
            // once.
            var errors = CustomizationOptionsErrorString(Parameter.InCartProduct.CustomizationOptions);
            if (!string.IsNullOrEmpty(errors))
            {
                await UserDialogs.AlertAsync(errors, title: "Invalid Entries");
                return;
            }

            await GetFromApi(async () =>
            {
                var cart = await CartService.UpdateCustomizationOptionsAsync(Parameter.InCartProduct.Id, Parameter.CartId, Parameter.InCartProduct.OrderItemId, Parameter.InCartProduct.CustomizationOptions, Parameter.InCartProduct.HasRxOptions, Parameter.InCartProduct.AppInternalPetId, Parameter.InCartProduct.PgrPetId);
                // The cart returned by the service is published to listeners before the view
                // closes.
                await CloseAndPublish(new CartChangedMessage(this, cart));
            }, DoSaveAsync, true, "", false);
        }

        /// <summary>
        /// Gets the cell for a product personalization option.
        /// </summary>
        /// <param name="optionId">Option identifier.</param>
        /// <param name="option">Option.</param>
        /// <param name="value">Value.</param>
        private BaseCellViewModel GetPersonalizationOptionsCellType(string optionId, ProductOption option, string value = null)
        {
            // Any input type not handled here throws, and that aborts the whole RefreshViewAsync
            // for the product.
            switch (option.InputType)
            {
                case ProductOptionInputType.TEXT:
                    return new ProductEntryCellViewModel(
                        option.FieldName.ToUpper(),
                        null,
                        value ?? option.FieldNameText,
                        string.Empty)
                    {
                        ProductOption = option
                    };

                case ProductOptionInputType.PHONE:
                    return new ProductEntryCellViewModel(
                        option.FieldName.ToUpper(),
                        strings.phone_hint,
                        value ?? option.FieldNameText,
                        PhoneRule)
                    {
                        InputType = TextInputType.Phone,
                        ProductOption = option
                    };

                // Both dropdown kinds become the same picker cell.
                case ProductOptionInputType.DROPDOWN:
                case ProductOptionInputType.PRODUCT_ID_DROPDOWN:
                    // The id comparison is case-sensitive, and when optionId matches no id the
                    // first choice is shown. For example, optionId "x" with choices "a" and "b"
                    // displays "a". First throws if FieldOptions is empty.
                    var selectedOption = option.FieldOptions.FirstOrDefault(x => x.Id == optionId) ??
                                         option.FieldOptions.First();

                    return new PickerCellViewModel(
                        option,
                        option.FieldName,
                        selectedOption,
                        SelectedProductOption);

                default:
                    throw new ArgumentOutOfRangeException(option.ToString());
            }
        }

        /// <summary>
        /// Rebuilds CustomizationOptions entirely from the visible cells. Any saved option that has
        /// no cell is dropped, and an empty list yields an empty CustomizationOptions. Entry cells
        /// carry FieldValidationRegex and FieldErrorText. Picker cells do not, so the regex check
        /// later skips them.
        /// </summary>
        private void UpdateItem(InCartProduct product)
        {
            var customizationOptions = new List<ProductOptionFilled>();
            var productOptionCells = new List<IProductOption>();

            foreach (var cell in ListItems)
            {
                if (cell is IProductOption productOption)
                    productOptionCells.Add(productOption);
            }

            foreach (var productOption in productOptionCells)
            {
                if (productOption is ProductEntryCellViewModel entryCell)
                    customizationOptions.Add(new ProductOptionFilled
                    {
                        FieldId = entryCell.ProductOption.FieldId,
                        FieldName = entryCell.ProductOption.FieldName,
                        FieldNameText = entryCell.Value ?? string.Empty,
                        FieldOptionSelectedId = null,
                        Required = entryCell.ProductOption.Required,
                        FieldValidationRegex = entryCell.ProductOption.FieldValidationRegex,
                        FieldErrorText = entryCell.ProductOption.FieldErrorText,
                        InputType = entryCell.ProductOption.InputType
                    });
                if (productOption is PickerCellViewModel pickerCell)
                    customizationOptions.Add(new ProductOptionFilled
                    {
                        FieldId = pickerCell.ProductOption.FieldId,
                        FieldName = pickerCell.ProductOption.FieldName,
                        FieldNameText = pickerCell.ProductOption.FieldNameText,
                        FieldOptionSelectedId = pickerCell.SelectedFieldOption,
                        Required = pickerCell.ProductOption.Required,
                        InputType = pickerCell.ProductOption.InputType
                    });
            }

            product.CustomizationOptions = customizationOptions;
        }

        /// <summary>
        /// Phone entries must be non-null, non-empty and pass IsPhoneNumber before DoSaveAsync goes
        /// further.
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> PhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                .NotNull()
                .NotEmpty()
                .IsPhoneNumber();
        }
        /// <summary>
        /// Returns an empty string when the list is null or nothing fails. Only required options
        /// with a non-empty regex are checked.
        /// </summary>
        private string CustomizationOptionsErrorString(List<ProductOptionFilled> customizationOptions)
        {
            var options = customizationOptions?.Where(o => o.Required);
            if (options == null)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            foreach (var option in options)
            {
                if (!string.IsNullOrEmpty(option.FieldValidationRegex))
                {
                    // The digits-only value is written back into the option, so it is also what
                    // gets sent to the cart service. For example, "(555) 123-4567" becomes
                    // "5551234567" before the match.
                    if (option.InputType == ProductOptionInputType.PHONE)
                        option.FieldNameText = Regex.Replace(option.FieldNameText, "[^0-9]", "");

                    if (!Regex.IsMatch(option.FieldNameText, option.FieldValidationRegex))
                        sb.AppendLine(option.GetHumanErrorText());
                }
            }
            return sb.ToString();
        }
    }
}
