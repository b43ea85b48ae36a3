/*
 * Turns a RepeatDelivery into the strings and flags that one repeat-delivery row shows. The
 * constructor does all the work: it copies product and Rx details, derives the pending, paused,
 * editable and visibility states, then builds the screen-reader text from those values. Every
 * property except Status raises change notifications, but nothing recomputes the derived values
 * afterwards, so setting a property later changes only that property. The order of assignments in
 * the constructor matters, because later lines read properties that earlier lines set.
 */
using System;
using System.Text;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.RepeatDelivery
{
    public class RepeatDeliveryInformationDisplayModel : ObservableObject
    {
        #region Private Members

        private string _nextDeliveryText;
        private string _pauseButtonText;
        private bool _isPendingRxDelivery;
        private bool _isNextButtonVisible;
        private bool _isPauseButtonVisible;
        private bool _isDiscontinued;
        private bool _isLastChanceDateVisible;
        private bool _isFreshPetProduct;
        private string _nameText;
        private string _imageUrl;
        private string _errorText;
        private string _itemAccessibilityText;
        private string _quantityScheduleHeaderText;
        private bool _rxPetVetViewVisible;
        private bool _rxVetNameVisible;
        private bool _rxPetNameVisible;
        private string _rxVetName;
        private string _rxPetName;
        private bool _rxPendingMessageVisible;
        private string _rxPendingMessage;
        private bool _isRxDelivery;
        private string _scheduleText;
        private string _quantityText;
        private string _lastChangeDateText;
        private string _priceText;
        private string _discontinuedMessage;
        private string _brandText;
        private string _feedingInstructions;
        private string _deliveryInstructions;
        private bool _quantityAndScheduleVisible;
        private bool _isShippingAddressEditable;

        public bool QuantityAndScheduleVisible
        {
            get => _quantityAndScheduleVisible;
            set => SetProperty(ref _quantityAndScheduleVisible, value);
        }

        public string DiscontinuedMessage
        {
            get => _discontinuedMessage;
            set => SetProperty(ref _discontinuedMessage, value);
        }

        public string BrandText
        {
            get => _brandText;
            set => SetProperty(ref _brandText, value);
        }

        public string NameText
        {
            get => _nameText;
            set => SetProperty(ref _nameText, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public string PriceText
        {
            get => _priceText;
            set => SetProperty(ref _priceText, value);
        }

        public string LastChangeDateText
        {
            get => _lastChangeDateText;
            set => SetProperty(ref _lastChangeDateText, value);
        }

        public string QuantityScheduleHeaderText
        {
            get => _quantityScheduleHeaderText;
            set => SetProperty(ref _quantityScheduleHeaderText, value);
        }

        public string QuantityText
        {
            get => _quantityText;
            set => SetProperty(ref _quantityText, value);
        }

        public string ScheduleText
        {
            get => _scheduleText;
            set => SetProperty(ref _scheduleText, value);
        }

        public bool IsRxDelivery
        {
            get => _isRxDelivery;
            set => SetProperty(ref _isRxDelivery, value);
        }

        public bool IsShippingAddressEditable
        {
            get => _isShippingAddressEditable;
            set => SetProperty(ref _isShippingAddressEditable, value);
        }

        public bool IsFreshPetProduct
        {
            get => _isFreshPetProduct;
            set => SetProperty(ref _isFreshPetProduct, value);
        }

        public string RxPendingMessage
        {
            get => _rxPendingMessage;
            set => SetProperty(ref _rxPendingMessage, value);
        }

        public bool RxPendingMessageVisible
        {
            get => _rxPendingMessageVisible;
            set => SetProperty(ref _rxPendingMessageVisible, value);
        }

        public string RxPetName
        {
            get => _rxPetName;
            set => SetProperty(ref _rxPetName, value);
        }

        public string RxVetName
        {
            get => _rxVetName;
            set => SetProperty(ref _rxVetName, value);
        }

        public bool RxPetNameVisible
        {
            get => _rxPetNameVisible;
            set => SetProperty(ref _rxPetNameVisible, value);
        }

        public bool RxVetNameVisible
        {
            get => _rxVetNameVisible;
            set => SetProperty(ref _rxVetNameVisible, value);
        }

        public bool RxPetVetViewVisible
        {
            get => _rxPetVetViewVisible;
            set => SetProperty(ref _rxPetVetViewVisible, value);
        }

        public string ItemAccessibilityText
        {
            get => _itemAccessibilityText;
            set => SetProperty(ref _itemAccessibilityText, value);
        }

        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        public string FeedingInstructions
        {
            get => _feedingInstructions;
            set => SetProperty(ref _feedingInstructions, value);
        }

        public string DeliveryInstructions
        {
            get => _deliveryInstructions;
            set => SetProperty(ref _deliveryInstructions, value);
        }

        #endregion // Private Members

        #region Public Members

        /// <summary>
        /// Set once in the constructor and read directly for the schedule label, the dates and the
        /// status id, so it must not be null.
        /// </summary>
        public RepeatDeliveryStatus Status { get; }

        public string NextDeliveryText
        {
            get => _nextDeliveryText;
            set => SetProperty(ref _nextDeliveryText, value);
        }

        public string PauseButtonText
        {
            get => _pauseButtonText;
            set => SetProperty(ref _pauseButtonText, value);
        }

        public bool IsPendingRxDelivery
        {
            get => _isPendingRxDelivery;
            set => SetProperty(ref _isPendingRxDelivery, value);
        }

        public bool IsNextButtonVisible
        {
            get => _isNextButtonVisible;
            set => SetProperty(ref _isNextButtonVisible, value);
        }

        public bool IsPauseButtonVisible
        {
            get => _isPauseButtonVisible;
            set => SetProperty(ref _isPauseButtonVisible, value);
        }

        public bool IsLastChanceDateVisible
        {
            get => _isLastChanceDateVisible;
            set => SetProperty(ref _isLastChanceDateVisible, value);
        }

        public bool IsDiscontinued
        {
            get => _isDiscontinued;
            set => SetProperty(ref _isDiscontinued, value);
        }

        #endregion // Public Members

        #region Construction and Destruction

        /// <summary>
        /// Besides the argument itself, RepeatDeliveryProduct, its UserPrice, RepeatDeliveryStatus
        /// and its RepeatDeliveryStatusId are all dereferenced without guards. A null argument
        /// throws a plain Exception rather than ArgumentNullException.
        /// </summary>
        public RepeatDeliveryInformationDisplayModel(Solvonix.Core.Entities.Models.Shared.RepeatDelivery repeatDelivery)
        {
            if (repeatDelivery == null)
                throw new Exception("RepeatDelivery can not be null");

            Status = repeatDelivery.RepeatDeliveryStatus;

            BrandText = repeatDelivery.RepeatDeliveryProduct.BrandName;
            NameText = repeatDelivery.RepeatDeliveryProduct.Name;
            ImageUrl = repeatDelivery.RepeatDeliveryProduct.ImageUrl;
            // When PriceRepeatDelivery is null, PriceText is null and SetAccessibilityText skips
            // the price.
            PriceText = repeatDelivery.RepeatDeliveryProduct.UserPrice.PriceRepeatDelivery?.AsUSDollars();
            IsFreshPetProduct = repeatDelivery.IsFreshPetItem;
            QuantityText = repeatDelivery.RepeatDeliveryProduct.Quantity.ToString();
            ScheduleText = Status.ShipmentIntervalLabel;
            IsRxDelivery = repeatDelivery.IsRx;
            ErrorText = repeatDelivery.ErrorText;
            FeedingInstructions = repeatDelivery.FeedingInstructions;
            DeliveryInstructions = repeatDelivery.DeliveryInstructions;
            // Pending means an Rx delivery whose NextShipDate still equals default(DateTime).
            // Example: IsRx true with an unset date gives true, and NextDeliveryText then shows
            // PendingText instead of a date.
            IsPendingRxDelivery = repeatDelivery.IsRx && (repeatDelivery.RepeatDeliveryStatus?.NextShipDate ?? default(DateTime)) == default(DateTime);
            // Repeats the pending test and adds FreshPet items, so IsFreshPetProduct must already
            // be assigned above. Example: a non-Rx FreshPet item is editable, while a non-FreshPet
            // Rx item with a scheduled date is not.
            IsShippingAddressEditable = (repeatDelivery.IsRx && (repeatDelivery.RepeatDeliveryStatus?.NextShipDate ?? default(DateTime)) == default(DateTime)) ||
                                        IsFreshPetProduct;
            // FreshPet rows get a schedule-only header, and all other rows get the
            // quantity-and-schedule header.
            QuantityScheduleHeaderText = IsFreshPetProduct ? AppResources.ScheduleText : AppResources.QuantityScheduleText;
            // Formats the last change date as an abbreviated month name and a two-digit day in the
            // current culture, then fills the resource's format item with it.
            LastChangeDateText = string.Format(AppResources.LastDayMakeChangesOrderText,
                Status.ShipmentLastDateToChange.ToString(@"MMM dd"));
            // Checks three cases in order: a suspended status id (matched case-insensitively)
            // shows PausedText, a pending Rx delivery shows PendingText, and anything else shows
            // the next ship date as month and day. A suspended Rx delivery with no date therefore
            // shows PausedText. RepeatDeliveryStatusId must be non-null, or Equals throws.
            NextDeliveryText = Status.RepeatDeliveryStatusId.Equals("suspended", StringComparison.CurrentCultureIgnoreCase)
                ? AppResources.PausedText
                : IsPendingRxDelivery ? AppResources.PendingText : Status.NextShipDate.ToString(@"MMM dd");
            // Uses the same suspended test, so the button offers Resume on a paused delivery and
            // Pause on any other.
            PauseButtonText = Status.RepeatDeliveryStatusId.Equals("suspended", StringComparison.CurrentCultureIgnoreCase)
                ? AppResources.ResumeText
                : AppResources.PauseText;
            // Assigned before the button and quantity flags that read it.
            IsDiscontinued = repeatDelivery.RepeatDeliveryProduct.IsDiscontinued;
            // Next needs a delivery that is active and not discontinued. Pause ignores IsActive
            // and is hidden only for discontinued products, so an inactive delivery can still show
            // Pause or Resume.
            IsNextButtonVisible = repeatDelivery.IsActive && !IsDiscontinued;
            IsPauseButtonVisible = !IsDiscontinued;
            // Hidden when the delivery is inactive or no last change date is set (it still equals
            // the default DateTime).
            IsLastChanceDateVisible = repeatDelivery.IsActive && Status.ShipmentLastDateToChange != default;
            // Assigned before its visibility flag, which tests it with IsBlank.
            RxPendingMessage = repeatDelivery.RepeatDeliveryStatus?.RxPendingMessage;
            RxPendingMessageVisible = !RxPendingMessage.IsBlank();
            RxVetName = repeatDelivery.VetName;
            RxPetName = repeatDelivery.PetName;
            // All three Rx flags follow IsRx alone, whether or not the names are present.
            RxPetNameVisible = repeatDelivery.IsRx;
            RxVetNameVisible = repeatDelivery.IsRx;
            RxPetVetViewVisible = repeatDelivery.IsRx;
            // Built for every delivery, whatever IsDiscontinued is. The first two resource texts
            // join with no separator, and a comma comes before the button action text.
            DiscontinuedMessage = AppResources.OrderPausedProductDiscontinuedText +
                                  AppResources.SeeRecommendedReplacementText + "," +
                                  AppResources.ButtonActionAccessibilityText;
            QuantityAndScheduleVisible = !IsDiscontinued;
            // Runs last because it reads the brand, name and price and the Rx values set above;
            // called earlier, it would miss values not yet assigned.
            SetAccessibilityText();
        }

        #endregion // Construction and Destruction

        #region Private Helpers
        /// <summary>
        /// Appends in order: a leading comma; brand, name and price, each followed by a period when
        /// non-empty; the repeat delivery text and a comma; the pet and vet labels with their names
        /// when Rx; the pending message when visible; then a comma and the button action text.
        /// Example: brand B, name N, no price, non-Rx and no pending message gives ",B.N.", then
        /// the repeat delivery text, then ",," and the button action text.
        /// </summary>
        private void SetAccessibilityText()
        {
            StringBuilder accessibilityBuilder = new StringBuilder();
            accessibilityBuilder.Append("" + ",");
            if (!String.IsNullOrEmpty(BrandText))
                accessibilityBuilder.Append(BrandText + ".");
            if (!String.IsNullOrEmpty(NameText))
                accessibilityBuilder.Append(NameText + ".");
            if (!String.IsNullOrEmpty(PriceText))
                accessibilityBuilder.Append(PriceText + ".");

            accessibilityBuilder.Append(AppResources.RepeatDeliveryText + ",");
            // The label is appended even when the name is empty, so an Rx row with no pet name
            // reads the pet label directly followed by the vet label.
            if (RxPetNameVisible)
            {
                accessibilityBuilder.Append(AppResources.PetInformationText + ":");
                if (!String.IsNullOrEmpty(RxPetName))
                    accessibilityBuilder.Append(RxPetName + ".");
            }
            if (RxVetNameVisible)
            {
                accessibilityBuilder.Append(AppResources.VetInformationText + ":");
                if (!String.IsNullOrEmpty(RxVetName))
                    accessibilityBuilder.Append(RxVetName + ".");
            }
            if (RxPendingMessageVisible)
                accessibilityBuilder.Append(RxPendingMessage + ".");

            accessibilityBuilder.Append("," + AppResources.ButtonActionAccessibilityText);

            // Computed only here, so later property changes do not rebuild it.
            ItemAccessibilityText = accessibilityBuilder.ToString();
        }

        #endregion // Private Helpers
    }
}
