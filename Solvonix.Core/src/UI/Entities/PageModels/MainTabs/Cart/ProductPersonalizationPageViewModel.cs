/*
 * Lets the user edit the customization options of a product already in the cart. The
 * `TransferredData` setter stores the product, the in-cart product, the cart id and a callback.
 * Loading turns each product option into a text entry model or a picker model, prefilled with the
 * in-cart values. Saving reads those models back into `ProductOptionFilled` records, checks them
 * against each option's regex, sends them to the cart service, then runs the callback and
 * navigates back. `TransferredData` must be set before `Load` runs, or loading does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Enums.Shop;
using Solvonix.Core.Entities.Exceptions;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.UI.Entities.Implementations.Validation;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Shop.ProductDetail;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using ProductOption = Solvonix.DataObjects.ProductOption;
using ProductOptionFilled = Solvonix.DataObjects.ProductOptionFilled;
using ProductOptionInputType = Solvonix.DataObjects.ProductOptionInputType;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart {
    public class ProductPersonalizationPageViewModel : NavigatingViewModel {
        private readonly ICartService _cartService;
        /// <summary>
        /// Set by the `TransferredData` setter and cleared by `ClearModelData`; it is the only
        /// source of product and cart data for load and save.
        /// </summary>
        private PersonalizationTransferData _transferData;

        private readonly IDialogHelper _dialogHelper;

        public ProductPersonalizationPageViewModel(
            INavigatingViewModelHelper navigatingViewModelHelper,
            ICartService cartService,
            IDialogHelper dialogHelper)
            : base(navigatingViewModelHelper)
        {
            _cartService = cartService;
            _dialogHelper = dialogHelper;
            Title = AppResources.EditPersonalizationText;

            Load = new AsyncCommand(LoadDataAsync);
            // Retry runs the same load as `Load`; the load clears the list first, so repeating it
            // never duplicates items.
            Retry = new AsyncCommand(LoadDataAsync);
            SaveCommand = new AsyncCommand(DoSaveAsync);
            PersonalizationList = new ObservableRangeCollection<ObservableObject>();
        }

        public ObservableRangeCollection<ObservableObject> PersonalizationList { get; }

        public IAsyncCommand SaveCommand { get; }

        public override object TransferredData
        {
            set
            {
                // A value of any other type is ignored, which keeps whatever transfer data was
                // stored before.
                if (!(value is PersonalizationTransferData data))
                {
                    return;
                }

                // A missing callback is rejected here rather than at save time, where the callback
                // is invoked with a null-check.
                if (data.PersonalizationFunc is null)
                {
                    throw new Exception("You must set a PersonalizationFunc");
                }

                _transferData = data;
            }
        }

        private async Task LoadDataAsync()
        {
            try
            {
                if (_transferData != null)
                {
                    IsBusy = false;
                    ResetUI();

                    var personalizationOptions = _transferData.Product.CustomizationOptions;
                    if (personalizationOptions?.Any() == true)
                    {
                        // Descending on the bool puts required options first, and ties are sorted
                        // by field name. Example: optional "Name", required "Color" and required
                        // "Age" come out as Age, Color, Name.
                        personalizationOptions = personalizationOptions
                            .OrderByDescending(x => x.Required)
                            .ThenBy(y => y.FieldName)
                            .ToList();

                        // The index is taken over the sorted list, which still includes options
                        // skipped below. If the final option is skipped, no item gets `IsLast`.
                        var last = personalizationOptions.Count - 1;

                        List<ObservableObject> personalizationOptionItems = new List<ObservableObject>();

                        for (var i = 0; i < personalizationOptions.Count; i++)
                        {
                            var option = personalizationOptions[i];
                            // We don't want to show this as an option for an editable item, it was already set... //
                            if ((_transferData.Product.IsRxFoodItem || _transferData.Product.IsRxOrderItem) && 
                                (option.FieldName.ToUpper().Equals("CLINIC'S NAME") || 
                                option.FieldName.ToUpper().Equals("CLINIC'S PHONE") || 
                                option.FieldName.ToUpper().Equals("PHONE NUMBER") ||
                                option.FieldName.ToUpper().Equals("PET TYPE") ||
                                 option.FieldName.ToUpper().Equals("PET'S NAME"))) 
                                continue;

                            // The current value is matched by exact `FieldName`. When the cart
                            // item has no such option, null is passed and the field starts empty
                            // or unselected.
                            var selectedOption =
                                _transferData.InCartProduct.CustomizationOptions.FirstOrDefault(x =>
                                    x.FieldName == option.FieldName);
                            personalizationOptionItems.Add(SetPersonalization(_transferData.Product.Id, _transferData.Product.ProductSKU, option, selectedOption?.FieldNameText,
                                i == last));
                        }

                        // Items are collected first and added in one call, so the bound list gets
                        // a single range update instead of one per item.
                        PersonalizationList.AddRange(personalizationOptionItems);
                    }

                    LoadCompleted = true;
                    ShowErrorScreen = false;
                }
            }
            catch (RestException restException)
            {
                // API errors show their own title and message; any other failure goes to the
                // generic error handling.
                await DisplayMessage(restException.Title, restException.ApiErrorResponseMessage);
            }
            catch (Exception e)
            {
                ErrorHappened(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task DoSaveAsync()
        {
            // The edited values replace the in-cart product's options before validation. After a
            // failed validation, the in-memory item still holds the edited values.
            var updatedItems = UpdateItem(_transferData.InCartProduct);
            _transferData.InCartProduct.CustomizationOptions = updatedItems;

            // A non-empty result means at least one field failed. The alert lists them and the
            // cart service is not called.
            var errorString = CustomizationOptionsErrorString(_transferData.InCartProduct.CustomizationOptions);
            if (!string.IsNullOrEmpty(errorString))
            {
                await DisplayMessage(
                    title: AppResources.InvalidEntriesAlertTitle,
                    message: errorString);
                return;
            }

            try
            {
                IsTransparentBusy = true;
                await _cartService.UpdateProductCustomizationOptionsAsync(_transferData.InCartProduct.Id,
                                                                          _transferData.CartId,
                                                                          _transferData.InCartProduct.OrderItemId,
                                                                          _transferData.InCartProduct.CustomizationOptions,
                                                                          _transferData.InCartProduct.HasRxOptions,
                                                                          _transferData.InCartProduct.AppInternalPetId,
                                                                          _transferData.InCartProduct.PgrPetId);
                // The callback and navigation run only after the service call returns. On an
                // exception the user stays on the page with their edits.
                _transferData.PersonalizationFunc?.Invoke();
                await GoBackAsync();
            }
            catch (RestException restException)
            {
                await DisplayMessage(restException.Title, restException.ApiErrorResponseMessage);
            }
            catch (Exception ex)
            {
                LogException(ex);
                await DisplayMessage();
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        /// <summary>
        /// Walks the in-cart product's existing options, not the displayed ones. A displayed option
        /// the cart item lacks is not saved. A cart option with no display model, such as the
        /// fields skipped for Rx items, is left out of the returned list. Matching is by `FieldId`,
        /// ignoring case. A null or empty option list yields an empty list.
        /// </summary>
        private List<ProductOptionFilled> UpdateItem(InCartProduct product)
        {
            var updatedItems = new List<ProductOptionFilled>();
            if (product.CustomizationOptions == null || !product.CustomizationOptions.Any())
            {
                return updatedItems;
            }

            var textItems = PersonalizationList.OfType<ProductEntryDisplayModel>().ToList();
            var pickerItems = PersonalizationList.OfType<PickerDisplayModel>().ToList();

            foreach (var option in product.CustomizationOptions)
            {
                var textItem = textItems.FirstOrDefault(x =>
                    !string.IsNullOrEmpty(x.ProductOption.FieldId) &&
                    x.ProductOption.FieldId.Equals(option.FieldId, StringComparison.CurrentCultureIgnoreCase));
                if (textItem != null)
                {
                    var filledOption = new ProductOptionFilled
                    {
                        FieldId = textItem.ProductOption.FieldId,
                        FieldName = textItem.ProductOption.FieldName,
                        FieldNameText = textItem.Value.Value,
                        FieldOptionSelectedId = null,
                        Required = textItem.ProductOption.Required,
                        FieldValidationRegex = textItem.ProductOption.FieldValidationRegex,
                        FieldErrorText = textItem.ProductOption.FieldErrorText,
                        InputType = textItem.ProductOption.InputType
                    };

                    updatedItems.Add(filledOption);
                    // The entry model keeps a reference to the record just built for it.
                    textItem.ProductOptionFilled = filledOption;
                }

                // Text and picker matches are checked independently, so a `FieldId` present in
                // both kinds of model adds two records.
                var pickerItem = pickerItems.FirstOrDefault(x =>
                    !string.IsNullOrEmpty(x.ProductOption.FieldId) &&
                    x.ProductOption.FieldId.Equals(option.FieldId, StringComparison.CurrentCultureIgnoreCase));
                if (pickerItem != null)
                {
                    // Picker records carry no validation regex, so the error check below skips
                    // them.
                    updatedItems.Add(new ProductOptionFilled
                    {
                        FieldId = pickerItem.ProductOption.FieldId,
                        FieldName = pickerItem.ProductOption.FieldName,
                        FieldNameText = pickerItem.ProductOption.FieldNameText,
                        FieldOptionSelectedId = pickerItem.SelectedFieldOption,
                        Required = pickerItem.ProductOption.Required,
                        InputType = pickerItem.ProductOption.InputType
                    });
                }
            }

            return updatedItems;
        }

        /// <summary>
        /// Builds one line of error text per failing option; an empty string means everything
        /// passed. A null sequence returns empty.
        /// </summary>
        private static string CustomizationOptionsErrorString(IEnumerable<ProductOptionFilled> customizationOptions)
        {
            // The always-true filter only keeps the null from the `?.` so the null check below can
            // catch it.
            var options = customizationOptions?.Where(o => true);
            if (options is null)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();

            foreach (var option in options)
            {
                if (string.IsNullOrEmpty(option.FieldValidationRegex))
                {
                    continue;
                }
                
                /* Phone patterns don't accept hyphens, so non-digits are stripped first.
                    An empty value on an optional field is treated as valid. */  
                if (option.InputType.Equals(ProductOptionInputType.PHONE) && option.FieldNameText != null)
                {
                    // This changes the option in place, so the digits-only value is also what gets
                    // sent to the cart service. Example: "555-123-4567" becomes "5551234567".
                    option.FieldNameText = Regex.Replace(option.FieldNameText, "[^0-9]", "");
                }
                
                // Required fields are always matched, with a null value tested as an empty string.
                // Optional fields are matched only when filled in.
                if ((option.Required || !string.IsNullOrEmpty(option.FieldNameText)) && 
                    !Regex.IsMatch(option.FieldNameText ?? string.Empty, option.FieldValidationRegex))
                    sb.AppendLine(option.GetHumanErrorText());
            }
            
            return sb.ToString();
        }

        private void ResetUI()
        {
            PersonalizationList.Clear();
        }

        /// <summary>
        /// Builds the display model for one option. The label is the upper-cased field name, with
        /// an asterisk when required: a required "Pet name" shows as "PET NAME*".
        /// </summary>
        private ObservableObject SetPersonalization(string productId, string productSku, ProductOption option, string selectedValue, bool isLast)
        {
            var text = option.Required ? $"{option?.FieldName}*".ToUpper() : option?.FieldName.ToUpper();
            
            switch (option.InputType)
            {
                case ProductOptionInputType.TEXT:
                case ProductOptionInputType.PET_SELECTOR:
                case ProductOptionInputType.VET_SELECTOR:
                    // Text-like fields use the option's own regex when one is given. Otherwise
                    // they only require a non-blank value.
                    return !string.IsNullOrEmpty(option?.FieldValidationRegex)
                        ? new ProductEntryDisplayModel(text, text, new RegExValidationRule(option.FieldValidationRegex), selectedValue, option.Required)
                        {
                            ProductOption = option,
                            IsLast = isLast
                        }
                        : new ProductEntryDisplayModel(text, text, new NotBlankRule(), selectedValue, option.Required)
                        {
                            ProductOption = option,
                            IsLast = isLast
                        };

                case ProductOptionInputType.PHONE:
                    // Phone fields always use the phone rule and the telephone keyboard, whatever
                    // regex the option has.
                    return new ProductEntryDisplayModel(text, text, new PhoneRule(), selectedValue, option.Required)
                    {
                        Keyboard = Keyboard.Telephone,
                        ProductOption = option,
                        IsLast = isLast
                    };

                case ProductOptionInputType.DROPDOWN:
                case ProductOptionInputType.PRODUCT_ID_DROPDOWN:
                    // The picker preselects the choice whose Id equals the product's id or SKU.
                    // Failing that, it picks the one whose Name equals the in-cart text, otherwise
                    // nothing. Picker models are not given `IsLast`.
                    return new PickerDisplayModel(_dialogHelper, option, option.FieldName,
                        option.FieldOptions.FirstOrDefault(x => x.Id == productId || x.Id == productSku) ??
                        option.FieldOptions.FirstOrDefault(x => x.Name == selectedValue));
                default:
                    // An unhandled input type yields null, and the load loop adds that null to the
                    // list as it is.
                    return null;
            }
        }

        protected override Task ClearModelData()
        {
            // Drops the transfer data and the displayed items, so a later visit starts from newly
            // transferred data.
            _transferData = null;
            PersonalizationList.Clear();
            return Task.CompletedTask;
        }
    }
}
