/*
 * Backs one repeat-delivery cell: it copies the product, schedule and prescription details of a
 * RepeatDelivery into bindable display properties when constructed, then turns user actions into
 * changes on that delivery's status object. Pause, resume, skip and cancel each set a status id
 * (and, for cancel and resume, extra fields) on the shared status and hand it to the status
 * callback supplied by the owner, while quantity changes go through a separate callback.
 * Confirmations, action sheets and the two-step cancellation reason picker are shown through
 * UserDialogs, and schedule and product detail screens are opened through the navigation service.
 * The accessibility text is built once, at the end of construction, from the display properties
 * already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Cell view model for a single repeat-delivery item; it does no network work itself and
    /// reports every change through the callbacks passed to its constructor.
    /// </summary>
    public class RepeatItemInfoCellViewModel : BaseCellViewModel
    {
        /// <summary>
        /// The delivery this cell shows; read for product data and passed as-is to the schedule
        /// screen.
        /// </summary>
        private readonly RepeatDelivery _repeatDelivery;
        /// <summary>
        /// The delivery's status object, taken from the delivery in the constructor; the action
        /// methods change its fields in place before passing it to the status callback.
        /// </summary>
        private readonly RepeatDeliveryStatus _status;
        /// <summary>
        /// Owner callback that receives the quantity chosen in the picker.
        /// </summary>
        private readonly Func<int, Task> _updateQtyAction;
        /// <summary>
        /// Owner callback that receives the changed status after pause, resume, skip or cancel.
        /// </summary>
        private readonly Func<RepeatDeliveryStatus, Task> _statusUpdateAction;
        /// <summary>
        /// Owner callback that receives the product sku and the replacement sku; it may be null,
        /// and the recommended-products action then does nothing.
        /// </summary>
        private readonly Action<string, string> _showRecommendedProducts;
        private readonly bool _isFromCompleteCare;

        #region Commands

        /// <summary>
        /// Rebuilt on every read rather than cached, so the binding gets a resume action while the
        /// status id is "suspended" (any letter case) and a pause confirmation otherwise.
        /// </summary>
        public IMvxCommand PauseCommand
        {
            get
            {
                if (_status.RepeatDeliveryStatusId.Equals("suspended", StringComparison.CurrentCultureIgnoreCase))
                    return new MvxCommand(ResumeItem);
                else
                    return new MvxAsyncCommand(PauseItem);
            }
        }

        /// <summary>
        /// The remaining commands are created on first read and then reused, because their target
        /// methods never change with the status.
        /// </summary>
        private IMvxCommand _cancelItemCommand;
        public IMvxCommand CancelItemCommand => _cancelItemCommand ?? (_cancelItemCommand = new MvxAsyncCommand(CancelItem));

        private IMvxCommand _skipCommand;
        public IMvxCommand SkipCommand => _skipCommand ?? (_skipCommand = new MvxAsyncCommand(SkipItem));

        private IMvxCommand _scheduleCommand;
        public IMvxCommand ScheduleCommand => _scheduleCommand ?? (_scheduleCommand = new MvxAsyncCommand(ShowSchedule));

        private IMvxCommand _qtyCommand;
        public IMvxCommand QtyCommand => _qtyCommand ?? (_qtyCommand = new MvxCommand(ShowQtyPicker));

        private IMvxCommand _goToPDPCommand;
        public IMvxCommand GoToPDPCommand => _goToPDPCommand ?? (_goToPDPCommand = new MvxAsyncCommand(DoGoToPDP));

        private IMvxCommand _showRecommendedProductsCommand;
        public IMvxCommand ShowRecommendedProductsCommand => _showRecommendedProductsCommand ?? (_showRecommendedProductsCommand = new MvxCommand(ShowRecommendedProducts));

        #endregion

        #region Properties
        private bool _isDiscontinued;
        /// <summary>
        /// Builds a new list on every read, so CancelItem matches the user's choice by caption text
        /// and not by object identity. Groups with null SecondaryReasons skip the second sheet and
        /// are sent as the primary value alone.
        /// </summary>
        private ReasonGroups CancelOptions
        {
            get
            {
                return new ReasonGroups
                {
                     new ReasonGroup
                     {
                         // A single-argument Reason uses its value as the caption; two-argument
                         // reasons show the second string but send the first.
                         PrimaryReason = new Reason("Billing and Pricing Issues"),
                         SecondaryReasons = new Reasons
                         {
                             new Reason("I found a better price at another website"),
                             new Reason("I found a better price in store"),
                             new Reason("No longer fits in my bidget/ is too expensive", "No longer fits in my budget/is too expensive"),
                             new Reason("Problems updating credit card"),
                             new Reason("Other billing issues")
                         }
                     },
                     new ReasonGroup
                     {
                         PrimaryReason = new Reason("Shipping/Packaging"),
                         SecondaryReasons = new Reasons
                         {
                             new Reason("Delivery late/ not consistent", "Delivery late/not consistent"),
                             new Reason("The product arrived damaged"),
                             new Reason("I'm moving"),
                             new Reason("I received the wrong item")
                         },
                     },
                     new ReasonGroup
                     {
                         PrimaryReason = new Reason("I signed up for Repeat Delivery by accident"),
                         SecondaryReasons = null
                     },
                     new ReasonGroup
                     {
                         PrimaryReason = new Reason("I no longer have this pet"),
                         SecondaryReasons = null
                     },
                     new ReasonGroup
                     {
                         PrimaryReason = new Reason("Frequency"),
                         SecondaryReasons = new Reasons
                         {
                             new Reason("I have too much product"),
                             new Reason("I am not getting enough product"),
                             new Reason("My desired frequency was not available")
                         }
                     },
                     new ReasonGroup
                     {
                         PrimaryReason = new Reason("Product"),
                         SecondaryReasons = new Reasons
                         {
                             new Reason("My product is no longer available, and I did not like the replacement product", "Product no longer available, did not like replacement"),
                             new Reason("My pet doesn't like this product"),
                             new Reason("My product is out of stock"),
                             new Reason("I'm changing to a different brand"),
                             new Reason("I'm changing to a different flavor"),
                             new Reason("I'm changing to a different size")
                         }
                     },
                     new ReasonGroup
                     {
                         PrimaryReason = new Reason("Other"),
                         SecondaryReasons = null
                     }
                };
            }
        }

        /// <summary>
        /// Copied from the product in the constructor; it also hides the skip, pause, quantity and
        /// schedule controls.
        /// </summary>
        public bool IsDiscontinued
        {
            set
            {
                SetProperty(ref _isDiscontinued, value);
            }
            get
            {
                return _isDiscontinued;
            }
        }

        private bool _pauseButtonVisible;
        /// <summary>
        /// Set to the inverse of IsDiscontinued in the constructor, so a discontinued product
        /// offers neither pause nor resume.
        /// </summary>
        public bool PauseButtonVisible
        {
            set
            {
                SetProperty(ref _pauseButtonVisible, value);
            }
            get
            {
                return _pauseButtonVisible;
            }
        }

        private bool _quantityAndScheduleVisible;
        public bool QuantityAndScheduleVisible
        {
            set
            {
                SetProperty(ref _quantityAndScheduleVisible, value);
            }
            get
            {
                return _quantityAndScheduleVisible;
            }
        }

        private string _discontinuedMessage;
        public string DiscontinuedMessage
        {
            set
            {
                SetProperty(ref _discontinuedMessage, value);
            }
            get
            {
                return _discontinuedMessage;
            }
        }

        private string _brandText;
        public string BrandText
        {
            set
            {
                SetProperty(ref _brandText, value);
            }
            get
            {
                return _brandText;
            }
        }

        private string _nameText;
        public string NameText
        {
            set
            {
                SetProperty(ref _nameText, value);
            }
            get
            {
                return _nameText;
            }
        }

        private string _imageUrl;
        public string ImageUrl
        {
            set
            {
                SetProperty(ref _imageUrl, value);
            }
            get
            {
                return _imageUrl;
            }
        }

        private string _priceText;
        public string PriceText
        {
            set
            {
                SetProperty(ref _priceText, value);
            }
            get
            {
                return _priceText;
            }
        }

        private string _nextDeliveryText;
        public string NextDeliveryText
        {
            set
            {
                SetProperty(ref _nextDeliveryText, value);
            }
            get
            {
                return _nextDeliveryText;
            }
        }

        private string _lastChangeDateText;
        public string LastChangeDateText
        {
            set
            {
                SetProperty(ref _lastChangeDateText, value);
            }
            get
            {
                return _lastChangeDateText;
            }
        }

        private string _quantityText;
        public string QuantityText
        {
            set
            {
                SetProperty(ref _quantityText, value);
            }
            get
            {
                return _quantityText;
            }
        }

        private string _scheduleText;
        public string ScheduleText
        {
            set
            {
                SetProperty(ref _scheduleText, value);
            }
            get
            {
                return _scheduleText;
            }
        }

        private string _pauseButtonText;
        public string PauseButtonText
        {
            set
            {
                SetProperty(ref _pauseButtonText, value);
            }
            get
            {
                return _pauseButtonText;
            }
        }

        private bool _isSkipButtonVisible;
        public bool IsSkipButtonVisible
        {
            set
            {
                SetProperty(ref _isSkipButtonVisible, value);
            }
            get
            {
                return _isSkipButtonVisible;
            }
        }

        private bool _isLastChanceDateVisible;
        public bool IsLastChanceDateVisible
        {
            set
            {
                SetProperty(ref _isLastChanceDateVisible, value);
            }
            get
            {
                return _isLastChanceDateVisible;
            }
        }

        private bool _isRxDelivery;
        public bool IsRxDelivery
        {
            set
            {
                SetProperty(ref _isRxDelivery, value);
            }
            get
            {
                return _isRxDelivery;
            }
        }

        private bool _isPendingRxDelivery;
        public bool IsPendingRxDelivery
        {
            set
            {
                SetProperty(ref _isPendingRxDelivery, value);
            }
            get
            {
                return _isPendingRxDelivery;
            }
        }

        private string _rxPendingMessage;
        public string RxPendingMessage
        {
            set
            {
                SetProperty(ref _rxPendingMessage, value);
            }
            get
            {
                return _rxPendingMessage;
            }
        }

        private bool _rxPendingMessageVisible;
        /// <summary>
        /// Unlike the other properties, this setter raises the change notification on every
        /// assignment, even when the value is the same.
        /// </summary>
        public bool RxPendingMessageVisible
        {
            set
            {
                this._rxPendingMessageVisible = value;
                this.RaisePropertyChanged(() => RxPendingMessageVisible);
            }
            get
            {
                return _rxPendingMessageVisible;
            }
        }

        private string _rxPetName;
        public string RxPetName
        {
            set
            {
                SetProperty(ref _rxPetName, value);
            }
            get
            {
                return _rxPetName;
            }
        }


        private string _rxVetName;
        public string RxVetName
        {
            set
            {
                SetProperty(ref _rxVetName, value);
            }
            get
            {
                return _rxVetName;
            }
        }

        private bool _rxPetNameVisible;
        public bool RxPetNameVisible
        {
            set
            {
                SetProperty(ref _rxPetNameVisible, value);
            }
            get
            {
                return _rxPetNameVisible;
            }
        }

        private bool _rxVetNameVisible;
        public bool RxVetNameVisible
        {
            set
            {
                SetProperty(ref _rxVetNameVisible, value);
            }
            get
            {
                return _rxVetNameVisible;
            }
        }

        private bool _rxPetVetViewVisible;
        public bool RxPetVetViewVisible
        {
            set
            {
                SetProperty(ref _rxPetVetViewVisible, value);
            }
            get
            {
                return _rxPetVetViewVisible;
            }
        }

        private string _itemCellaccessibilityText;
        /// <summary>
        /// Spoken description of the whole cell, built by SetAccessibilityText from the display
        /// properties.
        /// </summary>
        public string ItemCellAccessibilityText
        {
            set
            {
                SetProperty(ref _itemCellaccessibilityText, value);
            }
            get
            {
                return _itemCellaccessibilityText;
            }
        }
        #endregion

        /// <summary>
        /// The delivery, its status and its product must be non-null, since they are read without
        /// null checks (except for the pending Rx message). isFromCompleteCare is only used when
        /// opening the product detail screen.
        /// </summary>
        public RepeatItemInfoCellViewModel(RepeatDelivery delivery,
                                           Func<int, Task> updateQty,
                                           Func<RepeatDeliveryStatus, Task> statusUpdate,
                                           Action<string, string> showRecommendedProducts,
                                           bool isFromCompleteCare = false)
        {
            _repeatDelivery = delivery;
            _updateQtyAction = updateQty;
            _statusUpdateAction = statusUpdate;
            // From here on, _status and delivery.RepeatDeliveryStatus are the same object, so
            // edits made by the action methods are seen through the delivery too.
            _status = delivery.RepeatDeliveryStatus;
            _showRecommendedProducts = showRecommendedProducts;

            BrandText = _repeatDelivery.RepeatDeliveryProduct.BrandName;
            NameText = _repeatDelivery.RepeatDeliveryProduct.Name;
            ImageUrl = _repeatDelivery.RepeatDeliveryProduct.ImageUrl;
            // PriceText stays null when there is no repeat-delivery price, and the accessibility
            // text then leaves the price out.
            PriceText = _repeatDelivery.RepeatDeliveryProduct.UserPrice.PriceRepeatDelivery?.AsUSDollars();
            QuantityText = _repeatDelivery.RepeatDeliveryProduct.Quantity.ToString();
            ScheduleText = _status.ShipmentIntervalLabel;
            IsRxDelivery = delivery.IsRx;
            IsPendingRxDelivery = delivery.IsRepeatDeliveryPendingRx();

            // Priority is paused, then pending prescription, then the next ship date formatted as
            // abbreviated month and two-digit day; a suspended delivery shows Paused even when its
            // prescription is also pending.
            if (delivery.RepeatDeliveryStatus.RepeatDeliveryStatusId.Equals("suspended", StringComparison.CurrentCultureIgnoreCase))
                NextDeliveryText = Localization.strings.Paused.ToTitleCase();
            else if(IsPendingRxDelivery)
                NextDeliveryText = Localization.strings.Pending.ToTitleCase();
            else
                NextDeliveryText = _status.NextShipDate.ToString("MMM dd");
                
            // Always filled in, but shown only when IsLastChanceDateVisible below is true.
            LastChangeDateText = "Last day to make changes to this order is " + _status.ShipmentLastDateToChange.ToString("MMM dd");
            if (_status.RepeatDeliveryStatusId.Equals("suspended", StringComparison.CurrentCultureIgnoreCase))
                PauseButtonText = Localization.strings.Resume.ToTitleCase();
            else
                PauseButtonText = Localization.strings.Pause.ToTitleCase();

            // Must be set before the two visibility flags below, which read it.
            IsDiscontinued = delivery.RepeatDeliveryProduct.IsDiscontinued;
            var isActive = delivery.IsActive;
            IsSkipButtonVisible = isActive && !IsDiscontinued;
            // A default(DateTime) last-change date means none was given, so the line stays hidden
            // even for an active delivery.
            IsLastChanceDateVisible = isActive && _status.ShipmentLastDateToChange != default(DateTime);

            /*RX Changes*/
            RxPendingMessage = _repeatDelivery?.RepeatDeliveryStatus?.RxPendingMessage;
            // Derived from the message just read, so an empty message counts as no message.
            RxPendingMessageVisible = !string.IsNullOrEmpty(this.RxPendingMessage);
            RxVetName = _repeatDelivery.VetName;
            RxPetName = _repeatDelivery.PetName;
            // All three pet and vet flags follow IsRx alone, so the labels show even when the pet
            // or vet name is empty.
            RxPetNameVisible = _repeatDelivery.IsRx;
            RxVetNameVisible = _repeatDelivery.IsRx;
            RxPetVetViewVisible = _repeatDelivery.IsRx;

            // Fixed text, shown by the view for discontinued items; it is not localized.
            DiscontinuedMessage = "Your order is paused because the product is discontinued due to our new nutrition standard.";
            PauseButtonVisible = !IsDiscontinued;
            QuantityAndScheduleVisible = !IsDiscontinued;
            _isFromCompleteCare = isFromCompleteCare;
            // Has to run last, since it reads brand, name, price and every Rx property set above.
            SetAccessibilityText();
        }

        /// <summary>
        /// Joins the non-empty parts with trailing periods and no spaces. For brand "Brand", name
        /// "Food", no price and a non-Rx delivery the result is "Brand.Food.repeat delivery,,
        /// Double tap to Activate". The text is not rebuilt when the properties change later.
        /// </summary>
        private void SetAccessibilityText()
        {

            StringBuilder sb = new StringBuilder();

            sb.Append("");
            if (!string.IsNullOrEmpty(this.BrandText))
            {
                sb.Append(this.BrandText +  ".");
            }
            if (!string.IsNullOrEmpty(this.NameText))
            {
                sb.Append(this.NameText + ".");
            }
            if (!string.IsNullOrEmpty(this.PriceText))
            {
                sb.Append(this.PriceText + ".");
            }
            sb.Append("repeat delivery,");
            // The pet and vet labels follow the visibility flags, so an Rx delivery with no pet
            // name still adds "Pet Information:" with nothing after it.
            if (this.RxPetNameVisible)
            {
                sb.Append("Pet Information:");
                if (!string.IsNullOrEmpty(this.RxPetName))
                {
                    sb.Append(this.RxPetName + ".");
                }
            } 
            if (this.RxVetNameVisible)
            {
                sb.Append("Vet Information:");
                if (!string.IsNullOrEmpty(this.RxVetName))
                {
                    sb.Append(this.RxVetName + ".");
                }
            }
            if (this.RxPendingMessageVisible)
            {
                sb.Append(this.RxPendingMessage + ".");
            }
            sb.Append(", Double tap to Activate");
            this.ItemCellAccessibilityText = sb.ToString();
        }

        /// <summary>
        /// Asks for confirmation first; if the user cancels, nothing on the status changes.
        /// </summary>
        private Task PauseItem()
        {
            return Prompt(Localization.strings.Pause_Repeat_Delivery_Question,
                Localization.strings.pause_repeat_delivery_prompt,
                Localization.strings.Pause, async () =>
                {
                    // The status is changed in place and then sent; the owner callback decides how
                    // "pause" is applied.
                    _status.RepeatDeliveryStatusId = "pause";
                    await _statusUpdateAction(_status);

                    // Hidden only after the update call has finished, so a callback that throws
                    // leaves the buttons as they were.
                    IsSkipButtonVisible = false;
                    IsLastChanceDateVisible = false;
                });
        }

        /// <summary>
        /// Passes the current and replacement skus so the owner can show alternatives, which
        /// matters mostly for discontinued products.
        /// </summary>
        private void ShowRecommendedProducts()
        {
            _showRecommendedProducts?.Invoke(this._repeatDelivery.RepeatDeliveryProduct.Sku,
                this._repeatDelivery.RepeatDeliveryProduct.ReplacementSku);
        }

        /// <summary>
        /// Two-step reason picker: a primary reason, then an optional secondary one. Backing out of
        /// either sheet leaves the status untouched. For example "Shipping/Packaging" followed by
        /// "Delivery late/not consistent" sends "Shipping/Packaging | Delivery late/ not
        /// consistent", because the stored value differs from the caption shown.
        /// </summary>
        private async Task CancelItem()
        {
            // Captions are what the sheet shows and returns, so they are also the keys used to
            // find the chosen group again.
            var options = CancelOptions.Select(o => o.PrimaryReason.ButtonCaption).ToArray();
            var msg = "Select reason to cancel";
            var cancellationReason = await UserDialogs.Instance.ActionSheetAsync(msg, "Back", null, null, options);

            // The sheet's cancel button is labelled "Back", and choosing it returns that same
            // label.
            if (cancellationReason == "Back")
                return;

            // Single relies on every primary caption being distinct, and on the result being one
            // of them once "Back" has been excluded.
            var primarySelection = CancelOptions.Single(o => o.PrimaryReason.ButtonCaption == cancellationReason);

            // Groups with no secondary reasons give null here, which skips the second sheet.
            options = primarySelection.SecondaryReasons?.Select(o => o.ButtonCaption).ToArray();

            string secondaryCancellationReason = null;
            // The second sheet's cancel button is labelled "Cancel" and ends the flow with nothing
            // recorded.
            if (options != null)
            {
                msg = "Additional information";
                secondaryCancellationReason = await UserDialogs.Instance.ActionSheetAsync(msg, "Cancel", null, null, options);

                if (secondaryCancellationReason == "Cancel")
                    return;
            }

            // Null when the group has no secondary list or the caption matches nothing, and then
            // only the primary value is sent.
            var secondarySelectedDisplay = primarySelection.SecondaryReasons?.SingleOrDefault(o => o.ButtonCaption == secondaryCancellationReason);

            // The status id and the reason text are both set before the single update call, so the
            // owner receives them together.
            _status.RepeatDeliveryStatusId = "cancel";
            _status.CancellationReasonText = primarySelection.PrimaryReason.Value;
            if (secondarySelectedDisplay != null)
                _status.CancellationReasonText += " | " + secondarySelectedDisplay.Value;

            await _statusUpdateAction(_status);
        }

        /// <summary>
        /// Same confirm-then-update pattern as PauseItem, with the "skipNext" status id; no button
        /// visibility changes here.
        /// </summary>
        private Task SkipItem()
        {
            return Prompt(Localization.strings.Skip_Next_Repeat_Delivery_Question,
                Localization.strings.skip_next_repeat_delivery_prompt,
                Localization.strings.Skip_Next, async () =>
                {
                    _status.RepeatDeliveryStatusId = "skipNext";
                    await _statusUpdateAction(_status);
                });
        }

        /// <summary>
        /// Offers three choices: order today, keep the next ship date (shown with the year), or
        /// cancel. Each one goes through FinishResumeItem with true, false or null.
        /// </summary>
        private void ResumeItem()
        {
            var config = new ActionSheetConfig
            {
                Title = Localization.strings.Resume_Repeat_Delivery,
                Message = Localization.strings.resume_repeat_delivery_prompt,
            };

            config.Add(Localization.strings.Place_Order_Today, async () => await FinishResumeItem(true));
            config.Add(Localization.strings.Place_Order + " " + _status.NextShipDate.ToString("MMM dd, yyyy"),
                async () => await FinishResumeItem(false));
            // The cancel choice passes null, so FinishResumeItem returns without touching the
            // status.
            config.Add(Localization.strings.cancel_text, async () => await FinishResumeItem(null));

            UserDialogs.Instance.ActionSheet(config);
        }

        /// <summary>
        /// resumeNow true means place the order today, and false means resume on the existing next
        /// ship date.
        /// </summary>
        private async Task FinishResumeItem(bool? resumeNow)
        {
            if (!resumeNow.HasValue)
                return;

            // ResumeNow must be set together with the "resume" id so the owner gets both in one
            // update.
            _status.ResumeNow = resumeNow.Value;
            _status.RepeatDeliveryStatusId = "resume";
            await _statusUpdateAction(_status);

            // After resuming, skip and the last-change date are shown again without checking
            // IsDiscontinued or the stored date.
            IsSkipButtonVisible = true;
            IsLastChanceDateVisible = true;
        }

        /// <summary>
        /// Pending-prescription deliveries cannot change schedule, so this returns a completed task
        /// without navigating.
        /// </summary>
        private Task ShowSchedule()
        {
            if (IsPendingRxDelivery) return Task.CompletedTask;
            return NavigationService.Navigate<RepeatDeliveryCadenceOptionListViewModel, RepeatDelivery>(_repeatDelivery);
        }

        /// <summary>
        /// Prescription deliveries never open the quantity picker.
        /// </summary>
        private void ShowQtyPicker()
        {
            if (IsRxDelivery) return;
            DialogUtility.ShowQtyPickerDialog(SetQty);
        }

        /// <summary>
        /// Forwards the picked quantity to the owner unchanged; QuantityText is not updated here.
        /// </summary>
        private Task SetQty(int qty)
        {
            return _updateQtyAction(qty);
        }

        /// <summary>
        /// Named list types used only by the cancellation reason table.
        /// </summary>
        private class ReasonGroups : List<ReasonGroup> { }
        private class Reasons : List<Reason> { }
        private class ReasonGroup
        {
            public Reason PrimaryReason { get; set; }
            public Reasons SecondaryReasons { get; set; }
        }

        /// <summary>
        /// A cancellation reason: Value is the text sent in CancellationReasonText, and Display is
        /// an optional caption shown to the user instead.
        /// </summary>
        private class Reason
        {
            public Reason(string value)
                : this(value, null)
            {
            }

            public Reason(string value, string display)
            {
                Value = value;
                Display = display;
            }

            public string Value { get; set; }

            public string Display { get; set; }

            /// <summary>
            /// Falls back to Value when no display text was given, so most reasons show exactly
            /// what is sent.
            /// </summary>
            public string ButtonCaption => Display ?? Value;
        }

        /// <summary>
        /// Shows a confirm dialog with a localized cancel button and runs okAction on confirm or
        /// cancelAction (if any) on decline. The returned task completes once the chosen action has
        /// been invoked.
        /// </summary>
        private async Task Prompt(string title, string message, string okText, Action okAction, Action cancelAction = null)
        {
            var confirmConfig = new ConfirmConfig
            {
                Title = title,
                Message = message,
                OkText = okText,
                CancelText = Localization.strings.cancel_text
            };

            var result = await UserDialogs.Instance.ConfirmAsync(confirmConfig);
            if (result)
                okAction();
            else
                cancelAction?.Invoke();
        }

        /// <summary>
        /// Opens product detail for this sku, and passes the complete-care flag into both setup
        /// fields.
        /// </summary>
        private Task DoGoToPDP()
        {
            return NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(new ProductDetailSetup
            {
                Id = _repeatDelivery.RepeatDeliveryProduct.Sku,
                IsFromCompleteCare = _isFromCompleteCare,
                CompleteCareViewProduct = _isFromCompleteCare
            });
        }
    }
}
