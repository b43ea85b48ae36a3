/*
 * Builds the view model for one cart row from an InCartProduct and turns its pricing,
 * repeat-delivery, same-day delivery, holiday, pickup-in-store and personalization data into
 * bindable text and visibility flags. The constructor does all of this derivation once. User
 * actions go back to the owning screen through the callback delegates and commands passed in, each
 * called with the underlying Model. A messenger subscription keeps the item's pickup store id
 * current. SetQty combines that store id with the new quantity when it reports a quantity change.
 */
using System.Collections.Generic;
using System;
using Solvonix.Core;
using Solvonix.DataObjects;
using MvvmCross;
using MvvmCross.Commands;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Xamarin.Essentials;
using MvvmCross.ViewModels;
using System.Linq;
using Xamarin.Forms;
using FFImageLoading.Helpers;

namespace Solvonix.Core
{
    /// <summary>
    /// Row view model whose ParameterValue and ViewModelDestination let a tap open the product
    /// detail page for this item's SKU.
    /// </summary>
    public class CartItemCellViewModel : BaseItemViewCell, IViewModelDestination
    {
       
        private IMvxCommand _pickScheduleCommand;
        private IMvxCommand _pickQtyCommand;
        private IMvxCommand _editPersonalizationCommand;
        private IMvxCommand _showSameDayDeliveryInfoCommand;
        private MvxObservableCollection<BaseCellViewModel> _personalizationItems;
        private MvxObservableCollection<BaseCellViewModel> _productOptionItems;
        private bool _isHolidayShippingMessageVisible;
        private string _holidayShippingMessage;
        private string _quantityAccessibilityText;
        private System.Drawing.Color _holidayDeliveryMessageColor;
        private string _holidayDeliveryMessageAccessoryImage;
        private bool _isCurbsideDeliveryAvailable;
        private string _bopusDeliveryText;
        private string _bopusStoreDisplayText;
        private string _bopusStoreDisplayAccessibilityLabel;
        private IMvxCommand _changeBoupusStoreCmd;
        private bool _editPersonalizationVisible;
        private int _CartProductSequence;
        private string _repeatDeliveryAccessibilityLabel;
        private bool _showDeliveryDayInfo;
        private string _sameDayShippingMessage;
        private bool _hasSameDayDeliveryMessage;
        private string _deliveryDayText;
        public IMvxCommand PickScheduleCommand => _pickScheduleCommand ?? (_pickScheduleCommand = new MvxCommand(DoPickSchedule));
        /// <summary>
        /// Receives the item and an optional store id. SetQty passes a store id only for pickup
        /// items that have a known store.
        /// </summary>
        private readonly Func<InCartProduct, int?, Task> _updateQty;
        private readonly Func<InCartProduct, Task> _showRepeatCadence;
        private readonly Func<InCartProduct, Task> _removeItemFromCart;
        private readonly Func<InCartProduct, Task> _showPersonalizationOptions;
        /// <summary>
        /// True when the item has a positive purchase limit, which turns the quantity picker into
        /// an explanatory alert.
        /// </summary>
        private bool _lockQuantity;
        /// <summary>
        /// Kept in a field because the MvvmCross messenger holds subscribers weakly by default, and
        /// the subscription ends once this token is disposed or collected.
        /// </summary>
        private MvxSubscriptionToken _bopusStoreChangedToken;

        public IMvxCommand PickQtyCommand => _pickQtyCommand ?? (_pickQtyCommand = new MvxAsyncCommand(ShowQtyPicker));

        public IMvxCommand EditPersonalizationCommand => _editPersonalizationCommand ?? (_editPersonalizationCommand = new MvxCommand(DoEditPersonalization));

        public IMvxCommand ShowSameDayDeliveryInfoCommand => _showSameDayDeliveryInfoCommand ?? (_showSameDayDeliveryInfoCommand = new MvxAsyncCommand(ShowSameDayDeliveryInfo));

        public bool ShouldNavigate => true;

        public Type ViewModelDestination => typeof(ProductDetailViewModel);

        public object ParameterValue { get; private set; }

        public MvxObservableCollection<BaseCellViewModel> PersonalizationItems
        {
            get => _personalizationItems;
            set => SetProperty(ref _personalizationItems, value);
        }

        public MvxObservableCollection<BaseCellViewModel> ProductOptionItems
        {
            get => _productOptionItems;
            set => SetProperty(ref _productOptionItems, value);
        }

        public bool IsHolidayShippingMessageVisible
        {
            get => _isHolidayShippingMessageVisible;
            set => SetProperty(ref _isHolidayShippingMessageVisible, value);
        }

        public string HolidayShippingMessage
        {
            get => _holidayShippingMessage;
            set => SetProperty(ref _holidayShippingMessage, value);
        }

        public string QuantityAccessibilityText
        {
            get => _quantityAccessibilityText;
            set => SetProperty(ref _quantityAccessibilityText, value);
        }

        public System.Drawing.Color HolidayDeliveryMessageColor
        {
            get => _holidayDeliveryMessageColor;
            set => SetProperty(ref _holidayDeliveryMessageColor, value);
        }

        public string HolidayDeliveryMessageAccessoryImage
        {
            get => _holidayDeliveryMessageAccessoryImage;
            set => SetProperty(ref _holidayDeliveryMessageAccessoryImage, value);
        }

        public bool IsCurbsideDeliveryAvailable
        {
            get => _isCurbsideDeliveryAvailable;
            set => SetProperty(ref _isCurbsideDeliveryAvailable, value);
        }

        public IMvxCommand ShowHolidayTncCommadRef { get; set; }

        public string BopusDeliveryText
        {
            get => _bopusDeliveryText;
            set => SetProperty(ref _bopusDeliveryText, value);
        }

        public string BopusStoreDisplayText
        {
            get => _bopusStoreDisplayText;
            set => SetProperty(ref _bopusStoreDisplayText, value);
        }
        public string BopusStoreDisplayAccessibilityLabel
        {
            get => _bopusStoreDisplayAccessibilityLabel;
            set => SetProperty(ref _bopusStoreDisplayAccessibilityLabel, value);
        }
        public IMvxCommand ChangeBoupusStoreCmd => _changeBoupusStoreCmd ?? (_changeBoupusStoreCmd = new MvxCommand(DoChangeBopusStore));

        /// <summary>
        /// Raises change notification on every set, even when the value is unchanged, unlike the
        /// SetProperty setters around it.
        /// </summary>
        public bool EditPersonalizationVisible { get => _editPersonalizationVisible; set { _editPersonalizationVisible = value; RaisePropertyChanged(() => EditPersonalizationVisible); } }

        public int CartProductSequence { get => _CartProductSequence; set => SetProperty(ref _CartProductSequence, value); }

        public string RepeatDeliveryAccessibilityLabel { get => _repeatDeliveryAccessibilityLabel; set => SetProperty(ref _repeatDeliveryAccessibilityLabel, value); }

        public bool ShowDeliveryDayInfo { get => _showDeliveryDayInfo; set => SetProperty(ref _showDeliveryDayInfo, value); }
        public string SameDayShippingMessage { get => _sameDayShippingMessage; set => SetProperty(ref _sameDayShippingMessage, value); }

        public bool HasSameDayDeliveryMessage { get => _hasSameDayDeliveryMessage; set => SetProperty(ref _hasSameDayDeliveryMessage, value); }

        public string DeliveryDayText { get => _deliveryDayText; set => SetProperty(ref _deliveryDayText, value); }

        /// <summary>
        /// Holds the store-change command from the constructor. It is set only for pickup items,
        /// and DoChangeBopusStore runs it.
        /// </summary>
        private IMvxCommand ChangeBoupusStoreCommand{ get; set; }

        /// <summary>
        /// All data is read from item once here. Later changes to the item do not refresh the text,
        /// apart from what SetQty and BopusStoreChanged write back to Model.
        /// </summary>
        public CartItemCellViewModel(InCartProduct item, Func<InCartProduct, Task> addSaveItem, Func<InCartProduct, int?, Task> updateQty, Func<InCartProduct, Task> removeItemFromCart, Func<InCartProduct, Task> showRepeatCadence, bool doShowEditPersonalizationOptions, Func<InCartProduct, Task> showPersonalizationOptions, string holidayDeliveryMessage = null, bool? holidayDeliveryFlag = null, IMvxCommand showHolidayTncCommand = null, IMvxCommand changeStoreCommand = null, Store storeInfo = null) : base(item, addSaveItem)
        {
            // Subscribed first so the row follows store changes published anywhere in the app,
            // with the handler running on the main thread.
            _bopusStoreChangedToken = Mvx.IoCProvider.Resolve<IMvxMessenger>().SubscribeOnMainThread<BopusStoreChangedMessage>(BopusStoreChanged);
            CartProductSequence = item.CartProductSequence;
            // A subtotal line only makes sense when more than one unit is in the cart.
            SubtotalVisible = item.Quantity > 1;
            QtyText = string.Format("{0}: {1}", Resources.Localization.strings.qty.ToString(), item.Quantity);
            QtyPickerVisible = true;
            RemoveButtonVisible = true;
            QuantityAccessibilityText = $"Change Quantity Dropdown. Current quantity: {item.Quantity}.";
            EditPersonalizationVisible = doShowEditPersonalizationOptions;
            // Clearing the callback means DoEditPersonalization does nothing when editing is
            // turned off, even if the command is still bound.
            if (doShowEditPersonalizationOptions == false)
                showPersonalizationOptions = null;

            DiscountVisible = !string.IsNullOrEmpty(item.UserPrice?.RepeatDeliveryPriceText);
            if (DiscountVisible)
            {
                DiscountText = item.UserPrice?.RepeatDeliveryPriceText;
            }
            SaveAddButtonText = Resources.Localization.strings.save_for_later.ToTitleCase();
            RemoveFromCartButtonText = "Delete";
            DeleteButtonAccessibilityLabel = "Remove from cart";
            ShippingSelectorVisible = item.HasRepeatDeliveryOptions;
            bool useRepeatPrice = false;
            // A filled purchasing option with field id "repeat-delivery", in any case, marks the
            // item as on a repeat schedule and prices it at the repeat price.
            if (item.PurchasingOptionsFilled != null && item.PurchasingOptionsFilled.FieldId.Equals("repeat-delivery", StringComparison.CurrentCultureIgnoreCase))
            {
                ShippingSelectorVisible = true;
                SelectedShippingVisible = true;
                var dayContract = Solvonix.Core.Resources.Localization.strings.Now.ToLower();
                // Strips the lowercased localized "Now" out of the chosen cadence name. The match
                // is case-sensitive, so only the lowercase form is removed.
                var dayCadenceText = item.PurchasingOptionsFilled.FieldOptionSelectedId?.Name?.Replace(dayContract, string.Empty);

                var dateText = item.PurchasingOptionsFilled.FieldNameText;
                DateTime repeatDate;
                // When FieldNameText parses as a date, the next delivery date in month-day form
                // replaces the "now" word. Otherwise "now" stays in the text.
                if (DateTime.TryParse(dateText, out repeatDate))
                {
                    dayContract = repeatDate.ToString("M");
                }
                // Joins the capitalized "ships" string, the day part and the rest of the cadence
                // name. For example, if the cadence name is "now every 4 weeks" and the date does
                // not parse, the result is the ships text followed by "now every 4 weeks".
                SelectedShippingText = $"{BaseItemViewCell.UppercaseFirst(Solvonix.Core.Resources.Localization.strings.ships)} {dayContract}{dayCadenceText}";
                useRepeatPrice = true;

                RepeatDeliveryAccessibilityLabel = "Change repeat delivery shipping frequency.  Currently " + SelectedShippingText + ".";
            }
            else
            {
                // Items that are not on repeat delivery show the schedule option so the user can
                // switch to repeat delivery.
                ScheduleVisible = true;

                RepeatDeliveryAccessibilityLabel = "Change to repeat delivery.";
            }
            // A null UserPrice, which the earlier lines allow for, gives a price of 0.
            var price = item.UserPrice?.GetActualPrice(useRepeatPrice) ?? 0;
            PriceText = price.AsUSDollars();
            // The subtotal is quantity times unit price. For example, 3 units at 4.50 give 13.50
            // before currency formatting.
            SubtotalText = (item.Quantity * price).AsUSDollars();

            MSRPPriceVisible = item.UserPrice?.PriceMSRP != price;

            ShowDeliveryDayInfo = item.DeliveryDate.HasValue;
            // The same-day banner needs both a known delivery date and the same-day flag.
            HasSameDayDeliveryMessage = ShowDeliveryDayInfo && item.IsSameDayDelivery;

            if (ShowDeliveryDayInfo)
            {
                DateTime currentDate = DateTime.Now;
                DateTime deliverDate = item.DeliveryDate.Value;
                
                // DateTime.ToLocalTime treats an Unspecified kind as UTC and leaves a Local kind
                // unchanged, so the day comparison below runs in device local time.
                DateTime deliverLocalDate = deliverDate.ToLocalTime();

                // Only the calendar date is compared, so any time on today's date reads "Today"
                // and any time on the next date reads "Tomorrow".
                bool isSameDay = deliverLocalDate.Date == currentDate.Date;                
                bool isTomorrow = deliverLocalDate.Date == currentDate.AddDays(1).Date;
                SameDayShippingMessage = "Same Day Delivery";
                if (isSameDay)
                {
                    DeliveryDayText = "Today";
                }
                else if (isTomorrow)
                {
                    DeliveryDayText = "Tomorrow";
                }
                else
                {
                    // Other dates show abbreviated weekday, abbreviated month and two-digit day in
                    // the current culture.
                    DeliveryDayText = deliverLocalDate.ToString("ddd MMM dd");
                }

            }

            _updateQty = updateQty;
            _removeItemFromCart = removeItemFromCart;
            _showRepeatCadence = showRepeatCadence;
            _showPersonalizationOptions = showPersonalizationOptions;

           // The assignment sets the visibility flag and also serves as the condition, so the
           // holiday fields are filled only for a non-empty message.
           if(IsHolidayShippingMessageVisible = !string.IsNullOrEmpty(holidayDeliveryMessage))
            {
                HolidayShippingMessage = holidayDeliveryMessage;
                ShowHolidayTncCommadRef = showHolidayTncCommand;
                HolidayDeliveryMessageColor = Colors.HolidayMessageGreen;
                HolidayDeliveryMessageAccessoryImage = ImageStrings.ic_sled;
            }
                
            // Option rows are built only for a non-empty list. A null or empty list leaves the
            // collection null, which the next line maps to hidden.
            if (item.ProductOptions?.Any() == true)
            {
                ProductOptionItems = CreateFilledOptions(item.ProductOptions);
            }
            ProductOptionsVisible = ProductOptionItems?.Any() ?? false;

            if (item.CustomizationOptions?.Any() == true)
            {
                PersonalizationItems = CreateFilledOptions(item.CustomizationOptions);
            }
            PersonalizationVisible = PersonalizationItems?.Any() ?? false;

            // A purchasing option with field id "PickUpInStore", in any case, makes this a
            // pickup-in-store item. With no filled option the item is not a pickup item.
            IsBopusItem = item.PurchasingOptionsFilled?.FieldId.Equals("PickUpInStore", StringComparison.OrdinalIgnoreCase) ?? false;
            IsCurbsideDeliveryAvailable = storeInfo?.CurbsideEnabled ?? false;
            if (IsBopusItem)
            {
                // In this branch the store id comes from storeInfo, or -1 when no store was given.
                // SetQty treats -1 as "no store".
                Model.StoreId = IsBopusItem? storeInfo?.Id ?? -1 : item.StoreId;
                BopusDeliveryText = Resources.Localization.strings.Free_Pick_Up_In_Store;
                BopusStoreDisplayText = storeInfo?.Address?.GetFullStreet();
                BopusStoreDisplayAccessibilityLabel = $"Pickup location is currently: {BopusStoreDisplayText}";
                ChangeBoupusStoreCommand = changeStoreCommand;
            }
            IsRx = item.HasRxOptions;
            // A zero or missing limit leaves the quantity freely editable.
            _lockQuantity = item.LimitQuantity.HasValue && item.LimitQuantity.Value > 0;
            // Navigation argument for the product detail page, flagged as opened from the cart.
            ParameterValue = new ProductDetailSetup
            {
                Id = item.Sku,
                ShownFromCart = true
            };
        }

        private Task ShowSameDayDeliveryInfo()
        {
            var platformService = Mvx.IoCProvider.Resolve<IPlatformService>();
            platformService.AccessibilityAnnouncement("Opened same day delivery info popup");
            // Shows a fixed explanatory alert after the accessibility announcement. The returned
            // task finishes when the alert is dismissed.
            return UserDialogs.Instance.AlertAsync("Same Day Delivery orders must be placed by 2pm local time to ensure delivery that day. Orders placed after 2pm will be delivered the following day.");
        }

        /// <summary>
        /// Keeps only options flagged for cart display, sorts them ascending by Required and then
        /// by FieldName, and wraps each one in a personalized-item row. If all options are filtered
        /// out, the result is an empty collection and the related visibility flag becomes false.
        /// </summary>
        private MvxObservableCollection<BaseCellViewModel> CreateFilledOptions(List<ProductOptionFilled> options)
        {
            List<CartPersonalizedItemCellViewModel> cellVMs = new List<CartPersonalizedItemCellViewModel>();
            foreach(var option in options.Where(x => x.DisplayInCart == true).OrderBy(x => x.Required).ThenBy(y => y.FieldName).ToList())
            {
                cellVMs.Add(new CartPersonalizedItemCellViewModel(option));
            }

            return new MvxObservableCollection<BaseCellViewModel>(cellVMs);
        }

        private void AddProductOptions(InCartProduct item)
        {
        }

        private void DoChangeBopusStore()
        {
            // The item SKU is the command parameter, so the handler knows which cart line is
            // changing store.
            ChangeBoupusStoreCommand.Execute(Model.Sku);
        }

        /// <summary>
        /// Every subscribed row receives the message and copies the new store id into its own
        /// Model. A null store is ignored and the previous id is kept.
        /// </summary>
        private void BopusStoreChanged(BopusStoreChangedMessage message)
        {
            var newStore = message.Parameter;
            if (newStore != null)
            {
                Model.StoreId = newStore.Id;
            }
        }
        private void DoPickSchedule()
        {
            // Hands the whole model to the owner, which shows the repeat-cadence choices.
            _showRepeatCadence(Model);
        }

        /// <summary>
        /// Overrides the base remove action so deletion goes through the owner's cart-removal
        /// callback.
        /// </summary>
        protected override Task Remove()
        {
            return _removeItemFromCart(Model);
        }

        private async Task ShowQtyPicker()
        {
            // Locked items never open the picker. The user gets an alert instead.
            if (_lockQuantity)
            {
                await ShowLockMessageAsync();
                return;
            }
            // The picker reports its choice through SetQty. The bounds 1 and 51 are passed
            // unchanged to DialogUtility.
            DialogUtility.ShowQtyPickerDialog(SetQty, 1, 51);
            // Waits 1.2 seconds after opening the picker before the screen-reader hint, so the
            // hint follows the dialog instead of being cut off by it.
            await Task.Delay(1200);
            Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement("Scroll for more");
        }

        private Task ShowLockMessageAsync()
        {
            return UserDialogs.Instance.AlertAsync("This item can only be ordered in the set quantity. We apologize for any inconvenience.", "Ruh Roh", "Ok");
        }
        private void DoEditPersonalization()
        {
            _showPersonalizationOptions?.Invoke(Model);
        }
        private Task SetQty(int qty)
        {
            // Updates the model before the callback runs, so the owner sees the new quantity on
            // the model it receives.
            Model.Quantity = qty;
            int? storeId = null;
            // A store id is sent only for pickup items with a real store. The -1 marker set in the
            // constructor yields null.
            if (IsBopusItem && Model.StoreId != -1)
            {
                storeId = Model.StoreId;
            }
            return _updateQty?.Invoke(Model,storeId);
        }
    }
}
