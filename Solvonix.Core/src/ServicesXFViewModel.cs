/*
 * Drives the Services tab, where each tile command passes through gates before it opens its
 * destination screen. Walking, overnight care and training check sign-in, then the Wag legal terms
 * (walking and overnight care only), then contact info. Grooming checks only sign-in, and the vet
 * and food coach tiles open their screens directly. When a gate stops a flow, it stores a
 * continuation in _modalClosedHandler that re-runs the tile's flow; this runs when a
 * ModalClosedMessage arrives or when the inline contact form finishes saving, so every gate is
 * checked again. The contact form's entries feed DoSaveContactInfoAsync, which patches the account
 * and saves the pal's address, going through address suggestions or an override prompt until the
 * save finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.ViewModels;
using Migration.Core.Attributes;
using Solvonix.SAL;
using Acr.UserDialogs;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    /// <summary>
    /// The async flows share state held in fields: _modalClosedHandler holds at most one pending
    /// continuation and each new gate overwrites it, _userPalsAddress is the address object being
    /// edited, and _overrideValidation carries the override flag into the next address save.
    /// </summary>
    [MvxViewWithXamarinForms]
    public class ServicesXFViewModel : BaseViewModel
    {
        private ILogger _Logger;

        //This is to save contact info only from the individual entries
        private IMvxCommand _saveContactInfoCommand;
        private IMvxCommand _cancelContactInfoCommand;
        /// <summary>
        /// Filled from the user's pals address when the address form opens, and replaced by the
        /// saved address after a finished save. Each toggle of the form clears it. When it is not
        /// null, SaveAddressInfo edits this object in place.
        /// </summary>
        private Address _userPalsAddress;
        /// <summary>
        /// Set to true only after the user picks an address suggestion, so the retried save goes
        /// out with the override flag. It is reset to false only when entry validation fails.
        /// </summary>
        private bool _overrideValidation;
        private string _locationSuggestionSubTag;
        private Action<Type> _navigateToTabRootViewDelegate;
        private bool _contactInfoVisible;
        private bool _addressVisible;
        private bool _wagServicesVisible;
        private bool _extraInfoTextVisible;
        private string _extraInfoText;

        /// <summary>
        /// Pending continuation of an interrupted tile flow. Readers copy it to a local and null
        /// the field before invoking it, so it runs at most once even if the continuation stores a
        /// new one.
        /// </summary>
        private Func<Task> _modalClosedHandler;

        public MvxCommand MoveToSupport2XF
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    await this.NavigationService.Navigate<FoodCoachWebViewViewModel>();
                });
            }
        }

        public MvxCommand MoveToSupportXF
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    var simplePet = new SimplePet() { Name = "fluffy", Id = "1234" };
                    await this.NavigationService.Navigate<ServicesSupportXFViewModel, SimplePet>(simplePet);
                });
            }
        }

        /// <summary>
        /// Each tile command wraps the same method that NavigateToTileAsync calls for that tile, so
        /// the gates behave the same whether the user taps a tile or is routed to it.
        /// </summary>
        public IMvxCommand GroomingSelectedCommand { get; private set; }
        public IMvxCommand WalkingServiceSelectedCommand { get; private set; }
        public IMvxCommand OvernightCareSelectedCommand { get; private set; }
        public IMvxCommand TrainingServiceSelectedCommand { get; private set; }
        public IMvxCommand ZalrinixSelectedCommand { get; private set; }
        public IMvxCommand FoodCoachSelectedCommand { get; private set; }
        /// <summary>
        /// Created on first access and then cached. AddressVisible is read when the command
        /// executes, not when it is created, so the address is saved only if the address section is
        /// showing at that moment.
        /// </summary>
        public IMvxCommand SaveContactInfoCommand
        {
            get { return _saveContactInfoCommand ?? ( _saveContactInfoCommand = new MvxAsyncCommand(() => { return DoSaveContactInfoAsync(true, AddressVisible); })); }
        }

        /// <summary>
        /// Hides the form and discards the pending continuation, so the interrupted tile flow does
        /// not resume.
        /// </summary>
        public IMvxCommand CancelContactInfoCommand
        {
            get { return _cancelContactInfoCommand ?? (_cancelContactInfoCommand = new MvxCommand(DoCancelContactInfoCommand)); }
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

        public bool ContactInfoVisible
        {
            get
            {
                return _contactInfoVisible;
            }
            set
            {
                _contactInfoVisible = value;
                this.RaisePropertyChanged(() => ContactInfoVisible);
            }
        }

        public bool AddressVisible
        {
            get
            {
                return _addressVisible;
            }
            set
            {
                _addressVisible = value;
                this.RaisePropertyChanged(() => AddressVisible);
            }
        }

        public bool WagServicesVisible
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool ExtraInfoTextVisible
        {
            get { return _extraInfoTextVisible; }
            set { SetProperty(ref _extraInfoTextVisible, value); }
        }

        public string ExtraInfoText {
            get { return _extraInfoText; }
            set { SetProperty(ref _extraInfoText, value); }
        }

        /// <summary>
        /// Busy counting is turned on here. Most methods below set IsBusy to true on entry and back
        /// to false on every exit path, early returns included.
        /// </summary>
        public ServicesXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            this.UseBusyCount = true;
            this.ViewTitle = "Services";

            this.GroomingSelectedCommand = new MvxAsyncCommand(DoShowGroomingAsync);
            this.WalkingServiceSelectedCommand = new MvxAsyncCommand(DoShowWalkingServiceAsync);
            this.OvernightCareSelectedCommand = new MvxAsyncCommand(DoShowOvernightServiceAsync);
            this.TrainingServiceSelectedCommand = new MvxAsyncCommand(DoShowTrainingServiceAsync);
            this.ZalrinixSelectedCommand = new MvxAsyncCommand(DoShowZalrinix);
            this.FoodCoachSelectedCommand = new MvxAsyncCommand(DoShowFoodCoach);

            // Labels are upper-cased and hints lower-cased from the localized strings. Each entry
            // gets a FluentValidation rule delegate from the Rules region.
            this.FirstNameEntry = new EntryCellViewModel(strings.First_Name.ToUpper(), NotNullRule)
            {
                InputType = TextInputType.Default,
                HintText = strings.First_Name.ToLower(),
            };

            this.LastNameEntry = new EntryCellViewModel(strings.Last_Name.ToUpper(), NotNullRule)
            {
                InputType = TextInputType.Default,
                HintText = strings.Last_Name.ToLower(),
            };

            this.PhoneEntry = new EntryCellViewModel(strings.Phone_Number_Short.ToUpper(), ValidPhoneRule)
            {
                InputType = TextInputType.Phone,
                HintText = strings.phone_hint
            };

            this.AddressLine1Entry = new EntryCellViewModel(strings.Address.ToUpper(), this.NotNullRule, SaveContactInfoCommand);
            this.AddressLine2Entry = new EntryCellViewModel(strings.Line_2.ToUpper(), strings.Line_2_Hint, string.Empty);
            this.CityEntry = new EntryCellViewModel(strings.City.ToUpper(), this.NotNullRule, SaveContactInfoCommand);
            this.StateEntry = new EntryCellViewModel(strings.State.ToUpper(), this.NotNullRule, SaveContactInfoCommand);
            // The dropdown writes its selection into StateEntry through HandleStateSelected, so
            // validation and saving only read StateEntry.
            this.StateDropDown = new StateDropDownCellViewModel(HandleStateSelected);
            this.ZipEntry = new EntryCellViewModel(strings.Zip_Code.ToUpper(), this.ValidZipRule, SaveContactInfoCommand)
            {
                InputType = TextInputType.Zip
            };

            this.ContactInfoVisible = false;

            // Modals report their closing here, and OnModalClosed then either resumes or drops the
            // pending continuation.
            this.SubscribeForMessage<ModalClosedMessage>(OnModalClosed);

            _Logger = aggregatedServices.Logger;
        }

        public override void Dispose() { }

        /// <summary>
        /// A null parameter maps to Tile.None, which takes the root branch of NavigateToTileAsync.
        /// Pop-to-root is requested for any real tile.
        /// </summary>
        public void NavigateToTile(ServicesParameter parameter)
        {
            NavigateToTileAsync(parameter?.TileToSelect ?? ServicesParameter.Tile.None, true);
        }

        /// <summary>
        /// Entry point both for outside tile selection and for resumed continuations. The contact
        /// form is hidden first, so a resumed flow starts with cleared entries. Continuations pass
        /// forcePopBackToRoot = false, so a flow resumed after a modal stays on the current stack
        /// instead of popping again.
        /// </summary>
        private async Task NavigateToTileAsync(ServicesParameter.Tile tile, bool forcePopBackToRoot = true)
        {
            this.IsBusy = true;

            this.ToggleContactInfoForm(false);

            if (tile != ServicesParameter.Tile.None)
            {

                if (forcePopBackToRoot)
                {
                    _navigateToTabRootViewDelegate?.Invoke(this.GetType());
                }
            
                //select the item from the bundle info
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
            }
            else
            {
                //go to root
                if (!AccountService.IsUserLoggedIn)
                {
                    _navigateToTabRootViewDelegate?.Invoke(this.GetType());
                    this.IsBusy = false;
                    return;
                }

                //If they need to enter contact info just redirect.
                if (!await UserHasContactInfoFields(true))
                {
                    // includeAddress is true here, so a user missing any of street, city, state or
                    // zip is also sent back to the tab root. When both checks pass, Tile.None only
                    // clears the busy state.
                    _navigateToTabRootViewDelegate?.Invoke(this.GetType());
                    this.IsBusy = false;
                    return;
                }
            }

            this.IsBusy = false;
        }

        /// <summary>
        /// Returns true when it has opened the contact form, which tells the caller to stop. The
        /// address section is required and shown only for the Training tile. Example: a Training
        /// user with Street1, City and State set but an empty Zip fails the address check. The form
        /// opens with the address section, and after the save the stored continuation calls
        /// NavigateToTileAsync(Training, false), which reaches this check again and passes.
        /// </summary>
        private async Task<bool> ShowContactInfoIfNecessaryAsync(ServicesParameter.Tile tile)
        {
            bool returnValue = false;

            IsBusy = true;

            //Check if the user needs to enter contact info
            var user = await GetUserAsync();
            if (!await UserHasContactInfoFields(tile == ServicesParameter.Tile.Training, user))
            {
                // Passing false keeps the resumed flow from popping back to the tab root.
                _modalClosedHandler = async () =>
                {
                    await NavigateToTileAsync(tile, false);
                };

                ToggleContactInfoForm(true, tile == ServicesParameter.Tile.Training, user);
                IsBusy = false;
                returnValue = true;

            }

            IsBusy = false;

            return returnValue;
        }

        /// <summary>
        /// When includeAddress is false, user info alone decides the result. A null user, including
        /// one GetUserAsync could not load, counts as incomplete. With includeAddress, Street1,
        /// City, State and Zip must all be non-whitespace; Street2 is not checked.
        /// </summary>
        private async Task<bool> UserHasContactInfoFields(bool includeAddress, User user = null)
        {
            IsBusy = true;

            if (user == null)
            {
                user = await GetUserAsync();
            }

            //first check user in account
            bool hasUserInfo = user?.HasRequiredGroomingValues ?? false;

            if (!includeAddress)
            {
                IsBusy = false;
                return hasUserInfo;
            }

            //if we get here, the user had user account info
            //now check for the animal pal's address
            var palsAddress = user?.GetPalsAddress();
            var hasAddresssFields = palsAddress != null &&
                                    !string.IsNullOrWhiteSpace(palsAddress.Street1) &&
                                    !string.IsNullOrWhiteSpace(palsAddress.City) &&
                                    !string.IsNullOrWhiteSpace(palsAddress.State) &&
                                    !string.IsNullOrWhiteSpace(palsAddress.Zip);

            IsBusy = false;
            return hasUserInfo && hasAddresssFields;
        }

        /// <summary>
        /// Exceptions from the account call are swallowed, so callers get null instead of an error.
        /// The method passes itself as the second argument of GetFromApi.
        /// </summary>
        private async Task<User> GetUserAsync()
        {
            User user = null;

            await this.GetFromApi(async () =>
            {
                try { user = await AccountService.GetUserAccountAsync(); }
                catch { }

            }, GetUserAsync);

            return user;
        }

        /// <summary>
        /// Runs as the ModalClosedMessage subscription, so it is async void and nothing awaits it.
        /// The handler is copied and cleared before the result is checked, so a cancelled modal
        /// also uses up the pending continuation.
        /// </summary>
        private async void OnModalClosed(ModalClosedMessage msg)
        {
            IsBusy = true;

            var handler = _modalClosedHandler;
            _modalClosedHandler = null;

            // A cancelled modal (ModalResult.None) drops the pending continuation without running it, so the interrupted
            // tile flow simply ends.
            if (msg.Parameter == ModalResult.None)
            {
                IsBusy = false;
                return;
            }

            if (handler != null)
            {
                await handler();
            }

            IsBusy = false;
        }

        /// <summary>
        /// Every call clears all entries and _userPalsAddress, so hiding throws away typed values
        /// and showing starts again from the user's stored data. AddressVisible changes only when
        /// showing, so after a hide it keeps its last value.
        /// </summary>
        private void ToggleContactInfoForm(bool show, bool showAddress = false, User user = null)
        {
            IsBusy = true;

            //clear values of entries
            ClearEntryValues(this.FirstNameEntry, this.LastNameEntry, PhoneEntry, AddressLine1Entry, AddressLine2Entry, CityEntry, StateEntry, ZipEntry);
            _userPalsAddress = null;

            if (show)
            {
                if (showAddress)
                {
                    // The pals address is loaded only when the address section is shown. Otherwise
                    // it stays null, and SaveAddressInfo would then build a new address.
                    _userPalsAddress = user?.GetPalsAddress();
                }

                this.FillInContactInfo(true, showAddress, user, _userPalsAddress);
                this.AddressVisible = showAddress;
            }

            this.ContactInfoVisible = show;
            IsBusy = false;
        }

        private void ClearEntryValues(params EntryCellViewModel[] entries)
        {
            foreach (var entry in entries)
            {
                if (entry != null)
                    entry.Value = null;
            }
        }

        /// <summary>
        /// Writes only to the entries; the user and the address are left unchanged until a save. A
        /// null user or a null address skips its part.
        /// </summary>
        private void FillInContactInfo(bool fillUserInfo, bool fillAddressInfo, User user = null, IAddress address = null)
        {
            if (fillUserInfo && user != null)
            {
                //Populate user info
                this.FirstNameEntry.Value = user.Name?.FirstName;
                // Name fields are disabled and greyed out when the account does not allow editing
                // them; the phone entry stays editable.
                FirstNameEntry.Enabled = user.CanEditFirstName;
                FirstNameEntry.TextColor = user.CanEditFirstName ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;

                this.LastNameEntry.Value = user.Name?.LastName;
                LastNameEntry.Enabled = user.CanEditLastName;
                LastNameEntry.TextColor = user.CanEditLastName ? Colors.SolvonixNewCharcoal : Colors.SolvonixNewDisabledGray;

                this.PhoneEntry.Value = user.PhoneNumber?.Number;
                // The help text line appears only when the account supplies non-empty help text.
                ExtraInfoTextVisible = !string.IsNullOrEmpty(user.EditableNameHelpText);
                ExtraInfoText = user.EditableNameHelpText;
            }

            //Populate address info
            if (fillAddressInfo && address != null)
            {
                AddressLine1Entry.Value = address.Street1;
                AddressLine2Entry.Value = address.Street2;
                CityEntry.Value = address.City;
                StateEntry.Value = address.State;
                ZipEntry.Value = address.Zip;
                //Dont actually write to ShippingAddress or ExtraAddressInfo unless we actually save
            }
        }

        private void DoCancelContactInfoCommand()
        {
            ToggleContactInfoForm(false);
            _modalClosedHandler = null;
        }

        /// <summary>
        /// Walking and overnight tiles do nothing while the static data flag ShowWagServices is
        /// false; training has no such flag.
        /// </summary>
        private async Task DoShowWalkingServiceAsync()
        {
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

        /// <summary>
        /// Gates run in a fixed order: sign-in, then the Wag legal terms for walking and overnight
        /// care, then contact info. Each gate that stops the flow stores a continuation calling
        /// NavigateToTileAsync(tile, false), which comes back here and checks every gate again. So
        /// a user who has just signed in still faces the legal and contact checks. Only when all
        /// gates pass is the tracking event posted and the web view opened.
        /// </summary>
        private async Task DoShowServicesWebViewAsync(ServicesParameter.Tile tile)
        {
            IsBusy = true;

            string trackingTag;
            ServiceType service;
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
                // Boarding and any other tile fall through to overnight care.
                default:
                    trackingTag = "services-overnight-care";
                    service = ServiceType.OvernightCare;
                    break;
            }

            if (!AccountService.IsUserLoggedIn)
            {
                await DoSignIn(() =>
                {
                    return NavigateToTileAsync(tile, false);
                });
                IsBusy = false;
                return;
            }

            // A resumed flow reads Settings.AcceptedWagLegal again; while it is still false, the
            // legal screen opens again.
            if (IsWagService(service) && !Settings.AcceptedWagLegal)
            {
                _modalClosedHandler = async () =>
                {
                    await NavigateToTileAsync(tile, false);
                };

                await this.NavigationService.Navigate<WagServicesLegalViewModel>();
                IsBusy = false;
                return;
            }

            //Check if the user needs to enter contact info
            if (await ShowContactInfoIfNecessaryAsync(tile))
            {
                IsBusy = false;
                return;
            }

            this.TrackingService.PostTrackingEvent(trackingTag);

            await this.NavigationService.Navigate<ServicesWebViewViewModel, ServiceType>(service);
            IsBusy = false;
        }

        /// <summary>
        /// Only walking and overnight care count as Wag services; training does not.
        /// </summary>
        public bool IsWagService(ServiceType serviceType)
        {
            return serviceType == ServiceType.Walking || serviceType == ServiceType.OvernightCare;
        }

        /// <summary>
        /// Grooming has no contact-info or legal gate. Its sign-in continuation is this same
        /// method, so the login check runs again when the modal closes.
        /// </summary>
        private async Task DoShowGroomingAsync()
        {
            IsBusy = true;

            //Check to see if the user is logged in again. 
            //This method should not contact the server. We are looking for the user
            //changing the system time (daylight savings, etc)
            await AccountService.CheckUserLoggedInAsync();
            if (!AccountService.IsUserLoggedIn)
            {
                await DoSignIn(DoShowGroomingAsync);
                IsBusy = false;
            }
            else
            {
                this.TrackingService.PostTrackingEvent("services-grooming");
                await this.NavigationService.Navigate<SpaClubPunchCardViewModel>();
                IsBusy = false;
            }
        }

        /// <summary>
        /// No gates here: it posts tracking and returns the navigation task directly without
        /// changing IsBusy.
        /// </summary>
        private Task DoShowFoodCoach()
        {
            this.TrackingService.PostTrackingEvent("services-foodcoach");
            return this.NavigationService.Navigate<FoodCoachWebViewViewModel>();
        }

        private async Task DoShowZalrinix()
        {
            this.TrackingService.PostTrackingEvent("services-vet");
            // The Zalrinix screen needs no sign-in or contact info.
            IsBusy = false;
            await this.NavigationService.Navigate<ZalrinixVetsViewModel>();
        }

        /// <summary>
        /// The continuation is stored before the login screen opens. OnModalClosed runs it unless
        /// the modal closes with ModalResult.None, and a later gate or a cancel can still replace
        /// or drop it. The login screen also offers continuing as a guest.
        /// </summary>
        protected async Task DoSignIn(Func<Task> onAuthModalClosed)
        {
            IsBusy = true;

            _modalClosedHandler = onAuthModalClosed;

            await this.NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(null, LoginSource.Home)
            {
                IsContinueAsGuestVisible = true,
                ShouldRaiseResultEvent = true,
            });

            IsBusy = false;
        }

        /// <summary>
        /// The call with saveUserInfo false and saveAddressInfo true is the retry after a
        /// suggestion is picked, and it saves only the address. Completion, which hides the form
        /// and runs the pending continuation, happens only when no address was requested or the
        /// address save finished.
        /// </summary>
        private async Task DoSaveContactInfoAsync(bool saveUserInfo, bool saveAddressInfo)
        {
            IsBusy = true;

            //If address is visible, then we only care about the user info. 
            //This is the scenario in the training flow were we have entered
            //an incomplete address and sent them to validate the address from QAS
            List<EntryCellViewModel> entriesToValidate = null;
            // The address entries are collected only while the address section is hidden; when it
            // is visible, null is passed to HasValidEntries.
            if (!AddressVisible)
            {
                entriesToValidate = new List<EntryCellViewModel>()
                {
                    AddressLine1Entry,
                    AddressLine2Entry,
                    CityEntry,
                    StateEntry,
                    ZipEntry
                };
            }

            if (!this.HasValidEntries(entriesToValidate))
            {
                await base.ShowInvalidEntriesAlert();
                _overrideValidation = false;
                IsBusy = false;
                return;
            }

            // The lambda given as the second argument runs this save again with the same flags.
            await this.GetFromApi(async () =>
            {
                var user = await AccountService.GetUserAccountAsync();

                if (saveUserInfo)
                {
                    // SaveUserInfo fetches the account again, so the later steps and the published
                    // UserChangedMessage use the server's copy.
                    user = await SaveUserInfo(user);
                    await AccountService.InvalidateUserCache();

                    //Address must have names before we can finish saving
                    Messenger.Publish(new AuthenticatedStatusChanged(this, true));
                    Messenger.Publish(new UserChangedMessage(this, user));
                }

                SaveAddressResult saveResult = null;
                // Both the flag and AddressVisible must be true. While the address section is
                // visible, the form closes only after SaveAddressInfo reports a finished save.
                if (saveAddressInfo && AddressVisible)
                {
                    saveResult = await SaveAddressInfo(user);
                    if (saveResult.IsFinishedSaving)
                    {
                        Messenger.Publish(new AddressUpdatedMessage(this, saveResult.Address));
                        _userPalsAddress = saveResult.Address;
                    }
                }

                // Worked cases: (true, false) completes after the user patch, and (true, true)
                // with a valid address also completes. With suggestions or a declined override,
                // IsFinishedSaving is false, so the form stays open and the continuation waits. If
                // saveAddressInfo is true but AddressVisible is false, saveResult stays null and
                // nothing completes.
                if (!saveAddressInfo || saveResult?.IsFinishedSaving == true)
                {
                    OnAllContactInfoSaved();
                }

            }, () => DoSaveContactInfoAsync(saveUserInfo, saveAddressInfo));

            IsBusy = false;
        }

        /// <summary>
        /// Hides the form first, then takes and clears the continuation before invoking it.
        /// </summary>
        private void OnAllContactInfoSaved()
        {
            IsBusy = true;

            ToggleContactInfoForm(false);

            var handler = _modalClosedHandler;
            _modalClosedHandler = null;
            handler?.Invoke();

            IsBusy = false;
        }

        /// <summary>
        /// Name and PhoneNumber are replaced with new objects built from the entries, so other
        /// fields on those objects are not carried over. The patch includes the loyalty card number
        /// when the user has one, and the account is fetched again so the returned user reflects
        /// the server.
        /// </summary>
        private async Task<User> SaveUserInfo(User user)
        {
            IsBusy = true;

            user.Name = new Name()
            {
                FirstName = FirstNameEntry.Value,
                LastName = LastNameEntry.Value
            };

            user.PhoneNumber = new PhoneNumber()
            {
                Number = PhoneEntry.Value
            };
                                         
            await AccountService.PatchUserAccountAsync(user, user.LoyaltyCard?.CardNumber, PatchUserContext.Account.ToString());

            //Call the service again for any info that wassnt sent
            var response = await AccountService.GetUserAccountAsync();

            IsBusy = false;
            return response;
        }

        /// <summary>
        /// Edits _userPalsAddress in place, or starts a new default US pals address with the user's
        /// email, then copies the entries plus the user's name and phone into it. Valid results,
        /// and results with IsValid unset, finish the save. Suggestions open the suggestion screen
        /// and leave the save unfinished. Otherwise the user is asked whether to keep the address,
        /// and only Continue saves again with the override on, which finishes.
        /// </summary>
        private async Task<SaveAddressResult> SaveAddressInfo(User user)
        {
            IsBusy = true;

            var address = _userPalsAddress;
            if (address == null)
            {
                address = new Address()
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

            var result = new SaveAddressResult();

            var response = await AccountService.SaveAddressAsync(address, PatchUserContext.Services.ToString(), _overrideValidation, true);
            // An IsValid of null counts as valid.
            if (response.IsValid ?? true)
            {
                result.Address = GetValidAddress(response, address);
                result.IsFinishedSaving = true;
                IsBusy = false;
                return result;
            }
            else if (response.SuggestedAddresses?.Any() == true)
            {
                // This opens the suggestion screen; picking an entry retries the save through
                // OnLocationSuggestionSelected.
                HandleAddressSuggestions(response.SuggestedAddresses);
                result.Address = GetValidAddress(response, address);
                result.IsFinishedSaving = false;
                IsBusy = false;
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
                // The second save forces the override, and its last argument is false, unlike the
                // first call.
                response = await AccountService.SaveAddressAsync(address, PatchUserContext.Services.ToString(), true, false);
                result.Address = GetValidAddress(response, address);
                result.IsFinishedSaving = true;
                IsBusy = false;
                return result;
            }
        }

        /// <summary>
        /// Sends display strings built from each suggestion together with the raw suggestion list.
        /// A null result ends the flow with the form still open.
        /// </summary>
        private async Task HandleAddressSuggestions(List<ShippingAddrress> addressSuggestions)
        {
            IsBusy = true;

            var paramter = new LocationSuggestionParamter()
            {
                Suggestions = addressSuggestions.Select(p => p.GetStreetCityStateZip(true, true)).ToList(),
                ShippingAddrressList = addressSuggestions,
                Source = LocationSuggestionSource.Services
            };

            // Busy is cleared before the suggestion screen opens, not after it returns.
            IsBusy = false;
            var result = await NavigationService.Navigate<LocationSuggestionsViewModel, LocationSuggestionParamter, LocationSuggestionResult>(paramter);

            if (result != null)
            {
                await OnLocationSuggestionSelected(result);
            }
        }

        /// <summary>
        /// A cancelled selection leaves the form open. Otherwise only the address entries are
        /// overwritten with the chosen address, the user info stays as typed, and the save is
        /// retried for the address alone with the override on.
        /// </summary>
        private async Task OnLocationSuggestionSelected(LocationSuggestionResult message)
        {
            this.IsBusy = true;
            UnsubscribeFromMessage(_locationSuggestionSubTag);
            _locationSuggestionSubTag = null;

            if (message.SelectionCanceled)
            {
                IsBusy = false;
                return;
            }

            //retry save
            _overrideValidation = true;
            FillInContactInfo(false, true, null, message.SelectedShippingAddress);
            await DoSaveContactInfoAsync(false, true);
            IsBusy = false;
        }

        /// <summary>
        /// Prefers the server's address when it carries an AddressId and otherwise keeps the one
        /// built locally; for example, a response whose AddressId is empty or whitespace returns
        /// secondAddress.
        /// </summary>
        private Address GetValidAddress(Address firstAddress, Address secondAddress)
        {
            if (!string.IsNullOrWhiteSpace(firstAddress.AddressId))
            {
                return firstAddress;
            }
            else
            {
                return secondAddress;
            }
        }

        /// <summary>
        /// Busy is forced off while the dialog is open and restored afterwards only if it was on
        /// before. Continue returns true, so the address is saved anyway; Edit Address returns
        /// false and leaves the form open.
        /// </summary>
        private async Task<bool> ShouldOverrideQas(Address addressNotFound)
        {
            ForceNotBusy();
            var message = string.Format(strings.address_not_found_message, addressNotFound.GetStreetCityStateZip(true, true));
            var shouldOverride = await UserDialogs.ConfirmAsync(message, strings.address_not_found, strings.Continue, strings.edit_address);
            ForceBusyIfPreviouslyWasBusy();

            return shouldOverride;
        }

        #region QAS Validations for Ratings

        /// <summary>
        /// IsFinishedSaving false means the user still has to pick a suggestion or edit the
        /// address. Address is the server's copy when it has an id, else the local one.
        /// </summary>
        private class SaveAddressResult
        {
            public bool IsFinishedSaving { get; set; }
            public Address Address { get; set; }
        }

        #endregion

        #region Rules

        /// <summary>
        /// FluentValidation's NotEmpty also rejects strings of only whitespace, so "  " fails just
        /// like null or "".
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty();
        }

        /// <summary>
        /// Adds the project's phone-format check after the empty checks.
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsPhoneNumber();
        }

        /// <summary>
        /// Adds the project's zip code check after the empty checks.
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> ValidZipRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsValidUsOrCaZipCode();
        }

        #endregion

        /// <summary>
        /// The dropdown's value overwrites whatever was typed into StateEntry.
        /// </summary>
        private void HandleStateSelected(string obj)
        {
            this.StateEntry.Value = obj;
        }
    }
}
