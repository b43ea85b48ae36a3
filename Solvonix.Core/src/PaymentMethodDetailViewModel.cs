/*
 * Shows an existing payment card read-only, or collects a new card with its billing address, then
 * validates and tokenizes it and routes the result to checkout, a repeat-delivery order or the
 * account. Init locks the entry cells for an existing method and stores the shipping address.
 * RefreshViewAsync then fills the cells and sets the default of the copy-shipping-to-billing
 * option from the entry point. SaveCommand runs DoSaveAsync, which builds a PaymentMethod through
 * CreatePaymentMethodAsync, sends the card data to PaymentService for validation and a token, and
 * publishes or closes depending on the parameter flags. For an existing method, saving goes
 * through DoDeleteAsync without a confirmation prompt instead. Field validation uses
 * FluentValidation rules attached to each entry cell, plus a CVV length check based on the card
 * number prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using Humanizer;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public class PaymentMethodDetailViewModel : BaseViewModel<PaymentMethodParameter, PaymentMethodResult>
    {
        /// <summary>
        /// Billing address tied to the card. RefreshViewAsync takes it from the payment method, or
        /// builds it from the shipping address when entering from checkout with none set.
        /// CreatePaymentMethodAsync reads it again.
        /// </summary>
        Address _associatedAddress;
        /// <summary>
        /// Shipping address from the navigation parameter, stored by Init before RefreshViewAsync
        /// runs. It supplies the displayed address lines for guests and the billing address when
        /// copying is on.
        /// </summary>
        ShippingAddrress _shippingAddress;
        IMvxCommand _saveCommand;
        IMvxCommand _deleteCommand;
        IMvxCommand _addressSameAsPalsChangedCommand;
        IMvxCommand _defaultPaymentSelectionChangedCommand;
        IMvxCommand _canSaveDataChangedCommand;
        IMvxCommand _showCvvInstructionsCommand;
        IMvxCommand _copyBillingToShippingAddrCommand;
        bool _addressSameAsPal;
        bool _IsCopyShippingToBilling;
        bool _isDefaultPayment;
        string _palsAddressName;
        string _palsAddressLine1;
        string _palsAddressLine2;
        public bool _isDeleteCardVisible;
        string _billAddressIsSameText;
        bool _isGuestUser;
        bool _isForcingShowExpirationPicker;
        bool _existingPaymentMethod;
        bool _isDefaultPaymentMethodVisible;
        bool _isBopusOptionHidden;
        bool _isPalsWrapperEnabled;
        bool _isCopyFromShippingCheckBoxVisible;
        bool _isApplePay;

        /// <summary>
        /// Commands are created on first access and cached, so every cell built in the constructor
        /// receives the same SaveCommand instance that the setters below call
        /// RaiseCanExecuteChanged on.
        /// </summary>
        public IMvxCommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync));
        public IMvxCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new MvxAsyncCommand(DoDeleteAsync));

        public IMvxCommand AddressSameAsPalsChangedCommand_depricated => _addressSameAsPalsChangedCommand = _addressSameAsPalsChangedCommand ??
                                                                                                 new MvxCommand(() => AddressSameAsPals_depreicated = !AddressSameAsPals_depreicated);

        /// <summary>
        /// Each execution flips IsDefaultPayment; nothing is sent to a service until save.
        /// </summary>
        public IMvxCommand DefaultPaymentSelectionChangedCommand => _defaultPaymentSelectionChangedCommand = _defaultPaymentSelectionChangedCommand ??
                                                                                                 new MvxCommand(() => IsDefaultPayment = !IsDefaultPayment);

        public IMvxCommand CanSaveDataChangedCommand => _canSaveDataChangedCommand = _canSaveDataChangedCommand ??
                                                                                                 new MvxCommand(CanSaveDataChanged);

        /// <summary>
        /// Shows a localized alert explaining the CVV and changes no field state.
        /// </summary>
        public IMvxCommand ShowCvvInstructionsCommand => _showCvvInstructionsCommand = _showCvvInstructionsCommand ??
                                                       new MvxCommand(()=> { UserDialogs.Alert(strings.CVV_Help_Message, strings.CVV_Help_Title, strings.OK); });

        public IMvxCommand CopyBillingToShippingAddrCommand => _addressSameAsPalsChangedCommand = _addressSameAsPalsChangedCommand ??
                                                  new MvxCommand(() => IsCopyShippingToBilling = !IsCopyShippingToBilling);

        /// <summary>
        /// Toggled by AddressSameAsPalsChangedCommand_depricated; every set re-evaluates whether
        /// SaveCommand can execute.
        /// </summary>
        public bool AddressSameAsPals_depreicated
        {
            get => _addressSameAsPal;
            set
            {
                SetProperty(ref _addressSameAsPal, value);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Decides on save whether the shipping address becomes the billing address; every set
        /// re-evaluates SaveCommand's can-execute state.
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

        /// <summary>
        /// When true, DoDeleteAsync skips the confirmation dialog and passes true to
        /// DeletePaymentMethodAsync. Only DoSaveAsync sets it, on the existing-method path, and
        /// nothing in this class resets it, so later deletes on this instance also go unconfirmed.
        /// </summary>
        public bool setDefaultPayment;

        /// <summary>
        /// Loaded from the method in RefreshViewAsync and toggled by
        /// DefaultPaymentSelectionChangedCommand; CreatePaymentMethodAsync reads it for signed-in
        /// users.
        /// </summary>
        public bool IsDefaultPayment
        {
            get => _isDefaultPayment;
            set => SetProperty(ref _isDefaultPayment, value);
        }

        public string PalsAddressName { get => _palsAddressName; set => SetProperty(ref _palsAddressName, value); }

        public string PalsAddressLine1 { get => _palsAddressLine1; set => SetProperty(ref _palsAddressLine1, value); }

        public string PalsAddressLine2 { get => _palsAddressLine2; set => SetProperty(ref _palsAddressLine2, value); }

        public bool IsDeleteCardVisible { get => _isDeleteCardVisible; set => SetProperty(ref _isDeleteCardVisible, value); }

        public string BillAddressIsSameText { get => _billAddressIsSameText; set => SetProperty(ref _billAddressIsSameText, value); }

        public bool IsGuestUser { get => _isGuestUser; set => SetProperty(ref _isGuestUser, value); }

        public bool IsForcingShowExpirationPicker { get => _isForcingShowExpirationPicker; set => SetProperty(ref _isForcingShowExpirationPicker, value); }

        public bool ExistingPaymentMethod { get => _existingPaymentMethod; set => SetProperty(ref _existingPaymentMethod, value); }
        public bool NotExistingPaymentMethod => !ExistingPaymentMethod;

        public bool IsDefaultPaymentMethodVisible { get => _isDefaultPaymentMethodVisible; set => SetProperty(ref _isDefaultPaymentMethodVisible, value); }

        public bool IsBopusOptionHidden 
        { 
            get => _isBopusOptionHidden; 
            // Setting this also sets IsPalsWrapperEnabled to the same value, so through this
            // setter the two always change together.
            set 
            { 
                SetProperty(ref _isBopusOptionHidden, value);
                IsPalsWrapperEnabled = value;
            } 
        }
        public bool IsPalsWrapperEnabled { get => _isPalsWrapperEnabled; set => SetProperty(ref _isPalsWrapperEnabled, value); }

        public bool IsCopyFromShippingCheckBoxVisible { get => _isCopyFromShippingCheckBoxVisible; set => SetProperty(ref _isCopyFromShippingCheckBoxVisible, value); }

        public bool IsApplePay
        { 
            get => _isApplePay;
            set => SetProperty(ref _isApplePay, value);
        }

        public bool IsDefaultPaymentMethodInvisible => !IsDefaultPaymentMethodVisible;

        public string ApplePayText => "Apple Pay";


        /// <summary>
        /// True once RefreshViewAsync has found an address on the method or built one from the
        /// shipping address.
        /// </summary>
        bool HasAssociatedAddress => _associatedAddress != null;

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

        /// <summary>
        /// Builds every entry cell with its label and validation rule. Labels ending in an asterisk
        /// mark required fields. AddressLine2Entry uses a hint-only constructor with no rule, and
        /// StateEntry has a rule but no asterisk. IsGuestUser is fixed here from the login state at
        /// construction time.
        /// </summary>
        public PaymentMethodDetailViewModel(IAggregatedServices aggregratedService) : base(aggregratedService)
        {
            NameEntry = new EntryCellViewModel($"{strings.NAME_ON_CARD}*", NotNullRule, SaveCommand);
            CardNumberEntry = new EntryCellViewModel($"{strings.CARD_NUMBER}*", ValidCardRule, SaveCommand)
            {
                InputType = TextInputType.Numeric
            };

            CvvEntry = new EntryCellViewModel($"{strings.CVV}*", ValidCvvRule, SaveCommand)
            {
                InputType = TextInputType.Numeric,
                MaxLength = 4
            };

            ExpireEntry = new ExpirationPickerCellViewModel(SaveCommand);

            AddressLine1Entry = new EntryCellViewModel($"{strings.Address.ToUpper()}*", NotNullRule, SaveCommand);
            AddressLine2Entry = new EntryCellViewModel(strings.Line_2, strings.Line_2_Hint, string.Empty);

            CityEntry = new EntryCellViewModel($"{strings.City.ToUpper()}*", NotNullRule, SaveCommand);

            StateEntry = new EntryCellViewModel($"{strings.State.ToUpper()}", NotNullRule, SaveCommand);
            // The drop-down reports the chosen state through HandleStateSelected, which writes it
            // into StateEntry, so StateEntry carries the value that is validated and saved.
            StateDropDown = new StateDropDownCellViewModel(HandleStateSelected);

            ZipEntry = new EntryCellViewModel($"{strings.Zip_Code.ToUpper()}*", ValidZipRule, SaveCommand)
            {
                InputType = TextInputType.Zip
            };

            IsGuestUser = !AccountService.IsUserLoggedIn;
            BillAddressIsSameText = strings.Same_as_Shipping_Address;

            StateEntry.IsFromXFView = true;
            StateEntry.IsEntryAccessibilityEnabled = false;
        }

        /// <summary>
        /// A payment method with a non-empty Id counts as existing: the title becomes card info and
        /// every input cell is disabled, so the card is view-only. For a new method the title reads
        /// new card for signed-in users and add card for guests. The shipping address must be
        /// stored before RefreshViewAsync, because the refresh reads _shippingAddress.
        /// </summary>
        protected override Task Init(PaymentMethodParameter parameter)
        {
            // Falls back to false when PaymentMethod is null.
            IsApplePay = parameter.PaymentMethod?.IsApplePay ?? false;
            ExistingPaymentMethod = !string.IsNullOrEmpty(parameter.PaymentMethod.Id);

            if (!ExistingPaymentMethod)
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
        /// The work runs inside GetFromApi, whose second delegate reruns this same refresh with the
        /// same parameter.
        /// </summary>
        Task RefreshViewAsync(PaymentMethodParameter parameter)
        {
            return GetFromApi(async () =>
            {
                PaymentMethod method = parameter.PaymentMethod;

                IsApplePay = parameter.PaymentMethod.IsApplePay;

                _associatedAddress = method.Address;

                // From checkout, a method without an address borrows the shipping address, but
                // only when both Street1 and Zip are non-empty; otherwise the billing cells stay
                // empty.
                if (_associatedAddress == null && parameter.EntryPoint == WalletEntryPoint.Checkout)
                {
                    if (!string.IsNullOrEmpty(_shippingAddress?.Street1) && !string.IsNullOrEmpty(_shippingAddress?.Zip))
                    {
                        _associatedAddress = new Address(_shippingAddress);
                    }
                }

                if (HasAssociatedAddress)
                {
                    // The name is joined as first name, a space, then last name; a null Name
                    // object gives an empty string rather than a lone space.
                    string firstLastName = _associatedAddress.Name != null ? _associatedAddress.Name.FirstName + " " + _associatedAddress.Name.LastName : string.Empty;
                    PalsAddressName = firstLastName;
                    PalsAddressLine1 = $"{_associatedAddress.Street1} {_associatedAddress.Street2}";
                    PalsAddressLine2 = $"{_associatedAddress.City}, {_associatedAddress.State} {_associatedAddress.Zip}";
                }

                NameEntry.Value = method.FullName;

                // Masks longer than four characters are shown as given, and shorter ones get four
                // asterisks in front, e.g. a mask of 1234 displays as ****1234. New methods, which
                // have an empty Id, leave the card cell untouched.
                if (!string.IsNullOrEmpty(method.Id) && !string.IsNullOrEmpty(method.Mask))
                {
                    if (method.Mask.Length > 4)
                    {
                        CardNumberEntry.Value = method.Mask;
                    }
                    else
                    {
                        CardNumberEntry.Value = $"****{method.Mask}";
                    }
                }
                // Existing cards show three asterisks in place of a CVV; new cards start empty.
                CvvEntry.Value = ExistingPaymentMethod ? "***" : string.Empty;
                IsDeleteCardVisible = ExistingPaymentMethod;

                IsDefaultPayment = method.IsDefaultPayment;

                AddressLine1Entry.Value = _associatedAddress?.Street1;
                AddressLine2Entry.Value = _associatedAddress?.Street2;
                CityEntry.Value = _associatedAddress?.City;
                StateEntry.Value = _associatedAddress?.State;
                ZipEntry.Value = _associatedAddress?.Zip;

                // DateTime.MinValue means no expiration is set, and in that case the picker keeps
                // its own values.
                if (method.Expiration != DateTime.MinValue)
                {
                    ExpireEntry.SetYear(method.Expiration.Year);
                    ExpireEntry.SetMonth(method.Expiration.Month);
                }

                // For guests, the summary lines come from the shipping address whenever one
                // exists, overriding what the associated address set above.
                if (!AccountService.IsUserLoggedIn && _shippingAddress != null)
                {
                    PalsAddressName = _shippingAddress.Name != null ? _shippingAddress.Name.FirstName + " " + _shippingAddress.Name.LastName : string.Empty;
                    PalsAddressLine1 = $"{_shippingAddress.Street1} {_shippingAddress.Street2}";
                    PalsAddressLine2 = $"{_shippingAddress.City}, {_shippingAddress.State} {_shippingAddress.Zip}";
                }

                ExistingPaymentMethod = !string.IsNullOrEmpty(parameter.PaymentMethod.Id);
                // The default-payment toggle is shown only for new methods of signed-in users.
                IsDefaultPaymentMethodVisible = !ExistingPaymentMethod && !IsGuestUser;
                IsDefaultPayment = parameter.PaymentMethod.IsDefaultPayment;
                // True only for a new method, with IsBopusOnlyCart false, and an address that has
                // both Street1 and Zip; the setter copies the value into IsPalsWrapperEnabled.
                IsBopusOptionHidden = !ExistingPaymentMethod && !parameter.IsBopusOnlyCart && !string.IsNullOrEmpty(_associatedAddress?.Street1) && !string.IsNullOrEmpty(_associatedAddress?.Zip);

                // NotSet throws inside the GetFromApi delegate after all the fields above are
                // already filled. The branches that follow set the copy option: off from the user
                // profile, off for existing methods, and for a new method whose address has
                // Street1 and Zip, on unless the cart is BOPUS-only. In any other case the current
                // value is kept.
                if (parameter.EntryPoint == WalletEntryPoint.NotSet)
                {
                    throw new InvalidOperationException("WalletEntryPoint is not set.");
                }
                // if from profile should default to NO
                else if (parameter.EntryPoint == WalletEntryPoint.UserProfile)
                {
                    IsCopyShippingToBilling = false;
                }
                // if existing payment, don't copy automatically
                else if (ExistingPaymentMethod)
                {
                    IsCopyShippingToBilling = false;
                }
                // if HAS address to copy, check, unless this is BOPUS cart
                else if (HasAssociatedAddress && !string.IsNullOrEmpty(_associatedAddress?.Street1) && !string.IsNullOrEmpty(_associatedAddress?.Zip))
                {
                    IsCopyShippingToBilling = !parameter.IsBopusOnlyCart;
                }

                // Computed once per refresh, so toggling IsCopyShippingToBilling afterwards does
                // not change the checkbox's visibility.
                IsCopyFromShippingCheckBoxVisible = IsCopyShippingToBilling && !parameter.IsBopusOnlyCart;

            }, () =>
            {
                return RefreshViewAsync(parameter);
            });
        }

        /// <summary>
        /// Re-evaluates Save only for new methods; for existing, view-only methods, cell edits do
        /// not trigger it.
        /// </summary>
        public override void CanSaveDataChanged()
        {
            if (!ExistingPaymentMethod)
            {
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        async Task DoSaveAsync()
        {
            // When the shipping address is being copied, the five address cells are collected and
            // passed to HasValidEntries; otherwise the list stays null.
            List<EntryCellViewModel> shippingSameAsEntries = null;

            if (IsCopyShippingToBilling && _shippingAddress != null)
            {
                shippingSameAsEntries = new List<EntryCellViewModel>();

                shippingSameAsEntries.Add(AddressLine1Entry);
                shippingSameAsEntries.Add(AddressLine2Entry);
                shippingSameAsEntries.Add(CityEntry);
                shippingSameAsEntries.Add(StateEntry);
                shippingSameAsEntries.Add(ZipEntry);
            }

            // Existing methods are not saved again. setDefaultPayment is raised so that
            // DoDeleteAsync runs without a confirmation prompt, and all validation below is
            // skipped.
            if (ExistingPaymentMethod)
            {
                setDefaultPayment = true;
                await DoDeleteAsync();

                Messenger.Publish(new UserChangedMessage(this) { }); // reset state after cnfirming
                return;
            }

            // A CVV whose length does not fit the card brand detected by ValidateSpecificCvv gets
            // an error icon on its cell.
            if (!ValidateSpecificCvv())
            {
                CvvEntry?.ShowErrorIcon();
                await Task.Delay(0); // fix for incomplete control animation
            }

            // Only with valid entries and a valid expiration date does anything reach the payment
            // service; otherwise the invalid-entries alert is shown.
            if (this.HasValidEntries(shippingSameAsEntries) && ExpireEntry.IsValidExpirationDate())
            {
                bool greatSuccess = false;
                // GetFromApi receives DoSaveAsync as its second delegate, so that path reruns the
                // whole save, including validation.
                await GetFromApi(async () =>
                {
                    // CreatePaymentMethodAsync fills Parameter.PaymentMethod in place and returns
                    // that same object, so the changes below also alter the navigation parameter's
                    // method.
                    var method = await CreatePaymentMethodAsync();

                    var address = method.Address;
                    // The state is converted to its abbreviation through StateStrings before
                    // sending; a null address yields a billing address with every field null.
                    var customerAccount = new CustomerAccount
                    {
                        FullName = method.FullName,
                        BillingAddress = new CustomerAddress
                        {
                            AddressLine1 = address?.Street1,
                            AddressLine2 = address?.Street2,
                            City = address?.City,
                            StateProvince = address == null ? null : StateStrings.GetStateAbbreviation(address.State),
                            PostalCode = address?.Zip,
                            Country = address?.Country
                        }
                    };

                    // The full card number and CVV are sent here; the expiration fallback of one
                    // year before today applies only when method is null.
                    var response = await PaymentService.GetValidateEncrytedAccountForCardNumberAsync(
                        CardNumberEntry?.Value,
                        CvvEntry?.Value,
                        method?.Expiration ?? DateTime.Today.AddYears(-1),
                        customerAccount);

                    // Only the first token in the response is used; a missing response or token
                    // list leaves Account and Type null.
                    method.Token = new Token { Account = response?.Tokens?.FirstOrDefault()?.TokenValue, Type = response?.Tokens?.FirstOrDefault()?.TokenType };
                    if (response?.CardType?.Name != null)
                    {
                        method.PaymentMethodType = response.CardType.Name.ToPaymentMethodType();
                    }
                    // The full card number is cleared right after the validation call, before any
                    // navigation.
                    CardNumberEntry.Value = string.Empty;
                    // Checkout publishes the updated method and pops back to CheckoutViewModel. A
                    // repeat-delivery context assigns the method to Parameter.RdOrderId and pops
                    // to RepeatDeliveryDetailViewModel. Otherwise a signed-in user's method is
                    // first saved to the account, then the screen closes with a result or
                    // publishes an update, depending on Parameter.ReturnResult.
                    if (Parameter?.FromCheckout == true)
                    {
                        Messenger.Publish(new PaymentMethodUpdatedMessage(this, method, response));
                        await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(CheckoutViewModel)));
                    }
                    else
                    {
                        if (Parameter?.IsWithinRepeatDelivery == true)
                        {
                            await RepeatDeliveryService.SetPaymentMethodAsync(Parameter.RdOrderId, method, 
                                response.AccountSecurityCodeValid, response.AccountBillingAddressVerificationResult);

                            await CloseAndPublish(new RepeatDeliveryPaymentMethodChanged(this));

                            await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(RepeatDeliveryDetailViewModel)));
                        }
                        else
                        {
                            if (AccountService.IsUserLoggedIn)
                            {
                                var paymentMethod =
                                    await AccountService.SavePaymentMethodAsync(method, response?.AccountSecurityCodeValid ?? false,
                                        response?.AccountBillingAddressVerificationResult);
                                // The Id assigned by the account service is copied back, so the
                                // result and message carry it.
                                method.Id = paymentMethod.Id;
                            }

                            if (Parameter.ReturnResult)
                            {
                                await Close(new PaymentMethodResult(method, response));
                            }
                            else
                            {
                                await CloseAndPublish(new PaymentMethodUpdatedMessage(this, method, response));
                            }
                        }
                    }

                    // Reached only if every awaited call above completed without throwing.
                    greatSuccess = true;
                }, () => DoSaveAsync());

                // After a successful save, waits 2.5 seconds and then publishes
                // UserChangedMessage.
                if (greatSuccess)
                {
                    await Task.Delay(2500);
                    Messenger.Publish(new UserChangedMessage(this) { });
                }
            }
            else
            {
                await ShowInvalidEntriesAlert();
            }
        }

        /// <summary>
        /// Starts from Parameter.PaymentMethod rather than a new instance; the work is synchronous
        /// and the result is wrapped in an already completed Task.
        /// </summary>
        Task<PaymentMethod> CreatePaymentMethodAsync()
        {
            PaymentMethod method = Parameter.PaymentMethod;

            method.FullName = NameEntry.Value;
            // The day is fixed at 1; only the picker's year and month are used.
            method.Expiration = new DateTime(ExpireEntry.YearValue, ExpireEntry.MonthValue, 1);
            // Keeps the last four characters as the mask, e.g. 123456789012 gives 9012.
            var lastFour = CardNumberEntry.Value.Substring(CardNumberEntry.Value.Length - 4);
            method.Mask = lastFour;

            // The billing address comes from one of three sources. It is the shipping address when
            // copying is on and one exists. When copying is on for a signed-in user, the inner
            // branch below can only be reached with _shippingAddress null, and it uses the
            // associated address. Otherwise it is built from the typed cells. Each newly built
            // address gets a random Guid title and country US.
            if (IsCopyShippingToBilling && _shippingAddress != null)
            {
                method.Address = new Address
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
                // Guests always get true and signed-in users get their toggle. This is set only
                // outside the shipping-copy branch, so that branch leaves the incoming
                // IsDefaultPayment unchanged.
                method.IsDefaultPayment = (!AccountService.IsUserLoggedIn || IsDefaultPayment);

                // sets the address pals
                if (IsCopyShippingToBilling && AccountService.IsUserLoggedIn)
                {
                    method.IsAddressPals = true;
                    method.Address = HasAssociatedAddress && _associatedAddress != null ? _associatedAddress : null;
                    method.Address.Country = "US";
                }
                else
                {
                    method.Address = new Address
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

            // A Name whose first and last names are both null or empty is replaced by null. The
            // typed-cells branch always creates an empty Name, so it sends no name at all.
            if (method.Address != null && method.Address.Name != null && string.IsNullOrEmpty(method.Address.Name.FirstName) && string.IsNullOrEmpty(method.Address.Name.LastName))
            {
                method.Address.Name = null; // shouldn't be sending up blank names as a null object
            }

            return Task.FromResult(method);
        }

        /// <summary>
        /// Asks for confirmation unless setDefaultPayment is set. From checkout, the method is
        /// removed from the cart and CartChangedMessage is published, returning before any account
        /// deletion. Elsewhere it is deleted from the account with setDefaultPayment passed along,
        /// and PaymentListUpdatedMessage is published. Unlike save and refresh, GetFromApi gets no
        /// second delegate here.
        /// </summary>
        async Task DoDeleteAsync()
        {
            bool willDelete = setDefaultPayment;

            if (!willDelete)
            {
                willDelete = await UserDialogs.ConfirmAsync(strings.Are_you_sure_you_want_to_remove_this_payment_method_);
            }

            if (willDelete)
            {
                await GetFromApi(async () =>
                {
                    CartAggregate cart = null;
                    if (Parameter.FromCheckout)
                    {
                        cart = await CartService.RemovePaymentMethodAsync(Parameter.PaymentMethod.Id);
                        await CloseAndPublish(new CartChangedMessage(this, cart));
                        return;
                    }

                    await AccountService.DeletePaymentMethodAsync(Parameter.PaymentMethod.Id, setDefaultPayment);
                    await CloseAndPublish(new PaymentListUpdatedMessage(this));
                });
            }
        }

        void HandleStateSelected(string obj)
        {
            StateEntry.Value = obj;
        }

        /// <summary>
        /// Required text: rejects null and empty values.
        /// </summary>
        IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                    .NotNull()
                    .NotEmpty();
        }

        /// <summary>
        /// Besides being present, the text must pass IsValidUsOrCaZipCode.
        /// </summary>
        IRuleBuilder<EntryCellViewModel, string> ValidZipRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                    .NotNull()
                    .NotEmpty()
                    .IsValidUsOrCaZipCode();
        }

        /// <summary>
        /// Accepts 6 to 16 characters inclusive; this rule checks length only, not which characters
        /// are used.
        /// </summary>
        IRuleBuilder<EntryCellViewModel, string> ValidCardRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                    .NotNull()
                    .NotEmpty()
                    .Length(6, 16); //credit card number length validation is decided to be 16;and (6,16) is to support TEST Amex Card
        }

        /// <summary>
        /// These bounds apply to every brand; ValidateSpecificCvv adds the length each brand
        /// requires.
        /// </summary>
        IRuleBuilder<EntryCellViewModel, string> ValidCvvRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                    .NotNull()
                    .NotEmpty()
                    .MinimumLength(3) //minimum CVV length is 3
                    .MaximumLength(4); //maximum CVV length is 4 -Amex
        }

        /// <summary>
        /// Picks the required CVV length from the card number prefix: no number allows up to 4,
        /// Visa, Discover and MasterCard need exactly 3, Amex exactly 4, and any other prefix 3 or
        /// 4. For example, a number starting with 37 fails the Visa, Discover and MasterCard checks
        /// and matches Amex, so a CVV of 123 returns false.
        /// </summary>
        bool ValidateSpecificCvv()
        {
            if (IsEmpty())
            {
                return CvvEntry.Value.Length <= 4;
            }
            else if (IsVisa() || IsDiscover() || IsMasterCard())
            {
                return CvvEntry.Value.Length == 3;
            }
            else if (IsAmex())
            {
                return CvvEntry.Value.Length == 4;
            }
            return (CvvEntry.Value.Length >= 3) && (CvvEntry.Value.Length <= 4);
        }

        bool IsEmpty()
        {
            return string.IsNullOrEmpty(CardNumberEntry.Value);
        }

        /// <summary>
        /// Any number whose first character is 4.
        /// </summary>
        bool IsVisa()
        {
            return CardNumberEntry.Value.StartsWith("4");
        }

        /// <summary>
        /// Two-digit prefix from 50 through 55 inclusive; fewer than two characters or a
        /// non-numeric prefix give false.
        /// </summary>
        bool IsMasterCard()
        {
            if (CardNumberEntry.Value.Length < 2)
            {
                return false;
            }

            int prefix = -1;
            if (!int.TryParse(CardNumberEntry.Value.Substring(0, 2), out prefix))
            {
                return false;
            }

            return (prefix >= 50 && prefix <= 55);
        }

        /// <summary>
        /// Checks in order for prefix 65, then a three-digit prefix from 644 to 649, then 6011,
        /// returning false as soon as the number is too short for the next check. For example, 6011
        /// alone passes every length check and matches the last test.
        /// </summary>
        bool IsDiscover()
        {
            if (CardNumberEntry.Value.Length < 2)
            {
                return false;
            }

            int prefix = -1;
            if (int.TryParse(CardNumberEntry.Value.Substring(0, 2), out prefix) && prefix == 65) // 65
            {
                return true;
            }

            if (CardNumberEntry.Value.Length < 3)
            {
                return false;
            }

            if (int.TryParse(CardNumberEntry.Value.Substring(0, 3), out prefix) && prefix >= 644 && prefix <= 649) // 644-649
            {
                return true;
            }

            if (CardNumberEntry.Value.Length < 4)
            {
                return false;
            }

            if (CardNumberEntry.Value.StartsWith("6011")) // 6011
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Prefix 34 or 37; a short or non-numeric prefix gives false.
        /// </summary>
        bool IsAmex()
        {
            if (CardNumberEntry.Value.Length < 2)
            {
                return false;
            }

            int prefix = -1;
            if (!int.TryParse(CardNumberEntry.Value.Substring(0, 2), out prefix))
            {
                return false;
            }

            return (prefix == 34 || prefix == 37);
        }
    }
}
