/*
 * Drives an address edit screen that builds its entry cells in the constructor, fills them from an
 * AddressParameter in Init, and on save validates them, copies them into an Address and sends it
 * down one of three save paths: checkout cart, repeat delivery order, or address book. Each path
 * reads the server reply the same way. A null reply stops, a non-empty SuggestedAddresses list
 * opens a suggestion picker, and an empty list asks the user whether to keep the address as
 * entered. A chosen suggestion rewrites the address fields, sets overrideValidation and runs the
 * save again. Guest checkout also tracks the last guest shipping address id in Settings across
 * saves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using Migration.Core.Attributes;
using MvvmCross.Commands;
using MvvmCross.Forms.Navigation;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.Core;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class AddressDetailViewXFViewModel : BaseViewModel<AddressParameter>
    {
        #region Fields

        private IMvxCommand _saveCommand;
        private IMvxCommand _deleteCommand;
        private EntryCellViewModel _firstNameEntry;
        private bool _isDefaultAddress;
        private bool _isDeleteVisible;
        private bool _deleteEnabled;
        private bool _isGuestUser;
        private bool _IsPalsAddress;
        private bool _isNameVisible;
        private bool _isPalsVisible;
        private bool _extraInfoTextVisible;
        private string _extraInfoText;
        private string _checkBoxAccessibilityText;
        private string _stateFieldAccessibilityText;
        private IMvxCommand _defaultAddressSelectionChangedCommand;
        /// <summary>
        /// Set to true once the user picks a suggested address and then passed to every first save
        /// request; nothing here sets it back to false, so later saves from this view model also go
        /// out with the override.
        /// </summary>
        private bool overrideValidation;
        private string _locationSuggestionSubTag;

        #endregion Fields

        #region App Properties

        /// <summary>
        /// Created lazily and shared: the constructor passes this same instance to each validated
        /// entry cell.
        /// </summary>
        public IMvxCommand SaveCommand
        {
            get { return _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync)); }
        }

        public IMvxCommand DeleteCommand
        {
            get
            {
                // The command can run only while DeleteEnabled is true, which Init sets when the
                // edited address already has an AddressId.
                return _deleteCommand ?? (_deleteCommand = new MvxAsyncCommand(DoDeleteAsync,
                           () => DeleteEnabled));
            }
        }

        #endregion App Properties

        #region Public Properties

         public EntryCellViewModel PalsEntry { get; set; }
        public EntryCellViewModel FirstNameEntry
        {
            get { return _firstNameEntry; }
            set { SetProperty(ref _firstNameEntry, value); }
        }

        public EntryCellViewModel LastNameEntry { get; set; }

        public EntryCellViewModel EmailEntry { get; set; }

        public EntryCellViewModel AddressLine1Entry { get; set; }


        public EntryCellViewModel AddressLine2Entry { get; set; }

        public EntryCellViewModel CityEntry { get; set; }

        public EntryCellViewModel StateEntry { get; set; }

        public StateDropDownCellViewModel StateDropDown { get; set; }

        public EntryCellViewModel ZipEntry { get; set; }

        public EntryCellViewModel PhoneEntry { get; set; }

        public bool IsDefaultAddress
        {
            get { return _isDefaultAddress; }
            // The accessibility text is refreshed after the value changes, so it always describes
            // the new checked state.
            set
            {
                SetProperty(ref _isDefaultAddress, value);
                SetCheckBoxAccessibility();

            }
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
        public string CheckBoxAccessibilityText
        {
            get { return _checkBoxAccessibilityText; }
            set { SetProperty(ref _checkBoxAccessibilityText, value); }

        }

        public string StateFieldAccessibilityText
        {
            get { return _stateFieldAccessibilityText; }
            set { SetProperty(ref _stateFieldAccessibilityText, value); }

        }


        public IMvxCommand DefaultAddressSelectionChangedCommand
        {
            get
            {
                // Flips the default flag, which also rebuilds CheckBoxAccessibilityText through
                // the setter, then speaks the new state aloud.
                return _defaultAddressSelectionChangedCommand ?? (_defaultAddressSelectionChangedCommand = new MvxCommand(() => {
                    {
                        IsDefaultAddress = !IsDefaultAddress;
                        SpeakOutCheckBoxActions();
                    }
                }));
            }
        }




        #endregion Public Properties

        #region Constructor

        public AddressDetailViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // Read once at construction; Init and DoSaveAsync rely on this snapshot rather than
            // asking AccountService again.
            IsGuestUser = !AccountService.IsUserLoggedIn;


            // Required fields get an upper-cased label ending in "*" and a rule; each validated
            // cell also receives SaveCommand.
            PalsEntry = new EntryCellViewModel(strings.Pals_Rewards_, NotNullRule, SaveCommand);
            FirstNameEntry = new EntryCellViewModel(strings.First_Name.ToUpper() + "*", NotNullRule, SaveCommand);
            LastNameEntry = new EntryCellViewModel(strings.Last_Name.ToUpper() + "*", NotNullRule, SaveCommand);
            AddressLine1Entry = new EntryCellViewModel(strings.Address.ToUpper() + "*", NotNullRule, SaveCommand);
            // The second address line uses an overload with a hint and no validation rule, so it
            // may stay empty.
            AddressLine2Entry = new EntryCellViewModel(strings.Line_2.ToUpper(), strings.Line_2_Hint, string.Empty);
            CityEntry = new EntryCellViewModel(strings.City.ToUpper() + "*", NotNullRule, SaveCommand);
            // State cannot be typed: StateDropDown reports the picked value through
            // HandleStateSelected, which writes it into this entry.
            StateEntry = new EntryCellViewModel(strings.State.ToUpper() + "*", NotNullRule, SaveCommand) { IsEntryAccessibilityEnabled = false };
            StateDropDown = new StateDropDownCellViewModel(HandleStateSelected);

            ZipEntry = new EntryCellViewModel(strings.Zip_Code.ToUpper() + "*", ValidZipRule, SaveCommand)
            {
                InputType = TextInputType.Zip
            };
            PhoneEntry = new EntryCellViewModel(strings.Phone.ToUpper() + "*", strings.phone_hint, ValidPhoneRule, SaveCommand)
            {
                InputType = TextInputType.Phone
            };
            EmailEntry = new EntryCellViewModel(strings.email.ToUpper(), EmailRule, SaveCommand)
            {
                InputType = TextInputType.Email
            };

            // Both helpers must run after every entry cell exists, because SetEditBoxAccessibility
            // dereferences each one.
            SetCheckBoxAccessibility();
            SetEditBoxAccessibility();
        }

        /// <summary>
        /// Marks every entry cell, but not StateDropDown, as hosted in a Xamarin.Forms view, and
        /// keeps screen-reader entry access off for the read-only state field.
        /// </summary>
        private void SetEditBoxAccessibility()
        {
            PalsEntry.IsFromXFView = true;
            FirstNameEntry.IsFromXFView = true;
            LastNameEntry.IsFromXFView = true;
            EmailEntry.IsFromXFView = true;
            AddressLine1Entry.IsFromXFView = true;
            AddressLine2Entry.IsFromXFView = true;
            CityEntry.IsFromXFView = true;
            StateEntry.IsFromXFView = true;
            StateEntry.IsEntryAccessibilityEnabled = false;
            ZipEntry.IsFromXFView = true;
            PhoneEntry.IsFromXFView = true;
        }

        /// <summary>
        /// With a null parameter the cells keep their constructor defaults and nothing is loaded.
        /// </summary>
        protected override Task Init(AddressParameter parameter)
        {
            if (parameter == null)
            {
                return Task.FromResult(0);
            }
            // Guests are treated as Pals addresses too, which together with the rule below hides
            // the delete button for them.
            IsPalsAddress = parameter.Address.IsPalsAddress || IsGuestUser;
            IsNameVisible = true;
            IsPalsVisible = parameter.IsPalsAddressChange;
            ExtraInfoTextVisible = !string.IsNullOrEmpty(parameter.ExtraInfoText);
            ExtraInfoText = parameter.ExtraInfoText;
            // An empty AddressId means a new address; for example, an AddressId of "" gives the
            // new_address title and leaves DeleteEnabled false.
            ViewTitle = (string.IsNullOrEmpty(parameter.Address.AddressId) ? strings.new_address : strings.edit_address).ToTitleCase();
            FirstNameEntry.Value = parameter.Address.Name?.FirstName;
            FirstNameEntry.Enabled = parameter.CanEditFirstName;
            // Locked name fields are drawn in the disabled gray so they look read-only as well as
            // being disabled.
            FirstNameEntry.TextColor = parameter.CanEditFirstName ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;
            LastNameEntry.Value = parameter.Address.Name?.LastName;
            LastNameEntry.Enabled = parameter.CanEditLastName;
            LastNameEntry.TextColor = parameter.CanEditLastName ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;
            AddressLine1Entry.Value = parameter.Address.Street1;
            AddressLine2Entry.Value = parameter.Address.Street2;
            CityEntry.Value = parameter.Address.City;
            StateEntry.Value = parameter.Address.State;
            // Spoken prefix for the state field; with state "TX" the text becomes "Current Value
            // TX", and with no state it is empty.
            StateFieldAccessibilityText = !string.IsNullOrEmpty(parameter.Address.State) ? ("Current Value " + parameter.Address.State) : "";
            ZipEntry.Value = parameter.Address.Zip;
            PhoneEntry.Value = parameter.Address.PhoneNumber?.Number;
            IsDefaultAddress = parameter.Address.IsDefaultAddress;
            DeleteEnabled = !string.IsNullOrEmpty(parameter.Address.AddressId);
            // Delete is enabled for any saved address but shown only to signed-in users on
            // non-Pals addresses, so a guest editing saved address "A1" gets DeleteEnabled true
            // yet no visible button.
            IsDeleteVisible = !string.IsNullOrEmpty(parameter.Address.AddressId) && !IsGuestUser && !IsPalsAddress;
            EmailEntry.Value = parameter.Address.Email;
            StateEntry.Enabled = false;
            StateEntry.IsEntryAccessibilityEnabled = false;
            // The Pals id is loaded only when the Pals field is shown, matching CreateAddress,
            // which writes it back only in the same case.
            if (IsPalsVisible)
            {
                PalsEntry.Value = parameter.Address.PalsId;
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// Handles the picker's result: a null result or a cancel leaves the form untouched;
        /// otherwise the chosen address is saved with validation overridden.
        /// </summary>
        private Task OnLocationSuggestionSelected(LocationSuggestionResult result)
        {
            if (result == null || result.SelectionCanceled)
            {
                return Task.CompletedTask;
            }

            overrideValidation = true;
            return OnAddressPickerSelected(result.SelectedShippingAddress);
        }

        private void SetCheckBoxAccessibility()
        {
            // Produces, for example, "Checked, ,Check box ,Double tap to toggle" for the screen
            // reader.
            CheckBoxAccessibilityText = (IsDefaultAddress == true ?
                "Checked," : "Not Checked,")
               + " ,Check box ,Double tap to toggle";
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Entry point of SaveCommand, and also re-entered from OnAddressPickerSelected after a
        /// suggestion is picked.
        /// </summary>
        private async Task DoSaveAsync()
        {
            // The email entry is listed only for signed-in users and the Pals entry only when the
            // Pals field is hidden; HasValidEntries decides how the list is used.
            var entries = new List<EntryCellViewModel>();
            if (!IsGuestUser)
            {
                entries.Add(EmailEntry);
            }
            if (!IsPalsVisible)
            {
                entries.Add(PalsEntry);
            }

            if (!this.HasValidEntries(entries))
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            var address = CreateAddress();
            var shippingAddress = new ShippingAddrress(address);
            // Checkout wins over repeat delivery, and the address book is the fallback when
            // neither flag is set.
            if (Parameter.IsWithinCheckout)
            {
                await HandleAddressSaveCart(shippingAddress);
            }
            else if (Parameter.IsWithinRepeatDelivery)
            {
                await HandleAddressSaveRd(shippingAddress);
            }
            else
            {
                await HandleSaveAddressBook(address, shippingAddress);
                // After a Pals address change the account is fetched again, and only changes
                // coming from FoodClub send a tracking event.
                if (Parameter.IsPalsAddressChange)
                {
                   await AccountService.GetUserAccountAsync(false, false);

                    if (Parameter.CameFrom == PatchUserContext.FoodClub)
                    {
                        var attributes = new Dictionary<string, string>
                        {
                            {"Came From", "FindOutWhy - Nutrition Perk"}
                        };
                        await TrackingService.PostTrackingEventAsync("ChangePals", attributes);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the address onto the cart, then either shows suggestions, asks to override, or
        /// finishes by returning to checkout.
        /// </summary>
        private async Task HandleAddressSaveCart(ShippingAddrress shippingAddress)
        {
            // Applies only to guests who already saved a shipping address earlier, whose id is
            // kept in Settings.LastGuestShippingAddressId.
            if (!AccountService.IsUserLoggedIn && shippingAddress!=null && !string.IsNullOrEmpty(Settings.LastGuestShippingAddressId))
            {
                //Cart addresses have been migrated to Guest User Datastore. In order to ensure the new guest addess is attatched correctly,
                //we need to delete the previous guest address and use a fresh new address with fresh new ID.
                shippingAddress.Title = shippingAddress.Title + " " + Settings.LastGuestShippingAddressId;
                shippingAddress.UserAddressId = null;
             }

            CartAggregate newCartAggregate = null;
            await GetFromApi(async () =>
            {
                newCartAggregate = await CartService.CreateAndApplyShippingAddressAsync(shippingAddress, overrideValidation, true);
            });

            // GetFromApi leaves the aggregate null when the call does not complete, so nothing
            // more is done.
            if (newCartAggregate == null)
            {
                return;
            }

            var showPasswordEntry = false;
            // A null suggestion list means the address was accepted, while an empty but present
            // list means the server found no match.
            if (newCartAggregate.Cart.SuggestedAddresses != null)
            {
                if (newCartAggregate.Cart.SuggestedAddresses.Any())
                {
                    await HandleAddressSuggestions(newCartAggregate.Cart.SuggestedAddresses, LocationSuggestionSource.Checkout);
                }
                else
                {
                    // Address is too far off
                    if (!await ShouldOverrideQas(shippingAddress))
                    {
                        return;
                    }

                    // OVERRIDE
                    await GetFromApi(async () =>
                    {
                        // Resends with override forced to true, then reads the cart again so the
                        // guest cleanup and the messages see the server's current state.
                        await CartService.CreateAndApplyShippingAddressAsync(shippingAddress, true, true);
                        var refreshedCart = await CartService.GetCartAsync();
                        newCartAggregate = refreshedCart;
                        //Additional cleanup
                        await RemovePreviousGuestAddress(newCartAggregate);
                        // In this branch the address as typed is published and showPasswordEntry
                        // stays false.
                        await CompleteSaveInCart(shippingAddress, showPasswordEntry, newCartAggregate);
                    });
                }
            }
            else // normal address
            {
                IsBusy = true;

                //This part gets executed in normal scenario, i.e you can replace
                //the incorrect cart address with one that you want.
                await RemovePreviousGuestAddress(newCartAggregate);

                // A guest who typed an email is asked for a password once checkout is shown again.
                if (!AccountService.IsUserLoggedIn && !string.IsNullOrEmpty(EmailEntry.Value))
                {
                    showPasswordEntry = true;
                }

                var refreshedCart = await CartService.GetCartAsync();
                newCartAggregate = refreshedCart;

                // Publishes the shipping address the server stored on the refreshed cart rather
                // than the locally built one.
                await CompleteSaveInCart(newCartAggregate.Cart.ShippingAddress, showPasswordEntry, newCartAggregate);
                IsBusy = false;
            }
        }

        /*
         * Function that deletes the previous guest address stored on backend and assigns the new one
         * from the Carts API.
         */

        private async Task RemovePreviousGuestAddress(CartAggregate cartAggregate)
        {
            if (!AccountService.IsUserLoggedIn)
            {
                if (!string.IsNullOrEmpty(Settings.LastGuestShippingAddressId))
                {
                    try
                    {
                        await AccountService.DeleteAddressAsync(Settings.LastGuestShippingAddressId);
                    }
                    catch { }
                }
                // Overwritten even when the cart has no shipping address id, in which case the
                // stored id becomes null.
                Settings.LastGuestShippingAddressId = cartAggregate?.Cart?.ShippingAddress?.UserAddressId; // Persist the guest address id for later deletion
            }
        }

        /// <summary>
        /// Order matters: checkout is brought back to the top first, then the shipping and cart
        /// messages are sent, then the success announcement is made.
        /// </summary>
        private async Task CompleteSaveInCart(ShippingAddrress shippingAddrress, bool showPasswordEntry, CartAggregate cartAggregate)
        {
            await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(typeof(CheckoutViewModel)));
            Messenger.Publish(new ShippingAddressMessage(this, shippingAddrress, showPasswordEntry));
            Messenger.Publish(new CartChangedMessage(this, cartAggregate));
            await BaseAccessibilityTextAnnouncement("address saved successfully", 0, 0);
        }

        /// <summary>
        /// Saves the address onto the repeat delivery order named by Parameter.RdOrderId, following
        /// the same suggestion and override flow as the cart path.
        /// </summary>
        private async Task HandleAddressSaveRd(ShippingAddrress shippingAddress)
        {
            RepeatDelivery rdDetail = null;
            await GetFromApi(async () =>
            {
                 rdDetail = await RepeatDeliveryService.AddNewShippingAddress(Parameter.RdOrderId, shippingAddress, overrideValidation);
            });

            if (rdDetail == null)
            {
                return;
            }

            if (rdDetail.SuggestedAddresses != null)
            {
                if (rdDetail.SuggestedAddresses.Any())
                {
                    // Suggestions come back in another type here and are wrapped in
                    // ShippingAddrress so the shared picker can show them.
                    await HandleAddressSuggestions(rdDetail.SuggestedAddresses.Select(p => new ShippingAddrress(p)).ToList(), LocationSuggestionSource.ReapeatDelivery);
                    return;
                }
                else
                {
                    // Address is too far off
                    if (!await ShouldOverrideQas(shippingAddress))
                    {
                        return;
                    }

                    // OVERRIDE
                    await GetFromApi(async () =>
                    {
                         rdDetail = await RepeatDeliveryService.AddNewShippingAddress(Parameter.RdOrderId, shippingAddress, true);
                    });                    
                }
            }

            // Reached on a direct success or after an override; listeners are told the delivery
            // address changed before the view pops back to the delivery detail.
            IsBusy = true;
            Messenger.Publish(new RepeatDeliveryAddressChanged(this));
            await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(RepeatDeliveryDetailViewModel)));
            IsBusy = false;
            await BaseAccessibilityTextAnnouncement("address saved successfully", 0, 0);
        }

        /// <summary>
        /// Saves to the user's address book; on a Pals address change the address is saved as a
        /// Pals address and neither a billing nor a shipping one.
        /// </summary>
        private async Task HandleSaveAddressBook(Address newAddress, ShippingAddrress shippingAddress)
        {
            if (Parameter.IsPalsAddressChange)
            {
                newAddress.IsPalsAddress = true;
                newAddress.IsBillingAddress = false;
                newAddress.IsShippingAddress = false;
            }

            Address returnedAddress = null;
            await GetFromApi(async () =>
            {
                // The CameFrom value is sent as its enum name string alongside the override flag.
                var savedAddress = await AccountService.SaveAddressAsync(newAddress, Parameter.CameFrom.ToString(), overrideValidation);
                returnedAddress = savedAddress;
            });

            if (returnedAddress == null)
            {
                return;
            }

            if (returnedAddress.SuggestedAddresses != null)
            {
                if (returnedAddress.SuggestedAddresses.Any())
                {
                    await HandleAddressSuggestions(returnedAddress.SuggestedAddresses, LocationSuggestionSource.AddressDetail);
                    return;
                }
                else
                {
                    // Address is too far off
                    if (!await ShouldOverrideQas(shippingAddress))
                    {
                        return;
                    }

                    // OVERRIDE
                    await GetFromApi(async () =>
                        await AccountService.SaveAddressAsync(newAddress, Parameter.CameFrom.ToString(), true));
                }
            }

            IsBusy = true;
            await PublishUserChanged();
            // The message carries the locally built address rather than the one the server
            // returned.
            await CloseAndPublish(new AddressUpdatedMessage(this, newAddress));
            IsBusy = false;
            await BaseAccessibilityTextAnnouncement("address saved successfully", 0, 0);
        }

        /// <summary>
        /// Fetches the account again so subscribers to UserChangedMessage receive the saved
        /// addresses.
        /// </summary>
        private async Task PublishUserChanged()
        {
            var user = await AccountService.GetUserAccountAsync(false, false);
            Messenger.Publish(new UserChangedMessage(this, user));
        }

        /// <summary>
        /// Returns true when the user picks Continue, which keeps the unmatched address, and false
        /// for Edit Address, which leaves the form open; IsBusy is cleared first so the dialog is
        /// not hidden behind a busy state.
        /// </summary>
        private async Task<bool> ShouldOverrideQas(ShippingAddrress addressNotFound)
        {
            IsBusy = false;

            // The street, city, state and zip text of the typed address is inserted into the
            // localized message.
            var message = string.Format(strings.address_not_found_message, addressNotFound.GetStreetCityStateZip());

            return await UserDialogs.ConfirmAsync(message,
                strings.address_not_found,
                strings.Continue,
                strings.edit_address);
        }

        /// <summary>
        /// Shows each suggestion as a single street, city, state and zip line, keeping the full
        /// objects in the same order so the picker can return the chosen one.
        /// </summary>
        private async Task HandleAddressSuggestions(List<ShippingAddrress> addressSuggestions, LocationSuggestionSource source)
        {
            var addresses = addressSuggestions.Select(p => p.GetStreetCityStateZip()).ToArray();
            var paramenter = new LocationSuggestionParamter
            {
                Suggestions = addresses.ToList(),
                ShippingAddrressList = addressSuggestions,
                Source = source
            };

            var result = await NavigationService.Navigate<LocationSuggestionsViewModel, LocationSuggestionParamter, LocationSuggestionResult>(paramenter);
            // Waits half a second after the picker returns before applying its result.
            await Task.Delay(500);
            await OnLocationSuggestionSelected(result);
        }

        /// <summary>
        /// Copies only the street, city, state and zip of the chosen suggestion, with nulls turned
        /// into empty strings, and then runs the whole save again so validation happens once more.
        /// </summary>
        private Task OnAddressPickerSelected(ShippingAddrress address)
        {
            if (address != null)
            {
                AddressLine1Entry.Value = address?.Street1 ?? string.Empty;
                AddressLine2Entry.Value = address?.Street2 ?? string.Empty;
                CityEntry.Value = address?.City ?? string.Empty;
                StateEntry.Value = address?.State ?? string.Empty;
                StateFieldAccessibilityText = !string.IsNullOrEmpty(address?.State) ? ("Current Value " + address?.State) : "";

                ZipEntry.Value = address?.Zip ?? string.Empty;

                return DoSaveAsync();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Starts from Parameter.Address so values not set here, such as AddressId, carry over into
        /// the saved address.
        /// </summary>
        private Address CreateAddress()
        {
            var address = Parameter.Address;
            address.Name = new Name
            {
                FirstName = FirstNameEntry.Value,
                LastName = LastNameEntry.Value
            };
            address.City = CityEntry.Value;
            address.State = StateEntry.Value;
            address.IsDefaultAddress = IsDefaultAddress;
            address.Street1 = AddressLine1Entry.Value;
            address.Street2 = AddressLine2Entry.Value;
            address.Zip = ZipEntry.Value;
            address.PhoneNumber = new Solvonix.DataObjects.PhoneNumber { Number = PhoneEntry.Value };
            // The country is always US, and the address is always marked as a shipping address
            // here.
            address.Country = "US";
            address.IsShippingAddress = true;
            address.Email = EmailEntry.Value;
            // Mirrors Init: the Pals id is written back only when the Pals field is shown.
            if (IsPalsVisible)
            {
                address.PalsId = PalsEntry.Value;
            }

            return address;
        }

        private async Task DoDeleteAsync()
        {
            // Nothing is deleted unless the user confirms the removal dialog.
            if (await UserDialogs.ConfirmAsync(strings.Are_you_sure_you_want_to_remove_this_address_))
            {
                await GetFromApi(async () =>
                {
                    // The refresh and the close run inside the same call, so they happen only if
                    // the delete itself returns; DoDeleteAsync itself is given to GetFromApi as
                    // its second argument.
                    await AccountService.DeleteAddressAsync(Parameter.Address.AddressId);
                    await PublishUserChanged();
                    await CloseAndPublish(new AddressUpdatedMessage(this, Parameter.Address));
                }, DoDeleteAsync);
            }
        }

        /// <summary>
        /// Callback from StateDropDown; it keeps the state value and its spoken text in step, for
        /// example "OH" gives "Current Value OH".
        /// </summary>
        private void HandleStateSelected(string obj)
        {
            StateEntry.Value = obj;
            StateFieldAccessibilityText = !string.IsNullOrEmpty(obj) ? ("Current Value " + obj) : "";
        }

        #region Validations

        private IRuleBuilder<EntryCellViewModel, string> EmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsEmail();
        }

        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // The Must check also rejects whitespace-only input such as "   ", which NotEmpty
            // would accept.
            return arg.NotNull().NotEmpty().Must(s => !string.IsNullOrWhiteSpace(s));
        }

        private IRuleBuilder<EntryCellViewModel, string> ValidZipRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // After the empty checks, the format check is left to IsValidUsOrCaZipCode.
            return arg.NotNull().NotEmpty().IsValidUsOrCaZipCode();
        }

        private IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsPhoneNumber();
        }

        #endregion
        #endregion

        /// <summary>
        /// Fired without being awaited from the toggle command; after a 150 ms pause it announces
        /// "Checked" or "UnChecked" from the value at that moment.
        /// </summary>
        private async void SpeakOutCheckBoxActions()
        {
            await Task.Delay(150);
            string checkBoxAccessibilityText = IsDefaultAddress == true ? "Checked" : "UnChecked";
            PlatformService.AccessibilityAnnouncement(checkBoxAccessibilityText);
        }
    }
}
