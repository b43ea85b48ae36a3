/*
 * Drives a services screen whose six commands open grooming, walking, overnight care, training,
 * Zalrinix and food coach screens. Walking, overnight care and training go through a chain of
 * checks before their web view opens: sign-in, then legal acceptance for walking and overnight
 * care, then a contact form if the user's details are incomplete. The contact form reuses one set
 * of entry view models that is cleared and refilled from the fetched user each time it opens; the
 * address section is shown only for training. Saving patches the user first. It then saves the
 * address, possibly detouring through a suggestion list or a confirm dialog, and finally re-enters
 * NavigateToTileAsync with the tile remembered in _tile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ServicesViewModel : BaseViewModel
    {
        public IMvxCommand GroomingSelectedCommand { get; private set; }
        public IMvxCommand WalkingServiceSelectedCommand { get; private set; }
        public IMvxCommand OvernightCareSelectedCommand { get; private set; }
        public IMvxCommand TrainingServiceSelectedCommand { get; private set; }
        public IMvxCommand ZalrinixSelectedCommand { get; private set; }
        public IMvxCommand FoodCoachSelectedCommand { get; private set; }

        private IMvxCommand _saveContactInfoCommand;

        public IMvxCommand SaveContactInfoCommand
        {
            get
            {
                // Built lazily and cached; the constructor touches this getter when building the
                // address entries, so the command exists from construction on. User info is always
                // saved, while the address flag is read from AddressVisible at execution time, not
                // at creation.
                return _saveContactInfoCommand ??= new MvxAsyncCommand(async () => await DoSaveContactInfoAsync(true, AddressVisible));
            }
        }

        private IMvxCommand _cancelContactInfoCommand;
        public IMvxCommand CancelContactInfoCommand
        {
            get
            {
                // Cancel just hides the form through ToggleContactInfoForm(false), which also
                // clears every entry and forgets the stored address.
                return _cancelContactInfoCommand ??= new MvxCommand(DoCancelContactInfoCommand);
            }
        }

        public EntryCellViewModel FirstNameEntry { get; set; }
        public EntryCellViewModel LastNameEntry { get; set; }
        public EntryCellViewModel PhoneEntry { get; set; }

        public EntryCellViewModel AddressLine1Entry { get; set; }
        public EntryCellViewModel AddressLine2Entry { get; set; }
        public EntryCellViewModel CityEntry { get; set; }
        public EntryCellViewModel StateEntry { get; set; }
        public StateDropDownCellViewModel StateDropDown { get; set; }
        public EntryCellViewModel ZipEntry { get; set; }

        private bool _contactInfoVisible;

        public bool ContactInfoVisible
        {
            get
            {
                return _contactInfoVisible;
            }

            set
            {
                _contactInfoVisible = value;
                RaisePropertyChanged(() => ContactInfoVisible);
            }
        }

        /// <summary>
        /// Address loaded when the form opened with its address section, or the one returned by the
        /// last successful save. SaveAddressInfo edits this object when present so the existing
        /// address is updated rather than a new one created.
        /// </summary>
        Address _userPalsAddress;
        /// <summary>
        /// Set to true once the user picks a suggested address and passed to SaveAddressAsync as
        /// its third argument. It is reset to false when the entries fail validation.
        /// </summary>
        bool _overrideValidation = false;

        private bool _addressVisible;

        public bool AddressVisible
        {
            get
            {
                return _addressVisible;
            }

            set
            {
                _addressVisible = value;
                RaisePropertyChanged(() => AddressVisible);
            }
        }

        public bool WagServicesVisible
        {
            get { return false; }
            set { }
        }


        private bool _extraInfoTextVisible;
        public bool ExtraInfoTextVisible
        {
            get => _extraInfoTextVisible;
            set => SetProperty(ref _extraInfoTextVisible, value);
        }

        private string _extraInfoText;
        public string ExtraInfoText
        {
            get => _extraInfoText;
            set => SetProperty(ref _extraInfoText, value);
        }

        public ServicesViewModel(IAggregatedServices aggregatedServices)
            : base(aggregatedServices)
        {
            UseBusyCount = true;

            ViewTitle = "Services";

            GroomingSelectedCommand = new MvxAsyncCommand(DoShowGroomingAsync);
            WalkingServiceSelectedCommand = new MvxAsyncCommand(DoShowWalkingServiceAsync);
            OvernightCareSelectedCommand = new MvxAsyncCommand(DoShowOvernightServiceAsync);
            TrainingServiceSelectedCommand = new MvxAsyncCommand(DoShowTrainingServiceAsync);
            ZalrinixSelectedCommand = new MvxAsyncCommand(DoShowZalrinix);
            FoodCoachSelectedCommand = new MvxAsyncCommand(DoShowFoodCoach);

            FirstNameEntry = new EntryCellViewModel(Localization.strings.First_Name.ToUpper(), NotNullRule)
            {
                InputType = TextInputType.Default,
                HintText = Localization.strings.First_Name.ToLower()
            };

            LastNameEntry = new EntryCellViewModel(Localization.strings.Last_Name.ToUpper(), NotNullRule)
            {
                InputType = TextInputType.Default,
                HintText = Localization.strings.Last_Name.ToLower()
            };

            PhoneEntry = new EntryCellViewModel(Localization.strings.Phone_Number_Short.ToUpper(), ValidPhoneRule)
            {
                InputType = TextInputType.Phone,
                HintText = Localization.strings.phone_hint
            };

            AddressLine1Entry = new EntryCellViewModel(Localization.strings.Address.ToUpper(), NotNullRule, SaveContactInfoCommand);
            AddressLine2Entry = new EntryCellViewModel(Localization.strings.Line_2.ToUpper(), Localization.strings.Line_2_Hint, string.Empty);
            CityEntry = new EntryCellViewModel(Localization.strings.City.ToUpper(), NotNullRule, SaveContactInfoCommand);
            StateEntry = new EntryCellViewModel(Localization.strings.State.ToUpper(), NotNullRule, SaveContactInfoCommand);
            // Picking a state in the drop-down writes the chosen value into StateEntry through
            // HandleStateSelected, so StateEntry stays the single source read when saving.
            StateDropDown = new StateDropDownCellViewModel(HandleStateSelected);
            ZipEntry = new EntryCellViewModel(Localization.strings.Zip_Code.ToUpper(), ValidZipRule, SaveContactInfoCommand)
            {
                InputType = TextInputType.Zip
            };

            ContactInfoVisible = false;

            StateEntry.IsFromXFView = true;
            StateEntry.IsEntryAccessibilityEnabled = false;
        }

        public override void Dispose()
        {

        }

        /// <summary>
        /// Last tile requested, written by NavigateToTileAsync and DoShowServicesWebViewAsync, so a
        /// successful contact save can return the user to the service they were trying to open.
        /// </summary>
        ServicesParameter.Tile _tile;
        public void NavigateToTile(ServicesParameter parameter)
        {
            // A null parameter or a missing tile falls back to Tile.None, which only checks login
            // and contact info without opening anything.
            NavigateToTileAsync(parameter?.TileToSelect ?? ServicesParameter.Tile.None);
        }

        private async Task NavigateToTileAsync(ServicesParameter.Tile tile, bool forcePopBackToRoot = true)
        {
            IsBusy = true;
            _tile = tile;
            // Every navigation starts by hiding and clearing the contact form, so a half-filled
            // form never survives a tile change.
            ToggleContactInfoForm(false);

            if (tile != ServicesParameter.Tile.None)
            {
                if (forcePopBackToRoot)
                {
                    // When the delegate is unset the null-conditional call does nothing.
                    // Re-entries from sign-in and legal acceptance pass false and skip this pop.
                    _navigateToTabRootViewDelegate?.Invoke(GetType());
                }

                // Waits 100 ms before dispatching to the tile. The wait happens whether or not a
                // pop was requested.
                await Task.Delay(100);

                switch (tile)
                {
                    case ServicesParameter.Tile.Grooming:
                        await DoShowGroomingAsync();
                        break;

                    case ServicesParameter.Tile.Walking:
                        await DoShowWalkingServiceAsync();
                        break;

                    case ServicesParameter.Tile.Boarding:
                        await DoShowOvernightServiceAsync();
                        break;

                    case ServicesParameter.Tile.Training:
                        await DoShowTrainingServiceAsync();
                        break;

                    case ServicesParameter.Tile.Zalrinix:
                        await DoShowZalrinix();
                        break;

                    case ServicesParameter.Tile.FoodCoach:
                       await DoShowFoodCoach();
                        break;
                }

                IsBusy = false;
                return;
            }

            // With Tile.None, a logged-out user, or a logged-in user missing name, phone or any
            // required address field, is sent back to the tab root. A user with complete details
            // stays where they are.
            if (!AccountService.IsUserLoggedIn)
            {
                _navigateToTabRootViewDelegate?.Invoke(GetType());
                IsBusy = false;
                return;
            }

            // Passing true includes the address, so Tile.None demands the stricter training-level
            // completeness.
            var hasContactInfo = await UserHasContactInfoFields(true);
            if (!hasContactInfo)
            {
                _navigateToTabRootViewDelegate?.Invoke(GetType());
                IsBusy = false;
                return;
            }

            IsBusy = false;
        }

        /// <summary>
        /// Invoked with the view model's runtime type; every call site uses the null-conditional
        /// form, so a missing delegate turns each pop into a no-op.
        /// </summary>
        private Action<System.Type> _navigateToTabRootViewDelegate;

        /// <summary>
        /// Returns true when the contact form was opened, telling DoShowServicesWebViewAsync to
        /// stop there. Only Training requires and shows the address section. Walking and overnight
        /// care check just the HasRequiredGroomingValues flag.
        /// </summary>
        private async Task<bool> ShowContactInfoIfNecessaryAsync(ServicesParameter.Tile tile)
        {
            var returnValue = false;
            IsBusy = true;
            var user = await GetUserAsync();
            var hasContactInfo = await UserHasContactInfoFields(tile == ServicesParameter.Tile.Training, user);
            if (!hasContactInfo)
            {
                ToggleContactInfoForm(true, tile == ServicesParameter.Tile.Training, user);
                IsBusy = false;
                returnValue = true;
            }

            IsBusy = false;
            return returnValue;
        }

        /// <summary>
        /// A null user, for example when fetching failed, counts as having no contact info because
        /// of the ?? false fallback.
        /// </summary>
        private async Task<bool> UserHasContactInfoFields(bool includeAddress, User user = null)
        {
            IsBusy = true;
            if (user == null)
            {
                user = await GetUserAsync();
            }

            var hasRequiredGroomingValues = user?.HasRequiredGroomingValues ?? false;

            if (!includeAddress)
            {
                IsBusy = false;
                return hasRequiredGroomingValues;
            }

            var address = user?.GetPalsAddress();
            // All four of Street1, City, State and Zip must be non-blank; for example Zip "   "
            // makes the result false even with everything else filled. Street2 is not checked.
            var hasAddressFields = address != null && !string.IsNullOrWhiteSpace(address.Street1) && !string.IsNullOrWhiteSpace(address.City) && !string.IsNullOrWhiteSpace(address.State) && !string.IsNullOrWhiteSpace(address.Zip);
            IsBusy = false;
            return hasRequiredGroomingValues && hasAddressFields;
        }

        private async Task<User> GetUserAsync()
        {
            User user = null;
            // Exceptions from GetUserAccountAsync are swallowed so the method returns null instead
            // of throwing. GetUserAsync itself is handed to GetFromApi as the retry callback.
            await GetFromApi(async () =>
            {
                try
                {
                    user = await AccountService.GetUserAccountAsync();
                }
                catch { }
            }, GetUserAsync);

            return user;
        }

        private void ToggleContactInfoForm(bool show, bool showAddress = false, User user = null)
        {
            IsBusy = true;
            // Clearing runs on both show and hide, and _userPalsAddress is dropped, so each
            // opening is rebuilt only from the user passed in.
            ClearEntryValues(FirstNameEntry, LastNameEntry, PhoneEntry, AddressLine1Entry, AddressLine2Entry, CityEntry, StateEntry, ZipEntry);
            _userPalsAddress = null;

            if (show)
            {
                if (showAddress)
                {
                    // Keeps the existing address so saving updates it instead of creating a new
                    // one; a null user leaves no stored address.
                    _userPalsAddress = user?.GetPalsAddress();
                }

                // Name and phone are always refilled when showing. The address fields are filled
                // only when showAddress is true and the user had an address.
                FillInContactInfo(true, showAddress, user, _userPalsAddress);

                // AddressVisible is only written while showing; hiding leaves it at its last
                // value, which SaveContactInfoCommand and DoSaveContactInfoAsync still read.
                AddressVisible = showAddress;
            }

            ContactInfoVisible = show;
            IsBusy = false;
        }

        private void ClearEntryValues(params EntryCellViewModel[] entries)
        {
            foreach (var entry in entries)
            {
                // Null entries and already empty values are skipped; anything else is set to null
                // rather than an empty string.
                if (entry != null && !string.IsNullOrEmpty(entry?.Value))
                {
                    entry.Value = null;
                }
            }
        }

        private void FillInContactInfo(bool fillUserInfo, bool fillAddressInfo, User user = null, IAddress address = null)
        {
            if (fillUserInfo && user != null)
            {
                // Editability comes from the user object: when CanEditFirstName is not true, the
                // entry is disabled and drawn in the disabled gray.
                FirstNameEntry.Value = user.Name?.FirstName;
                FirstNameEntry.Enabled = user.CanEditFirstName;
                FirstNameEntry.TextColor = user.CanEditFirstName == true ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;

                LastNameEntry.Value = user.Name?.LastName;
                LastNameEntry.Enabled = user.CanEditLastName;
                LastNameEntry.TextColor = user.CanEditLastName == true ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;

                PhoneEntry.Value = user.PhoneNumber?.Number;

                // The help text line is shown only when the user carries non-empty
                // EditableNameHelpText.
                ExtraInfoTextVisible = !string.IsNullOrEmpty(user.EditableNameHelpText);
                ExtraInfoText = user.EditableNameHelpText;
            }

            // The suggestion path calls this with fillUserInfo false and a null user, so only the
            // five address entries are overwritten and the typed name and phone are kept.
            if (fillAddressInfo && address != null)
            {
                AddressLine1Entry.Value = address.Street1;
                AddressLine2Entry.Value = address.Street2;
                CityEntry.Value = address.City;
                StateEntry.Value = address.State;
                ZipEntry.Value = address.Zip;
            }
        }

        private void DoCancelContactInfoCommand()
        {
            ToggleContactInfoForm(false);
        }

        private async Task DoShowWalkingServiceAsync()
        {
            // When the static ShowWagServices flag is false, this command and the overnight one
            // below finish without doing anything.
            if (SolvonixStaticDataService.StaticData.ShowWagServices)
            {
                await DoShowServicesWebViewAsync(ServicesParameter.Tile.Walking);
            }
        }

        private async Task DoShowOvernightServiceAsync()
        {
            if (SolvonixStaticDataService.StaticData.ShowWagServices)
            {
                await DoShowServicesWebViewAsync(ServicesParameter.Tile.Boarding);
            }
        }

        private async Task DoShowTrainingServiceAsync()
        {
            await DoShowServicesWebViewAsync(ServicesParameter.Tile.Training);
        }

        private async Task DoShowServicesWebViewAsync(ServicesParameter.Tile tile)
        {
            IsBusy = true;
            _tile = tile;

            string trackingTag;
            ServiceType service;

            // Walking and Training map to their own tag and service type. Boarding, and any other
            // tile reaching here, falls to overnight care.
            switch (tile)
            {
                case ServicesParameter.Tile.Walking:
                    trackingTag = "services-walking";
                    service = ServiceType.Walking;
                    break;

                case ServicesParameter.Tile.Training:
                    trackingTag = "services-in-store-training";
                    service = ServiceType.Training;
                    break;

                default:
                    trackingTag = "services-overnight-care";
                    service = ServiceType.OvernightCare;
                    break;
            }

            //Check login first
            if (!AccountService.IsUserLoggedIn)
            {
                IsBusy = false;
                // After a successful sign-in the whole tile flow restarts through
                // NavigateToTileAsync without popping to root, so the legal and contact checks
                // still run.
                await DoSignIn(() => NavigateToTileAsync(tile, false));
                return;
            }

            // If WAG service then ask for legal
            if (IsWagService(service) && !Settings.AcceptedWagLegal)
            {
                IsBusy = false;
                var result = await NavigationService.Navigate<WagServicesLegalViewModel, WagServicesLegalResult>();
                if (result?.DidAccept == true)
                {
                    await NavigateToTileAsync(tile, false);
                }

                return;
            }

            //Check the contact info
            var shownContactInfo = await ShowContactInfoIfNecessaryAsync(tile);
            if (shownContactInfo)
            {
                IsBusy = false;
                return;
            }

            // open the web view
            TrackingService.PostTrackingEvent(trackingTag);
            await NavigationService.Navigate<ServicesWebViewViewModel, ServiceType>(service);
            IsBusy = false;
        }

        public bool IsWagService(ServiceType serviceType)
        {
            return serviceType == ServiceType.Walking || serviceType == ServiceType.OvernightCare;
        }

        private async Task DoShowGroomingAsync()
        {
            IsBusy = true;
            // The login state is refreshed before it is read. Unlike the web view tiles, grooming
            // needs no contact info.
            await AccountService.CheckUserLoggedInAsync();

            if (!AccountService.IsUserLoggedIn)
            {
                IsBusy = false;
                // A successful sign-in retries this same method; cancelling or continuing as a
                // guest ends the flow.
                await DoSignIn(DoShowGroomingAsync);
                return;
            }

            TrackingService.PostTrackingEvent("services-grooming");
            await NavigationService.Navigate<SpaClubPunchCardViewModel>();
            IsBusy = false;
        }

        /// <summary>
        /// Food coach and Zalrinix open without any login or contact check.
        /// </summary>
        private async Task DoShowFoodCoach()
        {
            TrackingService.PostTrackingEvent("services-foodcoach");
            await NavigationService.Navigate<FoodCoachWebViewViewModel>();
        }

        private async Task DoShowZalrinix()
        {
            TrackingService.PostTrackingEvent("services-vet");
            IsBusy = false;
            await NavigationService.Navigate<ZalrinixVetsViewModel>();
        }

        protected async Task DoSignIn(Func<Task> onAuthModalClosed)
        {
            // The login screen offers continuing as a guest and is asked not to raise a result
            // event. The caller's continuation runs only when IsLoggedIn is exactly true, so a
            // null result does nothing.
            var result = await NavigationService.Navigate<LoginViewModel, LoginParameter, LoginResult>(new LoginParameter(null, LoginSource.Services)
            {
                IsContinueAsGuestVisible = true,
                ShouldRaiseResultEvent = false
            });

            if (result?.IsLoggedIn == true)
            {
                await onAuthModalClosed();
            }
        }

        private async Task DoSaveContactInfoAsync(bool saveUserInfo, bool saveAddressInfo)
        {
            List<EntryCellViewModel> addressEntries = null;

            // The five address entries are collected only when the address section is hidden; when
            // it is visible, HasValidEntries receives null.
            if (!AddressVisible)
            {
                addressEntries = new List<EntryCellViewModel>
                {
                    AddressLine1Entry, AddressLine2Entry, CityEntry, StateEntry, ZipEntry
                };
            }

            var entriesHaveValidaText = this.HasValidEntries(addressEntries);
            if (!entriesHaveValidaText)
            {
                await ShowInvalidEntriesAlert();
                // A failed validation also resets the suggestion override, so a later save starts
                // with normal address validation.
                _overrideValidation = false;
                IsBusy = false;
                return;
            }

            await GetFromApi(async () =>
            {
                var user = await AccountService.GetUserAccountAsync();
                if (saveUserInfo)
                {
                    // The user returned by SaveUserInfo is a fresh fetch after the patch, so the
                    // address save below copies the just-saved name and phone.
                    user = await SaveUserInfo(user);
                }

                if (saveAddressInfo && AddressVisible)
                {
                    var saveAddressResult = await SaveAddressInfo(user);
                    // When IsFinishedSaving is false nothing more happens here. Either the user
                    // chose to edit the address and the form stays open, or a selected suggestion
                    // already ran its own nested save.
                    if (saveAddressResult.IsFinishedSaving)
                    {
                        IsBusy = false;
                        // The saved address is published and stored, the form is closed, the user
                        // is refetched and announced, and only then does the flow return to the
                        // remembered tile with a pop to root.
                        Messenger.Publish(new AddressUpdatedMessage(this, saveAddressResult.Address));
                        _userPalsAddress = saveAddressResult.Address;
                        OnAllContactInfoSaved();
                        user = await AccountService.GetUserAccountAsync(false);
                        Messenger.Publish(new AuthenticatedStatusChanged(this, true));
                        Messenger.Publish(new UserChangedMessage(this, user));
                        IsBusy = false;
                        await NavigateToTileAsync(_tile);
                    }
                }
                else
                {
                    // This branch also runs when saveAddressInfo is true but the address section
                    // is hidden. It closes the form and announces the user without reopening the
                    // tile.
                    OnAllContactInfoSaved();
                    user = await AccountService.GetUserAccountAsync(false);
                    Messenger.Publish(new AuthenticatedStatusChanged(this, true));
                    Messenger.Publish(new UserChangedMessage(this, user));
                    IsBusy = false;
                }
            }, () => DoSaveContactInfoAsync(saveUserInfo, saveAddressInfo));
            IsBusy = false;
        }

        private void OnAllContactInfoSaved()
        {
            IsBusy = true;
            ToggleContactInfoForm(false);
            IsBusy = false;
        }

        private async Task<User> SaveUserInfo(User user)
        {
            IsBusy = true;
            // Name and phone are replaced wholesale from the entries, and the loyalty card number
            // passed to the patch may be null when the user has no card.
            user.Name = new Name { FirstName = FirstNameEntry.Value, LastName = LastNameEntry.Value };
            user.PhoneNumber = new PhoneNumber { Number = PhoneEntry.Value };
            await AccountService.PatchUserAccountAsync(user, user.LoyaltyCard?.CardNumber, PatchUserContext.Account.ToString());
            var updatedUser = await AccountService.GetUserAccountAsync(false);           
            IsBusy = false;
            return updatedUser;
        }

        private async Task<SaveAddressResult> SaveAddressInfo(User user)
        {
            var address = _userPalsAddress;
            if (address == null)
            {
                // With no stored address, a new default US address is created with the user's
                // email, marked as the default address but not as billing or shipping.
                address = new Address
                {
                    IsPalsAddress = true,
                    IsBillingAddress = false,
                    IsShippingAddress = false,
                    IsDefaultAddress = true,
                    Country = "US",
                    Email = user.Email
                };
            }

            address.Name = user.Name;
            address.City = CityEntry.Value;
            address.State = StateEntry.Value;
            address.Street1 = AddressLine1Entry.Value;
            address.Street2 = AddressLine2Entry.Value;
            address.Zip = ZipEntry.Value;
            address.PhoneNumber = user.PhoneNumber;

            IsBusy = true;
            var result = new SaveAddressResult();
            var response = await AccountService.SaveAddressAsync(address, PatchUserContext.Services.ToString(), _overrideValidation, true);
            // A null IsValid counts as valid, so a response without that flag finishes the save
            // immediately.
            if (response.IsValid ?? true)
            {

                // GetValidAddress prefers the response when it carries an AddressId, otherwise it
                // keeps the locally edited address.
                result.Address = GetValidAddress(response, address);

                result.IsFinishedSaving = true;
                IsBusy = false;
                return result;
            }
            else if (response.SuggestedAddresses?.Any() == true)
            {
                IsBusy = false;
                var locationSuggestionResult = await HandleAddressSuggestions(response.SuggestedAddresses);
                // If the suggestion screen returns null or a cancel, result keeps a null Address
                // and a false IsFinishedSaving, so the caller does nothing and the form stays
                // open.
                if (locationSuggestionResult != null && !locationSuggestionResult.SelectionCanceled)
                {
                    result.Address = GetValidAddress(new Address(locationSuggestionResult.SelectedShippingAddress), address);
                    // Left false because OnLocationSuggestionSelected performs its own full save
                    // with the chosen address, which then does the publishing and tile return.
                    result.IsFinishedSaving = false;
                    await OnLocationSuggestionSelected(locationSuggestionResult);
                }

                return result;
            }

            else if (!await ShouldOverrideQas(address))
            {
                result.Address = GetValidAddress(response, address);

                result.IsFinishedSaving = false;
                IsBusy = false;
                return result;
            }
            else
            {
                // On Continue the address is saved again with validation overridden (third
                // argument true), and the result is treated as finished.
                response = await AccountService.SaveAddressAsync(address, PatchUserContext.Services.ToString(), true, false);

                result.Address = GetValidAddress(response, address);

                result.IsFinishedSaving = true;
                IsBusy = false;
                return result;
            }
        }

        /// <summary>
        /// Tells DoSaveContactInfoAsync whether to run the closing steps (IsFinishedSaving) and
        /// which address to publish and keep.
        /// </summary>
        private class SaveAddressResult
        {
            public bool IsFinishedSaving { get; set; }
            public Address Address { get; set; }
        }

        private async Task<LocationSuggestionResult> HandleAddressSuggestions(List<ShippingAddrress> addressSuggestions)
        {
            IsBusy = false;
            var parameter = new LocationSuggestionParamter
            {
                Suggestions = addressSuggestions.Select(p => p.GetStreetCityStateZip(true, true)).ToList(),
                ShippingAddrressList = addressSuggestions,
                Source = LocationSuggestionSource.Services
            };

            return await NavigationService.Navigate<LocationSuggestionsViewModel, LocationSuggestionParamter, LocationSuggestionResult>(parameter);
        }

        private async Task OnLocationSuggestionSelected(LocationSuggestionResult message)
        {
            IsBusy = true;
            if (message.SelectionCanceled)
            {
                IsBusy = false;
                return;
            }

            // Set before refilling and resaving so the nested DoSaveContactInfoAsync sends the
            // chosen suggestion with validation overridden.
            _overrideValidation = true;

            FillInContactInfo(false, true, null, message.SelectedShippingAddress);

            // Only the address is saved here (saveUserInfo false), because the name and phone were
            // patched by the outer save that produced the suggestions.
            await DoSaveContactInfoAsync(false, true);
            IsBusy = false;
        }

        private Address GetValidAddress(Address firstAddress, Address secondAddress)
        {
            // Example: a response with AddressId "  " is treated as having no ID, so the locally
            // built address is returned.
            if (!string.IsNullOrWhiteSpace(firstAddress.AddressId))
            {
                return firstAddress;
            }
            else
            {
                return secondAddress;
            }
        }

        private async Task<bool> ShouldOverrideQas(Address addressNotFound)
        {

            // Busy state is forced off so the confirm dialog can be used, then restored afterwards
            // only if it was on before.
            ForceNotBusy();
            var message = string.Format(Solvonix.Core.Resources.Localization.strings.address_not_found_message,
                addressNotFound.GetStreetCityStateZip(true, true));

            // Continue is passed in the confirming position and edit_address in the cancelling
            // one; a true result makes SaveAddressInfo resave with validation overridden.
            var result = await UserDialogs.ConfirmAsync(message,
                Localization.strings.address_not_found,
                Localization.strings.Continue,
                Localization.strings.edit_address);
            ForceBusyIfPreviouslyWasBusy();

            return result;
        }

        #region Validation

        IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // FluentValidation's NotEmpty also rejects whitespace-only strings, so "   " fails
            // even though it is not null.
            return arg
                .NotNull()
                .NotEmpty();
        }

        IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // The phone and zip rules add the IsPhoneNumber and IsValidUsOrCaZipCode checks after
            // the same null and empty checks.
            return arg
                .NotNull()
                .NotEmpty()
                .IsPhoneNumber();
        }

        IRuleBuilder<EntryCellViewModel, string> ValidZipRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                .NotNull()
                .NotEmpty()
                .IsValidUsOrCaZipCode();
        }

        private void HandleStateSelected(string obj)
        {
            // The selected value overwrites whatever was typed or filled in StateEntry, which is
            // the field SaveAddressInfo reads.
            StateEntry.Value = obj;
        }

        #endregion



    }
}
