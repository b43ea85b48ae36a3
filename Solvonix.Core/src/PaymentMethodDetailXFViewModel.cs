/*
 * Backs a Xamarin.Forms screen for adding a new payment card or viewing an existing one, with a
 * billing address that is either typed in or copied from the shipping address. Init stores the
 * shipping address and locks the form for cards that already have an Id, then RefreshViewAsync
 * fills the cells and decides which address options show. Every validated cell is given
 * SaveCommand, so edits feed back into its can-execute state. DoSaveAsync validates, builds the
 * card through CreatePaymentMethodAsync, gets a token from the payment service and routes the
 * result to checkout, a repeat-delivery order or the account. For an existing card, saving and
 * deleting both end in DoDeleteAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using Migration.Core.Attributes;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Acr.UserDialogs;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class PaymentMethodDetailXFViewModel : BaseViewModel<PaymentMethodParameter, PaymentMethodResult>
    {
        /// <summary>
        /// Shipping address from the navigation parameter. The refresh, the save validation and
        /// CreatePaymentMethodAsync read it when the billing address is copied from shipping.
        /// </summary>
        private ShippingAddrress _shippingAddress;

        public EntryCellViewModel NameEntry { get; set; }

        public EntryCellViewModel CardNumberEntry { get; set; }

        public ExpirationPickerCellViewModel ExpireEntry { get; set; }

        public EntryCellViewModel CvvEntry { get; set; }

        public EntryCellViewModel AddressLine1Entry { get; set; }

        public EntryCellViewModel AddressLine2Entry { get; set; }

        public EntryCellViewModel CityEntry { get; set; }

        public EntryCellViewModel StateEntry { get; set; }

        public StateDropDownCellViewModel StateDropDown { get; set; }

        public EntryCellViewModel ZipEntry { get; set; }

        private bool _addressSameAsPal;

        public bool AddressSameAsPals_depreicated
        {
            get => _addressSameAsPal;
            set
            {
                SetProperty(ref _addressSameAsPal, value);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        bool _IsCopyShippingToBilling;
        /// <summary>
        /// Decides which billing address is saved: when true and a shipping address exists,
        /// CreatePaymentMethodAsync copies the shipping address and DoSaveAsync passes the five
        /// address cells to validation. Each change makes SaveCommand re-evaluate whether it can
        /// run.
        /// </summary>
        public bool IsCopyShippingToBilling
        {
            get => _IsCopyShippingToBilling;
            set
            {
                SetProperty(ref _IsCopyShippingToBilling, value);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isDefaultPayment;

        public bool IsDefaultPayment
        {
            get => _isDefaultPayment;
            set => SetProperty(ref _isDefaultPayment, value);
        }

        private string _palsAddressName;

        /// <summary>
        /// One of three summary lines: name, then "Street1 Street2", then "City, State Zip".
        /// RefreshViewAsync fills them from the associated address and, for guests, overwrites them
        /// with the shipping address.
        /// </summary>
        public string PalsAddressName
        {
            get => _palsAddressName;
            set => SetProperty(ref _palsAddressName, value);
        }

        private string _palsAddressLine1;

        public string PalsAddressLine1
        {
            get => _palsAddressLine1;
            set => SetProperty(ref _palsAddressLine1, value);
        }

        private string _palsAddressLine2;

        public string PalsAddressLine2
        {
            get => _palsAddressLine2;
            set => SetProperty(ref _palsAddressLine2, value);
        }

        public bool _isDeleteCardVisible;
        public bool IsDeleteCardVisible
        {
            get => _isDeleteCardVisible;
            set => SetProperty(ref _isDeleteCardVisible, value);
        }

        private string _billAddressIsSameText;

        public string BillAddressIsSameText
        {
            get => _billAddressIsSameText;
            set => SetProperty(ref _billAddressIsSameText, value);
        }

        private bool _isGuestUser;
        public bool IsGuestUser
        {
            get => _isGuestUser;
            set
            {
                SetProperty(ref _isGuestUser, value);
            }
        }

        private bool _isForcingShowExpirationPicker;

        public bool IsForcingShowExpirationPicker
        {
            get => _isForcingShowExpirationPicker;
            set => SetProperty(ref _isForcingShowExpirationPicker, value);
        }

        private bool _existingPaymentMethod;

        public bool ExistingPaymentMethod
        {
            get => _existingPaymentMethod;
            set => SetProperty(ref _existingPaymentMethod, value);
        }

        /// <summary>
        /// Derived on each read from ExistingPaymentMethod.
        /// </summary>
        public bool NotExistingPaymentMethod => !ExistingPaymentMethod;

        private bool _isDefaultPaymentMethodVisible;

        public bool IsDefaultPaymentMethodVisible
        {
            get => _isDefaultPaymentMethodVisible;
            set => SetProperty(ref _isDefaultPaymentMethodVisible, value);
        }

        private bool _isBopusOptionHidden;

        /// <summary>
        /// Setting this also sets IsPalsWrapperEnabled to the same value, so the two match whenever
        /// the change goes through this property.
        /// </summary>
        public bool IsBopusOptionHidden
        {
            get => _isBopusOptionHidden;
            set
            {
                this.SetProperty(ref this._isBopusOptionHidden, value);
                IsPalsWrapperEnabled = value;
            }
        }

        private bool _isPalsWrapperEnabled;

        public bool IsPalsWrapperEnabled
        {
            get => _isPalsWrapperEnabled;
            set => this.SetProperty(ref this._isPalsWrapperEnabled, value);
        }

        private string _checkBoxAccessibilityText;

        public string CheckBoxAccessibilityText
        {
            get => _checkBoxAccessibilityText;
            set => this.SetProperty(ref this._checkBoxAccessibilityText, value);
        }

        private bool _isCopyFromShippingCheckBoxVisible;

        /// <summary>
        /// Set at the end of RefreshViewAsync. It is true only when copying from shipping is on and
        /// the cart is not BOPUS-only.
        /// </summary>
        public bool IsCopyFromShippingCheckBoxVisible
        {
            get => _isCopyFromShippingCheckBoxVisible; 
            set => this.SetProperty(ref this._isCopyFromShippingCheckBoxVisible, value);
        }

        private bool _isApplePay;

        public bool IsApplePay
        {
            get => _isApplePay;
            set => SetProperty(ref _isApplePay, value);
        }

        public bool IsDefaultPaymentMethodInvisible => !IsDefaultPaymentMethodVisible;


        public string ApplePayText => "Apple Pay";

        /// <summary>
        /// The billing address to show, and to save for logged-in users who copy it. It is the
        /// card's own address or, at checkout, a copy of the shipping address when the card has
        /// none and the shipping address has a street and zip.
        /// </summary>
        private Address _associatedAddress;
        private bool HasAssociatedAddress => _associatedAddress != null;

        private IMvxCommand _saveCommand;
        private IMvxCommand _deleteCommand;
        private IMvxCommand _addressSameAsPalsChangedCommand;
        private IMvxCommand _defaultPaymentSelectionChangedCommand;
        private IMvxCommand _canSaveDataChangedCommand;
        private IMvxCommand _showCvvInstructionsCommand;
        private IMvxCommand _copyBillingToShippingAddrCommand;

        /// <summary>
        /// Each command is created on first read and reused after that, so the bindings and the
        /// cells that were handed SaveCommand share one instance.
        /// </summary>
        public IMvxCommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync));
        public IMvxCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new MvxAsyncCommand(DoDeleteAsync));
        public IMvxCommand AddressSameAsPalsChangedCommand_depricated => _addressSameAsPalsChangedCommand ?? (_addressSameAsPalsChangedCommand = new MvxCommand(() => AddressSameAsPals_depreicated = !AddressSameAsPals_depreicated));
        /// <summary>
        /// Flips the default flag, then announces the new state for screen readers after a short
        /// delay.
        /// </summary>
        public IMvxCommand DefaultPaymentSelectionChangedCommand => _defaultPaymentSelectionChangedCommand ?? (_defaultPaymentSelectionChangedCommand =
                                                                        new MvxCommand(() =>
                                                                        {
                                                                            IsDefaultPayment = !IsDefaultPayment;                                            
                                                                            SpeakOutCheckBoxActions();
                                                                        }));
        public IMvxCommand CanSaveDataChangedCommand => _canSaveDataChangedCommand ?? (_canSaveDataChangedCommand = new MvxCommand(CanSaveDataChanged));
        public IMvxCommand ShowCvvInstructionsCommand => _showCvvInstructionsCommand ?? (_showCvvInstructionsCommand = new MvxCommand(() =>
            UserDialogs.Alert(strings.CVV_Help_Message, strings.CVV_Help_Title, strings.OK)));
        public IMvxCommand CopyBillingToShippingAddrCommand => _copyBillingToShippingAddrCommand ?? (_copyBillingToShippingAddrCommand =
                                                                new MvxCommand(() => IsCopyShippingToBilling = !IsCopyShippingToBilling));


        /// <summary>
        /// When true, DoDeleteAsync skips the confirmation dialog and passes true to the account
        /// delete call; DoSaveAsync sets it before removing an existing card.
        /// </summary>
        public bool setDefaultPayment = false;

        /// <summary>
        /// Builds every form cell up front. Required fields get a trailing "*" label, a validation
        /// rule delegate and SaveCommand, while the optional second address line gets a hint text
        /// instead of a rule. Guest status is read once here from the login state.
        /// </summary>
        public PaymentMethodDetailXFViewModel(IAggregatedServices aggregratedService) : base(aggregratedService)
        {
            NameEntry = new EntryCellViewModel(strings.NAME_ON_CARD + "*", NotNullRule, SaveCommand);
            CardNumberEntry = new EntryCellViewModel(strings.CARD_NUMBER + "*", ValidCardRule, SaveCommand)
            {
                InputType = TextInputType.Numeric,
                HintText = "",
                TempHintText = ""
            };
            CvvEntry = new EntryCellViewModel(strings.CVV + "*", ValidCvvRule, SaveCommand)
            {
                InputType = TextInputType.Numeric,
                MaxLength = 4
            };
            // The expiration picker takes only SaveCommand, with no rule; DoSaveAsync checks it
            // separately through IsValidExpirationDate.
            ExpireEntry = new ExpirationPickerCellViewModel(SaveCommand);
            AddressLine1Entry = new EntryCellViewModel(strings.Address.ToUpper() + "*", NotNullRule, SaveCommand);
            AddressLine2Entry = new EntryCellViewModel(strings.Line_2, strings.Line_2_Hint, string.Empty);
            CityEntry = new EntryCellViewModel(strings.City.ToUpper() + "*", NotNullRule, SaveCommand);
            StateEntry = new EntryCellViewModel(strings.State.ToUpper() + "*", NotNullRule, SaveCommand);
            // The state drop-down writes its choice into StateEntry, which is the cell that is
            // validated and saved.
            StateDropDown = new StateDropDownCellViewModel(HandleStateSelected);
            ZipEntry = new EntryCellViewModel(strings.Zip_Code.ToUpper() + "*", ValidZipRule, SaveCommand) { InputType = TextInputType.Zip };
            IsGuestUser = !AccountService.IsUserLoggedIn;
            BillAddressIsSameText = strings.Same_as_Shipping_Address;
            SetCheckBoxAccessibility();
            SetEditBoxAccessibility();
            
        }

        /// <summary>
        /// Marks every cell, including the expiration picker, as hosted in a Forms view.
        /// </summary>
        private void SetEditBoxAccessibility()
        {
            NameEntry.IsFromXFView = true;
            CardNumberEntry.IsFromXFView = true;
            CvvEntry.IsFromXFView = true;
            AddressLine1Entry.IsFromXFView = true;
            AddressLine2Entry.IsFromXFView = true;
            CityEntry.IsFromXFView = true;
            StateEntry.IsFromXFView = true;
            ZipEntry.IsFromXFView = true;
            ExpireEntry.IsFromXFView = true;
        }

        /// <summary>
        /// Runs from the constructor, before Init sets IsDefaultPayment, so a fresh instance gets
        /// the "Not Checked" wording.
        /// </summary>
        private void SetCheckBoxAccessibility()
        {
            CheckBoxAccessibilityText = (IsDefaultPayment ? "Checked," : "Not Checked,") + " ,Check box " +
                                   ",Double tap to toggle";
        }
        /// <summary>
        /// Declared async void, so callers don't wait for it. It pauses 150 ms, then announces
        /// "Checked" or "UnChecked" from the flag's value at that moment.
        /// </summary>
        private async void SpeakOutCheckBoxActions()
        {
            await Task.Delay(150);
            string announceString = IsDefaultPayment ? "Checked" : "UnChecked";            
            PlatformService.AccessibilityAnnouncement(announceString);
        }

        /// <summary>
        /// An existing card is one whose PaymentMethod has a non-empty Id. For such a card every
        /// editable cell is disabled and the expiration arrow is hidden, so the screen only shows
        /// the card. A new card gets a title that depends on whether the user is logged in. The
        /// shipping address is stored before the refresh because the refresh reads it.
        /// </summary>
        protected override Task Init(PaymentMethodParameter parameter)
        {
            IsApplePay = parameter.PaymentMethod?.IsApplePay ?? false;
            ExistingPaymentMethod = !string.IsNullOrEmpty(parameter.PaymentMethod.Id);
            if (ExistingPaymentMethod == false)
            {
                ViewTitle = (AccountService.IsUserLoggedIn ? strings.new_card : strings.add_card).ToTitleCase();
            }
            else
            {
                ViewTitle = strings.card_info.ToTitleCase();
            }
            NameEntry.Enabled = !ExistingPaymentMethod;
            CardNumberEntry.Enabled = !ExistingPaymentMethod;
            CvvEntry.Enabled = !ExistingPaymentMethod;
            ExpireEntry.ShowArrowImage = !ExistingPaymentMethod;
            AddressLine1Entry.Enabled = !ExistingPaymentMethod;
            AddressLine2Entry.Enabled = !ExistingPaymentMethod;
            CityEntry.Enabled = !ExistingPaymentMethod;
            StateEntry.Enabled = !ExistingPaymentMethod;
            StateDropDown.Enabled = !ExistingPaymentMethod;
            ZipEntry.Enabled = !ExistingPaymentMethod;
            _shippingAddress = parameter.ShippingAddrress;

            return RefreshViewAsync(parameter);
        }

        /// <summary>
        /// Runs the fill inside GetFromApi and hands it a second delegate that re-runs this whole
        /// refresh with the same parameter. Order matters: the associated address is settled first,
        /// then the summary lines and cells, then the guest override, and last the default, BOPUS
        /// and copy flags that depend on them.
        /// </summary>
        Task RefreshViewAsync(PaymentMethodParameter parameter)
        {
            return GetFromApi(
                    async () =>
                    {
                        var paymentMethod = parameter.PaymentMethod;
                        IsApplePay = parameter.PaymentMethod.IsApplePay;
                        _associatedAddress = paymentMethod.Address;
                        // A card without an address borrows the shipping address only at checkout,
                        // and only when the shipping address has both a street and a zip.
                        if (_associatedAddress == null && parameter.EntryPoint == WalletEntryPoint.Checkout)
                        {
                            if (!string.IsNullOrEmpty(_shippingAddress?.Street1))
                                if (!string.IsNullOrEmpty(_shippingAddress?.Zip))
                                    _associatedAddress = new Address(_shippingAddress);
                        }

                        // A missing name becomes an empty string. A null street, city, state or
                        // zip adds nothing to the joined lines, because string concatenation
                        // treats null as empty.
                        if (HasAssociatedAddress)
                        {
                            string tmpName = _associatedAddress.Name != null
                                ? _associatedAddress.Name.FirstName + " " + _associatedAddress.Name.LastName
                                : string.Empty;
                            PalsAddressName = tmpName;
                            PalsAddressLine1 = _associatedAddress.Street1 + " " + _associatedAddress.Street2;
                            PalsAddressLine2 = _associatedAddress.City + ", " + _associatedAddress.State + " " +
                                               _associatedAddress.Zip;
                        }

                        NameEntry.Value = paymentMethod.FullName;
                        // A mask longer than 4 characters is shown as given, while a shorter mask
                        // such as "1234" becomes "****1234". A card with no Id leaves the number
                        // cell untouched.
                        if (!string.IsNullOrEmpty(paymentMethod.Id) && !string.IsNullOrEmpty(paymentMethod.Mask))
                        {
                            if (paymentMethod.Mask.Length > 4)
                            {
                                CardNumberEntry.Value = paymentMethod.Mask;

                            }
                            else
                            {
                                CardNumberEntry.Value = "****" + paymentMethod.Mask;

                            }
                        }

                        // Existing cards show a fixed "***" placeholder; new cards start with an
                        // empty CVV.
                        CvvEntry.Value = ExistingPaymentMethod ? "***" : string.Empty;
                        IsDeleteCardVisible = ExistingPaymentMethod;
                        IsDefaultPayment = paymentMethod.IsDefaultPayment;

                        // The null-conditional reads leave the address cells null when there is no
                        // associated address.
                        AddressLine1Entry.Value = _associatedAddress?.Street1;
                        AddressLine2Entry.Value = _associatedAddress?.Street2;
                        CityEntry.Value = _associatedAddress?.City;
                        StateEntry.Value = _associatedAddress?.State;
                        ZipEntry.Value = _associatedAddress?.Zip;
                        // DateTime.MinValue marks a card without an expiration, so the picker
                        // keeps its own default.
                        if (paymentMethod.Expiration != DateTime.MinValue)
                        {
                            ExpireEntry.SetYear(paymentMethod.Expiration.Year);
                            ExpireEntry.SetMonth(paymentMethod.Expiration.Month);
                        }

                        // Guest users see the shipping address in place of the billing address.
                        if (AccountService.IsUserLoggedIn == false &&
                            _shippingAddress != null)
                        {
                            string tmpName = _shippingAddress.Name != null
                                ? _shippingAddress.Name.FirstName + " " + _shippingAddress.Name.LastName
                                : string.Empty;
                            PalsAddressName = tmpName;
                            PalsAddressLine1 = _shippingAddress.Street1 + " " + _shippingAddress.Street2;
                            PalsAddressLine2 = _shippingAddress.City + ", " + _shippingAddress.State + " " +
                                               _shippingAddress.Zip;
                        }
                        ExistingPaymentMethod = !string.IsNullOrEmpty(parameter.PaymentMethod.Id);
                        // The default-payment option is offered only for new cards of logged-in
                        // users.
                        IsDefaultPaymentMethodVisible = !ExistingPaymentMethod && !IsGuestUser;

                        IsDefaultPayment = parameter.PaymentMethod.IsDefaultPayment;
                        // Example: a new card whose associated address has a street and zip, in a
                        // cart that is not BOPUS-only, sets IsBopusOptionHidden, and with it
                        // IsPalsWrapperEnabled, to true. If any of these conditions fails, both
                        // are set to false.
                        if(!ExistingPaymentMethod && parameter.IsBopusOnlyCart == false &&
                            !string.IsNullOrEmpty(_associatedAddress?.Street1) &&
                           !string.IsNullOrEmpty(_associatedAddress?.Zip))
                            IsBopusOptionHidden = true;
                        else
                            IsBopusOptionHidden = false;

                        // This throws inside GetFromApi, so every caller must set an entry point
                        // other than NotSet.
                        if(parameter.EntryPoint == WalletEntryPoint.NotSet)
                            throw new InvalidOperationException("WalletEntryPoint is not set.");

                        // Decision order: a profile entry point or an existing card turns copying
                        // off. Otherwise, an associated address with a street and zip turns
                        // copying on unless the cart is BOPUS-only, and in any other case the
                        // previous value is kept. Example: a new card from checkout, a shipping
                        // address with street and zip and a mixed cart turn copying on and make
                        // the checkbox below visible.
                        if(parameter.EntryPoint == WalletEntryPoint.UserProfile)
                            IsCopyShippingToBilling = false;
                        else if(ExistingPaymentMethod)
                            IsCopyShippingToBilling = false;
                        else if (HasAssociatedAddress)
                        {
                            if (!string.IsNullOrEmpty(_associatedAddress?.Street1))
                                if (!string.IsNullOrEmpty(_associatedAddress?.Zip))
                                    IsCopyShippingToBilling = !parameter.IsBopusOnlyCart;
                        }
                        IsCopyFromShippingCheckBoxVisible = IsCopyShippingToBilling ? !parameter.IsBopusOnlyCart : false;  
                        //we do not have Checkbox visible for BOPUS Only
                        //For Bopus+Ship/Ship Only we show this Checkbox; so as to let User changed his Mind !
                    }, () => RefreshViewAsync(parameter), true, nameof(RefreshViewAsync), true);
        }
        /// <summary>
        /// Existing cards have their cells disabled, so only new cards re-evaluate whether Save can
        /// run when a cell's data changes.
        /// </summary>
        public override void CanSaveDataChanged()
        {
            if (ExistingPaymentMethod == false)
            {
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// For an existing card, Save removes it: it sets setDefaultPayment so that DoDeleteAsync
        /// runs without confirmation, then publishes UserChangedMessage.
        /// </summary>
        async Task DoSaveAsync()
        {
            if (ExistingPaymentMethod)
            {
                setDefaultPayment = true;
                await DoDeleteAsync();
                Messenger.Publish(new UserChangedMessage(this));
                return;
            }

            // When copying from shipping, the five address cells are passed to HasValidEntries;
            // otherwise null is passed.
            var entriesToValidate = IsCopyShippingToBilling && _shippingAddress != null
                ? new List<EntryCellViewModel>(new[]
                {
                    AddressLine1Entry,
                    AddressLine2Entry, CityEntry, StateEntry, ZipEntry
                })
                : null;

            // A CVV that doesn't fit the card brand only gets the error icon here; whether saving
            // goes on is decided by the checks that follow.
            if (ValidateSpecificCvv() == false)
            {
                CvvEntry?.ShowErrorIcon();
                await Task.Delay(0);
            }
            // Both the cells and the expiration date must pass before anything is sent. Otherwise
            // the invalid-entries alert is shown and nothing is saved.
            if (!this.HasValidEntries(entriesToValidate) || ExpireEntry.IsValidExpirationDate() == false)
            {
                await ShowInvalidEntriesAlert();
            }
            else
            {
                // DoSaveAsync itself is passed as GetFromApi's second delegate, so using it
                // re-runs the full save, validation included.
                await GetFromApi(async () => {
                    var paymentMethod = await CreatePaymentMethodAsync();

                    // The billing details for card validation come from the address that
                    // CreatePaymentMethodAsync picked, with the state turned into its
                    // abbreviation.
                    var customer = new CustomerAccount
                    {
                        FullName = paymentMethod.FullName,
                        BillingAddress = new CustomerAddress
                        {
                            AddressLine1 = paymentMethod.Address?.Street1,
                            AddressLine2 = paymentMethod.Address?.Street2,
                            City = paymentMethod.Address?.City,
                            StateProvince = paymentMethod.Address is null ? null : StateStrings.GetStateAbbreviation(paymentMethod.Address.State),
                            PostalCode = paymentMethod.Address?.Zip,
                            Country = paymentMethod.Address?.Country
                        }
                    };
                    // The raw card number and CVV go to the payment service. The first returned
                    // token becomes the card's Token, and a null result or an empty token list
                    // leaves Account and Type null.
                    var validationResult =
                        await PaymentService.GetValidateEncrytedAccountForCardNumberAsync(CardNumberEntry?.Value,
                            CvvEntry?.Value, paymentMethod?.Expiration ?? DateTime.Today.AddYears(-1), customer);
                    var token = validationResult?.Tokens?.FirstOrDefault();
                    paymentMethod.Token = new Token()
                    {
                        Account = token?.TokenValue,
                        Type = token?.TokenType
                    };
                    // Only a named card type overwrites PaymentMethodType; otherwise the card
                    // keeps its current value.
                    if (validationResult?.CardType?.Name != null)//we are setting payment method type here
                        paymentMethod.PaymentMethodType = validationResult.CardType.Name.ToPaymentMethodType();
                    // The full number is cleared from the cell once it has been sent; the card
                    // keeps only its last four characters in Mask.
                    CardNumberEntry.Value = string.Empty;
                    

                    // Routing: from checkout, a message is published and the stack pops back to
                    // CheckoutViewModel. For a repeat-delivery order, the card is set on the order
                    // and the stack pops to its detail screen. Otherwise the card is stored on the
                    // account for logged-in users, taking the returned Id, and the screen closes
                    // with a result or a message, as ReturnResult asks.
                    if (Parameter?.FromCheckout ?? false)
                    {
                        Messenger.Publish(new PaymentMethodUpdatedMessage(this, paymentMethod, validationResult));
                        await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(CheckoutViewModel)));
                    }
                    else if (Parameter?.IsWithinRepeatDelivery ?? false)
                    {
                        await RepeatDeliveryService.SetPaymentMethodAsync(Parameter.RdOrderId, paymentMethod, validationResult.AccountSecurityCodeValid , validationResult.AccountBillingAddressVerificationResult);
                        await CloseAndPublish(new RepeatDeliveryPaymentMethodChanged(this));
                        await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(RepeatDeliveryDetailViewModel)));
                    }
                    else
                    {
                        if (AccountService.IsUserLoggedIn)
                        {
                            var tmpPaymentMethodID = await AccountService.SavePaymentMethodAsync(paymentMethod, validationResult?.AccountSecurityCodeValid ?? false, validationResult?.AccountBillingAddressVerificationResult);
                            paymentMethod.Id = tmpPaymentMethodID.Id;
                        }
                        if (Parameter.ReturnResult)
                            await Close(new PaymentMethodResult(paymentMethod, validationResult));
                        else
                            await CloseAndPublish(new PaymentMethodUpdatedMessage(this, paymentMethod, validationResult));
                    }



                    // Runs after every route, so listeners of UserChangedMessage hear of the new
                    // card in each case.
                    Messenger.Publish(new UserChangedMessage(this));
                    await BaseAccessibilityTextAnnouncement("Card details added successfully");
                }, DoSaveAsync, true); 
            }
        }

        /// <summary>
        /// Fills in the PaymentMethod instance from the navigation parameter in place and returns
        /// that same object. Mask takes the last four characters of the card number, whose rule
        /// asks for 6 to 16 characters. The expiration is the first day of the chosen month, so a
        /// picker set to 2027 and 5 gives 1 May 2027.
        /// </summary>
        Task<PaymentMethod> CreatePaymentMethodAsync()
        {
            var paymentMethod = Parameter.PaymentMethod;
            paymentMethod.FullName = NameEntry.Value;
            paymentMethod.Expiration = new DateTime(ExpireEntry.YearValue, ExpireEntry.MonthValue, 1);
            paymentMethod.Mask = CardNumberEntry.Value.Substring(CardNumberEntry.Value.Length - 4);

            // There are three address sources. The shipping address is used when copying and one
            // exists. For logged-in users copying without a shipping address, the associated
            // address is used and flagged IsAddressPals. In all other cases a new address is built
            // from the typed cells. Only the last two branches set IsDefaultPayment, which is
            // forced true for guests.
            if (IsCopyShippingToBilling && _shippingAddress != null)
            {
                paymentMethod.Address = new Address()
                {
                    City = _shippingAddress.City,
                    Title = Guid.NewGuid().ToString(),
                    Name = _shippingAddress.Name,
                    State = _shippingAddress.State,
                    Street1 = _shippingAddress.Street1,
                    Street2 = _shippingAddress.Street2,
                    Zip = _shippingAddress.Zip,
                    Country = "US",
                    Email = _shippingAddress.Email
                };
            }
            else
            {
                paymentMethod.IsDefaultPayment = !AccountService.IsUserLoggedIn || IsDefaultPayment;
                if (IsCopyShippingToBilling && AccountService.IsUserLoggedIn)
                {
                    paymentMethod.IsAddressPals = true;
                    // Assigns the associated address object itself, so setting Country here also
                    // changes _associatedAddress.
                    paymentMethod.Address = _associatedAddress;
                    paymentMethod.Address.Country = "US";
                }
                else
                {
                    paymentMethod.Address = new Address()
                    {
                        City = CityEntry.Value,
                        Title = Guid.NewGuid().ToString(),
                        Name = new Name(),
                        State = StateEntry.Value,
                        Street1 = AddressLine1Entry.Value,
                        Street2 = AddressLine2Entry.Value,
                        Zip = ZipEntry.Value,
                        Country = "US",
                        Email = Parameter?.ShippingAddrress?.Email
                    };
                }
            }
            // A name with both parts empty, like the blank Name built from the typed cells, is set
            // to null so that no empty name is sent.
            if (paymentMethod.Address is not null && paymentMethod.Address.Name is not null && string.IsNullOrEmpty(paymentMethod.Address.Name.FirstName) && string.IsNullOrEmpty(paymentMethod.Address.Name.LastName))
            {
                paymentMethod.Address.Name = null;
            }
            return Task.FromResult(paymentMethod);
        }

        /// <summary>
        /// Confirmation is asked unless setDefaultPayment is set. At checkout the card is removed
        /// from the cart and the returned cart is published in CartChangedMessage. Elsewhere it is
        /// deleted from the account with setDefaultPayment passed along, and
        /// PaymentListUpdatedMessage is published. In both paths the announcement comes before the
        /// screen closes.
        /// </summary>
        async Task DoDeleteAsync()
        {
            if (setDefaultPayment
                || await UserDialogs.ConfirmAsync(strings.Are_you_sure_you_want_to_remove_this_payment_method_))
            {
                await GetFromApi(async () =>
                {
                    if(Parameter.FromCheckout)
                    {
                        var cart = await CartService.RemovePaymentMethodAsync(Parameter.PaymentMethod.Id);
                        await BaseAccessibilityTextAnnouncement("Card details deleted successfully");
                        await CloseAndPublish(new CartChangedMessage(this, cart));
                        return;
                    }
                    await AccountService.DeletePaymentMethodAsync(Parameter.PaymentMethod.Id, setDefaultPayment);
                    await BaseAccessibilityTextAnnouncement("Card details deleted successfully");
                    await CloseAndPublish(new PaymentListUpdatedMessage(this));
                });
            }
        }

        /// <summary>
        /// Callback for the state drop-down.
        /// </summary>
        void HandleStateSelected(string obj)
        {
            StateEntry.Value = obj;
        }

        /// <summary>
        /// The rules the constructor hands to its cells are required text, a US or Canadian zip, a
        /// card number of 6 to 16 characters and a CVV of 3 or 4 characters.
        /// </summary>
        IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty();
        }

        IRuleBuilder<EntryCellViewModel, string> ValidZipRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsValidUsOrCaZipCode();
        }

        IRuleBuilder<EntryCellViewModel, string> ValidCardRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().Length(6, 16);
        }

        IRuleBuilder<EntryCellViewModel, string> ValidCvvRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().MinimumLength(3).MaximumLength(4);
        }

        /// <summary>
        /// Narrows the generic CVV rule by card brand: Visa, Discover and Mastercard need exactly 3
        /// characters, Amex exactly 4, and any other number 3 or 4. With no card number, any CVV up
        /// to 4 characters passes. Brands are checked in that order. Example: "4111…" is Visa, so
        /// "1234" fails; "3782…" is Amex, so "123" fails.
        /// </summary>
        bool ValidateSpecificCvv()
        {
            if (IsEmpty())
            {
                return CvvEntry.Value.Length <= 4;
            }
            if (IsVisa() || IsDiscover() || IsMasterCard())
            {
                return CvvEntry.Value.Length == 3;
            }
            if (IsAmex())
            {
                return CvvEntry.Value.Length == 4;
            }

            return CvvEntry.Value.Length >= 3 && CvvEntry.Value.Length <= 4;
        }

        bool IsEmpty()
        {
            return string.IsNullOrEmpty(CardNumberEntry.Value);
        }

        /// <summary>
        /// Any number starting with "4" counts.
        /// </summary>
        bool IsVisa()
        {
            return CardNumberEntry.Value.StartsWith("4");
        }

        /// <summary>
        /// The first two digits must be 50 to 55; for example "5412…" parses to 54 and matches.
        /// </summary>
        bool IsMasterCard()
        {
            if (CardNumberEntry.Value.Length < 2)
                return false;
            int number = -1;
            return int.TryParse(CardNumberEntry.Value.Substring(0, 2), out number) && number >= 50 && number <= 55;
        }

        /// <summary>
        /// Checks prefixes from shortest to longest and returns false as soon as the number is too
        /// short for the next check: 65, then 644 to 649, then 6011. Example: "645…" parses 64,
        /// which is not 65, then matches 645 at three digits. "6011…" misses with 60 and 601, then
        /// matches on the four-character prefix.
        /// </summary>
        bool IsDiscover()
        {
            if (CardNumberEntry.Value.Length < 2)
                return false;
            int number = -1;

            if (int.TryParse(CardNumberEntry.Value.Substring(0, 2), out number) && number == 65)
                return true;

            if (CardNumberEntry.Value.Length < 3)
                return false;

            if (int.TryParse(CardNumberEntry.Value.Substring(0, 3), out number) && number >= 644 && number <= 649)
                return true;

            if (CardNumberEntry.Value.Length < 4)
                return false;

            if (CardNumberEntry.Value.StartsWith("6011"))
                return true;

            return false;
        }

        /// <summary>
        /// The first two digits must be 34 or 37.
        /// </summary>
        bool IsAmex()
        {
            if (CardNumberEntry.Value.Length < 2)
                return false;
            int number = -1;
            return int.TryParse(CardNumberEntry.Value.Substring(0, 2), out number) && (number == 34 || number == 37);
        }
    }
}
