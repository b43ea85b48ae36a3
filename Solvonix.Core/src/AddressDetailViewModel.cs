/*
 * Edits one delivery address and saves it to whichever place the screen was opened for: the
 * checkout cart, a repeat-delivery order or the account address book. Init copies the incoming
 * AddressParameter into the entry cells. SaveCommand runs DoSaveAsync, which validates, builds the
 * address with CreateAddress and sends it to one of three save handlers. Each handler reacts to
 * the server's SuggestedAddresses in the same way: a non-empty list opens a suggestion picker
 * whose choice is written back into the fields and saved again with validation overridden, and an
 * empty list asks the user whether to keep the unrecognised address. The shared overrideValidation
 * flag carries that override into the second save.
 */
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Threading.Tasks;
using System.Linq;
using System;
using System.Collections.Generic;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Parameter holds the AddressParameter passed to Init, and later steps read its flags to
    /// decide where the address is saved.
    /// </summary>
    public class AddressDetailViewModel : BaseViewModel<AddressParameter>
    {
        private IMvxCommand _saveCommand;
        private IMvxCommand _deleteCommand;
        private bool _isDefaultAddress;
        private bool _isDeleteVisible;
        private bool _deleteEnabled;
        private bool _isGuestUser;
        private bool _IsPalsAddress;
        private bool _isNameVisible;
        private bool _isPalsVisible;
        private bool _extraInfoTextVisible;
        private string _extraInfoText;

        public IMvxCommand SaveCommand
        {
            get
            {
                // The command is built on first access, and the constructor reads SaveCommand, so
                // the entry cells that take it all share this one instance.
                return _saveCommand ??
                    (_saveCommand = new MvxAsyncCommand(DoSaveAsync));
            }
        }
        public IMvxCommand DeleteCommand
        {
            get
            {
                // The command can run only while DeleteEnabled is true, and Init sets
                // DeleteEnabled only for an address that already has an AddressId.
                return _deleteCommand ??
                    (_deleteCommand = new MvxAsyncCommand(DoDeleteAsync, () => DeleteEnabled));
            }
        }

        public EntryCellViewModel PalsEntry { get; set; }
        public EntryCellViewModel FirstNameEntry { get; set; }
        public EntryCellViewModel LastNameEntry { get; set; }
        public EntryCellViewModel EmailEntry { get; set; }
        public EntryCellViewModel AddressLine1Entry { get; set; }
        public EntryCellViewModel AddressLine2Entry { get; set; }
        public EntryCellViewModel CityEntry { get; set; }
        public EntryCellViewModel StateEntry { get; set; }
        public StateDropDownCellViewModel StateDropDown { get; set; }
        public EntryCellViewModel ZipEntry { get; set; }
        public EntryCellViewModel PhoneEntry { get; set; }

        #region **VISIBILTY BINDINGS**
        public bool IsDefaultAddress
        {
            get { return _isDefaultAddress; }
            set { SetProperty(ref _isDefaultAddress, value); }
        }
        public bool IsDeleteVisible
        {
            get { return _isDeleteVisible; }
            set { SetProperty(ref _isDeleteVisible, value); }
        }
        public bool DeleteEnabled
        {
            get { return _deleteEnabled; }
            set { SetProperty(ref _deleteEnabled, value); }
        }
        public bool IsGuestUser
        {
            get { return _isGuestUser; }
            set { SetProperty(ref _isGuestUser, value); }
        }
        public bool IsPalsAddress
        {
            get { return _IsPalsAddress; }
            set { SetProperty(ref _IsPalsAddress, value); }
        }
        public bool IsNameVisible
        {
            get { return _isNameVisible; }
            set { SetProperty(ref _isNameVisible, value); }
        }
        public bool IsPalsVisible
        {
            get { return _isPalsVisible; }
            set { SetProperty(ref _isPalsVisible, value); }
        }
        public bool ExtraInfoTextVisible
        {
            get { return _extraInfoTextVisible; }
            set { SetProperty(ref _extraInfoTextVisible, value); }
        }
        public string ExtraInfoText
        {
            get { return _extraInfoText; }
            set { SetProperty(ref _extraInfoText, value); }
        }

        private IMvxCommand _defaultAddressSelectionChangedCommand;
        public IMvxCommand DefaultAddressSelectionChangedCommand =>
            _defaultAddressSelectionChangedCommand ??
                (_defaultAddressSelectionChangedCommand = new MvxCommand(() => {
                // Toggles the default flag, which CreateAddress later copies into the saved
                // address.
                IsDefaultAddress = !IsDefaultAddress;
            }));
        #endregion

        /// <summary>
        /// Set to true once the user picks a suggested address, and then passed to every service
        /// save call that follows from this view model.
        /// </summary>
        bool overrideValidation;

        public AddressDetailViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // Read once here, so the guest status stays fixed for the life of this view model.
            IsGuestUser = !AccountService.IsUserLoggedIn;

            PalsEntry = new EntryCellViewModel(strings.Pals_Rewards_, NotNullRule, SaveCommand);
            // A trailing asterisk marks a required field, and each of these cells is given a
            // validation rule from the bottom of this class together with SaveCommand.
            FirstNameEntry = new EntryCellViewModel(strings.First_Name.ToUpper() + "*", NotNullRule, SaveCommand);
            LastNameEntry = new EntryCellViewModel(strings.Last_Name.ToUpper() + "*", NotNullRule, SaveCommand);
            AddressLine1Entry = new EntryCellViewModel(strings.Address.ToUpper() + "*", NotNullRule, SaveCommand);
            AddressLine2Entry = new EntryCellViewModel(strings.Line_2.ToUpper(), strings.Line_2_Hint, string.Empty);
            CityEntry = new EntryCellViewModel(strings.City.ToUpper() + "*", NotNullRule, SaveCommand);
            StateEntry = new EntryCellViewModel(strings.State.ToUpper(), NotNullRule, SaveCommand);
            // A state chosen in the dropdown is written into StateEntry through
            // HandleStateSelected, so StateEntry is the single source of the state value.
            StateDropDown = new StateDropDownCellViewModel(HandleStateSelected);
            ZipEntry = new EntryCellViewModel(strings.Zip_Code.ToUpper() + "*", ValidZipRule, SaveCommand) { InputType = TextInputType.Zip };
            PhoneEntry = new EntryCellViewModel(strings.Phone.ToUpper() + "*", strings.phone_hint, ValidPhoneRule, SaveCommand) { InputType = TextInputType.Phone };
            EmailEntry = new EntryCellViewModel(strings.email.ToUpper(), EmailRule, SaveCommand) { InputType = TextInputType.Email };

            // StateEntry is shown by the view without direct typing, and its own accessibility is
            // switched off so screen readers do not read it as a separate field.
            StateEntry.IsFromXFView = true;
            StateEntry.IsEntryAccessibilityEnabled = false;
        }

        protected override Task Init(AddressParameter parameter)
        {
            // Guests are always treated as having a Pals address, and this also hides Delete for
            // them further down.
            IsPalsAddress = parameter.Address.IsPalsAddress || IsGuestUser;
            IsNameVisible = true;
            IsPalsVisible = parameter.IsPalsAddressChange;
            ExtraInfoTextVisible = !string.IsNullOrEmpty(parameter.ExtraInfoText);
            ExtraInfoText = parameter.ExtraInfoText;

            // An address with no AddressId has never been saved, so the title reads new address,
            // and otherwise edit address.
            ViewTitle = (string.IsNullOrEmpty(parameter.Address.AddressId) ? strings.new_address : strings.edit_address).ToTitleCase();

            FirstNameEntry.Value = parameter.Address.Name?.FirstName;
            // When the name cannot be edited, the cell is disabled and drawn in the disabled grey
            // so the user can see it is read-only.
            FirstNameEntry.Enabled = parameter.CanEditFirstName;
            FirstNameEntry.TextColor = parameter.CanEditFirstName ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;

            LastNameEntry.Value = parameter.Address.Name?.LastName;
            LastNameEntry.Enabled = parameter.CanEditLastName;
            LastNameEntry.TextColor = parameter.CanEditLastName ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;

            AddressLine1Entry.Value = parameter.Address.Street1;
            AddressLine2Entry.Value = parameter.Address.Street2;
            CityEntry.Value = parameter.Address.City;
            StateEntry.Value = parameter.Address.State;
            ZipEntry.Value = parameter.Address.Zip;
            PhoneEntry.Value = parameter.Address.PhoneNumber?.Number;
            IsDefaultAddress = parameter.Address.IsDefaultAddress;
            DeleteEnabled = !string.IsNullOrEmpty(parameter.Address.AddressId);
            // Delete is shown only for a saved address that belongs to a logged-in user and is not
            // the Pals address.
            IsDeleteVisible = !string.IsNullOrEmpty(parameter.Address.AddressId) && !IsGuestUser && !IsPalsAddress;

            EmailEntry.Value = parameter.Address.Email;

            // The Pals ID is loaded only when the Pals field is visible, and CreateAddress writes
            // it back under the same condition.
            if (IsPalsVisible)
                PalsEntry.Value = parameter.Address.PalsId;

            // No work here is asynchronous, so a finished task is returned.
            return Task.FromResult(0);
        }

        private Task OnLocationSuggestionSelected(LocationSuggestionResult result)
        {
            // A null result or a cancelled picker leaves the fields unchanged and saves nothing.
            if (result == null || result.SelectionCanceled)
                return Task.CompletedTask;

            // The user picked an address the server itself suggested, so the next save asks the
            // service to override its address check.
            overrideValidation = true;
            return OnAddressPickerSelected(result.SelectedShippingAddress);
        }

        private async Task DoSaveAsync()
        {
            // Holds EmailEntry when a user is logged in and PalsEntry when the Pals field is
            // hidden, and this list goes to HasValidEntries. When that check does not report valid
            // entries, an alert is shown and nothing is saved.
            List<EntryCellViewModel> entries = new List<EntryCellViewModel>();

            if (!IsGuestUser)
            {
                entries.Add(EmailEntry);
            }

            if (!IsPalsVisible)
            {
                entries.Add(PalsEntry);
            }

            if (!this.HasValidEntries(entries) == true)
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            Solvonix.DataObjects.Address newAddress = CreateAddress();

            var shippingAddress = new ShippingAddrress(newAddress);

            // Checkout takes priority over repeat delivery, and the address book is used only when
            // neither flag is set. UserChangedMessage is published even when the handler returned
            // early for suggestions or a declined prompt.
            if (Parameter.IsWithinCheckout)
            {
                await HandleAddressSaveCart(shippingAddress);
                Messenger.Publish(new UserChangedMessage(this));
            }
            else if (Parameter.IsWithinRepeatDelivery)
            {
                await HandleAddressSaveRd(shippingAddress);
                Messenger.Publish(new UserChangedMessage(this));
            }
            else
            {
                await HandleSaveAddressBook(newAddress, shippingAddress);
                // After a Pals address change the account is fetched again, and a ChangePals
                // tracking event is posted only when the change came from FoodClub.
                if (Parameter.IsPalsAddressChange)
                {
                    await AccountService.GetUserAccountAsync();
                    if (Parameter.CameFrom == PatchUserContext.FoodClub)
                    {
                        var eventProperties = new Dictionary<string, string>()
                        {
                            { "Came From", "FindOutWhy - Nutrition Perk" }
                        };
                        await TrackingService.PostTrackingEventAsync("ChangePals", eventProperties);
                    }
                }
                // HandleSaveAddressBook has already published a UserChangedMessage that carries
                // the fetched user, and this one is sent without a user.
                Messenger.Publish(new UserChangedMessage(this));
            }
        }

        async Task HandleAddressSaveCart(ShippingAddrress shippingAddress)
        {
            // A guest who already has a stored guest address gets that id appended to the title
            // and has UserAddressId cleared. For example, a title of Home and a stored id of 42
            // are sent as "Home 42".
            if (!AccountService.IsUserLoggedIn)
            {
                if (shippingAddress != null && !string.IsNullOrEmpty(Settings.LastGuestShippingAddressId))
                {
                    shippingAddress.Title = $"{shippingAddress.Title} {Settings.LastGuestShippingAddressId}";
                    shippingAddress.UserAddressId = null;
                }
            }

            CartAggregate cartAggregate = null;
            await GetFromApi(async () =>
            {
                cartAggregate = await CartService.CreateAndApplyShippingAddressAsync(shippingAddress, overrideValidation);
            });

            // A null cart means the save call produced no result, so the screen stays open.
            if (cartAggregate == null)
                return;

            bool showPasswordEntry = false;

            // A null SuggestedAddresses list means the address was accepted. An empty list means
            // the server could not match the address, and a non-empty list holds the alternatives
            // it offers.
            if (cartAggregate.Cart.SuggestedAddresses != null)
            {
                if (cartAggregate.Cart.SuggestedAddresses.Any() == true)
                {
                    await HandleAddressSuggestions(cartAggregate.Cart.SuggestedAddresses, LocationSuggestionSource.Checkout);
                }
                else
                {
                    // If the user declines, nothing more happens and the fields stay open for
                    // editing.
                    var shouldOverride = await ShouldOverrideQas(shippingAddress);
                    if (shouldOverride != true)
                        return;

                    await GetFromApi(async () =>
                    {
                        // The address is sent again with override set to true, and the cart is
                        // then reloaded so the removal and the navigation both see the applied
                        // address.
                        await CartService.CreateAndApplyShippingAddressAsync(shippingAddress, true);
                        cartAggregate = await CartService.GetCartAsync();

                        await RemovePreviousGuestAddress(cartAggregate);
                        await CompleteSaveInCart(shippingAddress, showPasswordEntry, cartAggregate);
                    });
                }
            }
            else
            {
                await GetFromApi(async () =>
                {
                    // Runs after the new address is applied, so the stored guest id still points
                    // to the previous address when it is deleted.
                    await RemovePreviousGuestAddress(cartAggregate);

                    // A guest who typed an email is offered password entry on the checkout screen.
                    if (!AccountService.IsUserLoggedIn && !string.IsNullOrEmpty(EmailEntry.Value))
                    {
                        showPasswordEntry = true;
                    }
                });

                // The cart is read again after a short pause, and the cart's own ShippingAddress
                // is sent on instead of the local copy, so checkout receives what the server
                // stored.
                await Task.Delay(500);
                IsBusy = true;
                cartAggregate = await CartService.GetCartAsync();
                await CompleteSaveInCart(cartAggregate.Cart.ShippingAddress, showPasswordEntry, cartAggregate);
                IsBusy = false;
            }
        }

        async Task RemovePreviousGuestAddress(CartAggregate cartAggregate)
        {
            // Only guests track their last shipping address in Settings, and logged-in users skip
            // this step entirely.
            if (!AccountService.IsUserLoggedIn)
            {
                if (!string.IsNullOrEmpty(Settings.LastGuestShippingAddressId))
                {
                    try
                    {
                        // Any failure while deleting the old guest address is swallowed so that
                        // the checkout save can go on.
                        await AccountService.DeleteAddressAsync(Settings.LastGuestShippingAddressId);
                    }
                    catch { }
                }

                // Records the id now on the cart so the next guest save can replace it, and it
                // becomes null if the cart has no shipping address.
                Settings.LastGuestShippingAddressId = cartAggregate?.Cart?.ShippingAddress?.UserAddressId;
            }
        }

        async Task CompleteSaveInCart(ShippingAddrress shippingAddrress, bool showPasswordEntry, CartAggregate cartAggregate)
        {
            // Returns to the checkout screen first, and then broadcasts the new address and cart
            // so the checkout screen can pick them up.
            await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(typeof(CheckoutViewModel)));

            Messenger.Publish(new ShippingAddressMessage(this, shippingAddrress, showPasswordEntry));
            Messenger.Publish(new CartChangedMessage(this, cartAggregate));
        }

        async Task HandleAddressSaveRd(ShippingAddrress shippingAddress)
        {
            Solvonix.DataObjects.RepeatDelivery repeatDelivery = null;
            await GetFromApi(async () =>
            {
                // Adds the address to the order identified by Parameter.RdOrderId, passing the
                // current override flag.
                repeatDelivery = await RepeatDeliveryService.AddNewShippingAddress(Parameter.RdOrderId, shippingAddress, overrideValidation);
            });

            if (repeatDelivery == null)
                return;

            // Has the same three outcomes as the cart flow. Suggestions end this call early, but
            // an accepted address or a confirmed override goes on to notify the order screen and
            // return to it.
            if (repeatDelivery.SuggestedAddresses != null)
            {
                if (repeatDelivery.SuggestedAddresses.Any() == true)
                {
                    await HandleAddressSuggestions(repeatDelivery.SuggestedAddresses.Select(p => new ShippingAddrress(p)).ToList(),
                        LocationSuggestionSource.ReapeatDelivery);
                    return;
                }
                else
                {
                    var shouldOverride = await ShouldOverrideQas(shippingAddress);
                    if (shouldOverride != true)
                        return;

                    await GetFromApi(async () =>
                    {
                        // The result of this second call replaces repeatDelivery, but the code
                        // that follows does not read it.
                        repeatDelivery = await RepeatDeliveryService.AddNewShippingAddress(Parameter.RdOrderId, shippingAddress, true);
                    });
                }
            }

            IsBusy = true;
            Messenger.Publish(new Solvonix.Core.RepeatDeliveryAddressChanged(this));
            await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(RepeatDeliveryDetailViewModel)));
            IsBusy = false;
        }

        async Task HandleSaveAddressBook(Solvonix.DataObjects.Address newAddress, ShippingAddrress shippingAddress)
        {
            // A Pals address change is saved only as the Pals address and is not marked for
            // billing or shipping.
            if (Parameter.IsPalsAddressChange)
            {
                newAddress.IsPalsAddress = true;
                newAddress.IsBillingAddress = false;
                newAddress.IsShippingAddress = false;
            }

            Solvonix.DataObjects.Address address = null;
            await GetFromApi(async () =>
            {
                // Parameter.CameFrom is sent as text together with the save so the service knows
                // which screen started the change.
                address = await AccountService.SaveAddressAsync(newAddress, Parameter.CameFrom.ToString(), overrideValidation);
            });

            if (address == null)
                return;

            if (address.SuggestedAddresses != null)
            {
                if (address.SuggestedAddresses.Any() == true)
                {
                    await HandleAddressSuggestions(address.SuggestedAddresses, LocationSuggestionSource.AddressDetail);
                    return;
                }
                else
                {
                    var shouldOverride = await ShouldOverrideQas(shippingAddress);
                    if (shouldOverride != true)
                        return;

                    await GetFromApi(async () =>
                    {
                        // The overridden second save's result is ignored, and the message below
                        // carries newAddress as it was built locally.
                        await AccountService.SaveAddressAsync(newAddress, Parameter.CameFrom.ToString(), true);
                    });
                }
            }

            IsBusy = true;
            // The user account is refreshed before the screen closes, so listeners get the updated
            // user before AddressUpdatedMessage.
            await PublishUserChanged();
            await CloseAndPublish(new AddressUpdatedMessage(this, newAddress));
            IsBusy = false;
        }

        private async Task PublishUserChanged()
        {
            var user = await AccountService.GetUserAccountAsync();
            Messenger.Publish(new UserChangedMessage(this, user));
        }

        private async Task<bool> ShouldOverrideQas(ShippingAddrress addressNotFound)
        {
            // Clears the busy state before showing the dialog.
            IsBusy = false;

            // The prompt shows the unmatched address as one street, city, state and zip line. A
            // true answer lets the caller resubmit with override set to true, and any other answer
            // leaves the user on this screen to edit.
            string prompt = string.Format(strings.address_not_found_message, addressNotFound.GetStreetCityStateZip());
            return await UserDialogs.ConfirmAsync(prompt, strings.address_not_found, strings.Continue, strings.edit_address);
        }

        private async Task HandleAddressSuggestions(List<ShippingAddrress> addressSuggestions, LocationSuggestionSource source)
        {
            // The suggestion screen gets display strings and the matching ShippingAddrress
            // objects, so its result can refer back to the full address.
            var stringSuggestions = addressSuggestions.Select(p => p.GetStreetCityStateZip()).ToArray();
            LocationSuggestionParamter param = new LocationSuggestionParamter()
            {
                Suggestions = stringSuggestions.ToList(),
                ShippingAddrressList = addressSuggestions,
                Source = source
            };

            var result = await NavigationService.Navigate<LocationSuggestionsViewModel, LocationSuggestionParamter, LocationSuggestionResult>(param);

            // Waits briefly after the picker returns and only then applies the choice, which may
            // start a full DoSaveAsync from inside the save that is still running.
            await Task.Delay(500);
            await OnLocationSuggestionSelected(result);
        }

        private string _locationSuggestionSubTag;

        private Task OnAddressPickerSelected(ShippingAddrress address)
        {
            // Overwrites only the street, city, state and zip fields and keeps the name, phone and
            // email the user typed, then runs the whole save again, including validation.
            if (address != null)
            {
                AddressLine1Entry.Value = address?.Street1 ?? string.Empty;
                AddressLine2Entry.Value = address?.Street2 ?? string.Empty;
                CityEntry.Value = address?.City ?? string.Empty;
                StateEntry.Value = address?.State ?? string.Empty;
                ZipEntry.Value = address?.Zip ?? string.Empty;

                return DoSaveAsync();
            }
            return Task.CompletedTask;
        }

        private Solvonix.DataObjects.Address CreateAddress()
        {
            // Starts from the address given in Parameter, so fields the form does not edit, such
            // as AddressId, stay as they were.
            var newAddress = Parameter.Address;
            newAddress.Name = new Name()
            {
                FirstName = FirstNameEntry.Value,
                LastName = LastNameEntry.Value
            };
            newAddress.City = CityEntry.Value;
            newAddress.State = StateEntry.Value;
            newAddress.IsDefaultAddress = IsDefaultAddress;
            newAddress.Street1 = AddressLine1Entry.Value;
            newAddress.Street2 = AddressLine2Entry.Value;
            newAddress.Zip = ZipEntry.Value;
            newAddress.PhoneNumber = new Solvonix.DataObjects.PhoneNumber()
            {
                Number = PhoneEntry.Value
            };
            // Every address built here is given the country US and marked as a shipping address.
            newAddress.Country = "US";
            newAddress.IsShippingAddress = true;
            newAddress.Email = EmailEntry.Value;

            if (IsPalsVisible)
                newAddress.PalsId = PalsEntry.Value;


            return newAddress;
        }
        private async Task DoDeleteAsync()
        {
            // Nothing is deleted unless the user confirms the prompt.
            var shouldDelete = await this.UserDialogs.ConfirmAsync($"{strings.Are_you_sure_you_want_to_remove_this_address_}");
            if (shouldDelete)
            {
                // Delete, user refresh and close run one after another inside a single GetFromApi
                // call, so the screen closes only after the delete call has returned.
                // DoDeleteAsync is also passed as GetFromApi's second argument.
                await GetFromApi(async () =>
                {
                    await AccountService.DeleteAddressAsync(Parameter.Address.AddressId);

                    await PublishUserChanged();
                    await CloseAndPublish(new AddressUpdatedMessage(this, Parameter.Address));
                }, DoDeleteAsync);
            }
        }
        private void HandleStateSelected(string obj)
        {
            // Called by the state dropdown, and the chosen value becomes the state that is
            // validated and saved.
            StateEntry.Value = obj;
        }

        private IRuleBuilder<EntryCellViewModel, string> EmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Requires a value in email format, and null or empty input fails.
            return arg.NotNull().NotEmpty().IsEmail();
        }
        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Rejects null, empty and whitespace-only input, so a value of three spaces fails the
            // Must check.
            return arg.NotNull().NotEmpty().Must(s => !string.IsNullOrWhiteSpace(s));
        }
        private IRuleBuilder<EntryCellViewModel, string> ValidZipRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Requires a value that passes IsValidUsOrCaZipCode, and the zip cell uses the Zip
            // input type.
            return arg.NotNull().NotEmpty().IsValidUsOrCaZipCode();
        }
        private IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Requires a value that passes IsPhoneNumber, and null or empty input fails.
            return arg.NotNull().NotEmpty().IsPhoneNumber();
        }
    }
}
