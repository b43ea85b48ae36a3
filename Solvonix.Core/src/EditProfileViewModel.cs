/*
 * Edits the signed-in user's profile by loading the account, showing the name, address and phone
 * of its address flagged IsPalsAddress, and showing the email and loyalty card number.
 * RefreshViewAsync fills the shared _user field and calls ConfigureProfileInfo. Message handlers
 * for user changes, address selection, address updates and card-number changes then update _user
 * or the bound properties in place. Commands open other screens, whose results come back through
 * those messages. _user must be loaded before a handler or command that reads it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.SAL;
using System.Threading.Tasks;
using Polly.Retry;
using FluentValidation;

namespace Solvonix.Core
{
    public class EditProfileViewModel : BaseViewModel<PatchUserContext>
    {
        /// <summary>
        /// The account currently shown, set by RefreshViewAsync or by a UserChangedMessage. It
        /// stays null until the first refresh finishes, and the handlers change its address list in
        /// place.
        /// </summary>
        private User _user;

        /// <summary>
        /// Navigation parameter stored by Init. Its ToString() value is sent with the patch request
        /// in DoSaveAsync.
        /// </summary>
        private PatchUserContext InitContext { get; set; }
        
        private IMvxCommand _selectAddressCommand;

        /// <summary>
        /// Each command is created on first read and cached in its backing field, so every binding
        /// gets the same instance.
        /// </summary>
        public IMvxCommand SelectAddressCommand =>
            _selectAddressCommand ?? (_selectAddressCommand = new MvxAsyncCommand(DoSelectAddress));

        private IMvxCommand _editPasswordCommand;

        public IMvxCommand EditPasswordCommand =>
            _editPasswordCommand ?? (_editPasswordCommand = new MvxAsyncCommand(DoEditPassword));

        private IMvxCommand _editEmailCommand;

        public IMvxCommand EditEmailCommand =>
            _editEmailCommand ?? (_editEmailCommand = new MvxAsyncCommand(DoEditEmail));

        private IMvxCommand _changePalsNumberCommand;
        public IMvxCommand ChangePalsNumberCommand =>
            _changePalsNumberCommand ?? (_changePalsNumberCommand = new MvxAsyncCommand(DoChangePalsCardNumber));

        private string _fullName;

        public string FullName
        {
            get => _fullName;
            // Also sets HasFullName: null or "" gives false, but whitespace such as " " counts as
            // present. The other address and phone setters follow the same pattern.
            set
            {
                SetProperty(ref _fullName, value);
                HasFullName = !string.IsNullOrEmpty(value);
            }
        }

        private string _phoneNumber;

        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                SetProperty(ref _phoneNumber, value);
                HasPhoneNumber = !string.IsNullOrEmpty(value);
            }
        }

        private string _address2;

        public string Address2
        {
            get => _address2;
            set
            {
                SetProperty(ref _address2, value);
                HasAddress2 = !string.IsNullOrEmpty(value);
            }
        }

        private string _address1;

        public string Address1
        {
            get => _address1;
            set
            {
                SetProperty(ref _address1, value);
                HasAddress1 = !string.IsNullOrEmpty(value);
            }
        }

        private string _emailAddress;

        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }

        private bool _hasFullName;

        public bool HasFullName
        {
            get => _hasFullName;
            set => SetProperty(ref _hasFullName, value);
        }

        private bool _hasAddress1;

        public bool HasAddress1
        {
            get => _hasAddress1;
            set => SetProperty(ref _hasAddress1, value);
        }

        private bool _hasAddress2;

        public bool HasAddress2
        {
            get => _hasAddress2;
            set => SetProperty(ref _hasAddress2, value);
        }

        private bool _hasPhoneNumber;

        public bool HasPhoneNumber
        {
            get => _hasPhoneNumber;
            set => SetProperty(ref _hasPhoneNumber, value);
        }

        private string _defaultPalsCardNumber;

        public string DefaultPalsCardNumber
        {
            get => _defaultPalsCardNumber;
            set => SetProperty(ref _defaultPalsCardNumber, value);
        }
        
        private bool _canEditCredentials;

        public bool CanEditCredentials
        {
            get => _canEditCredentials;
            set => SetProperty(ref _canEditCredentials, value);
        }

        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        /// <summary>
        /// Subscriptions are made here rather than in Start, so messages published by the screens
        /// this view opens are received for the life of the view model.
        /// </summary>
        public EditProfileViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.Edit_Profile.ToTitleCase();
            
            // The fourth subscription, HandlePalsAddressChange, reloads everything instead of
            // patching local state.
            SubscribeForMessage<DefaultPalsCardNumberMessage>(OnPalsNumberChanged);
            SubscribeForMessage<UserChangedMessage>(OnUserChanged);
            SubscribeForMessage<AddressSelectedMessage>(OnAddressSelected);
            
            SubscribeForMessage<AddressUpdatedMessage>(HandlePalsAddressChange);
        }

        protected override Task Init(PatchUserContext parameter)
        {
            InitContext = parameter;
            // Only records the context and returns an already completed task.
            return Task.FromResult(0);
        }

        public override void Start()
        {
            base.Start();
            // Not awaited: Start returns before the account is loaded, so the bound properties
            // start empty.
            RefreshViewAsync();
        }

        private Task RefreshViewAsync()
        {
            // Passes itself and its name to GetFromApi alongside the work delegate.
            return GetFromApi(async () =>
            {
                var user = _user = await AccountService.GetUserAccountAsync();
                var authType = await AccessManagementService.LoggedInUserTokenType();
                // Credential editing is allowed only for the Password token type and is false for
                // every other type.
                CanEditCredentials = authType == AuthTokenType.Password;
                // Replaces a null address list with an empty one, so that OnAddressSelected can
                // Add to it.
                user.ListOfShippingAddresses = user.ListOfShippingAddresses ?? new List<Address>();
                ConfigureProfileInfo(user);
            }, RefreshViewAsync,
                memberName: nameof(RefreshViewAsync));
        }

        private void ConfigureProfileInfo(User user)
        {
            // Uses the first address with IsPalsAddress set. With no such address, FullName,
            // Address1, Address2 and PhoneNumber keep their previous values, while email and card
            // number are still refreshed.
            var isPalsAddress = user.ListOfShippingAddresses?.FirstOrDefault(x => x.IsPalsAddress);
            if (isPalsAddress != null)
            {
                FullName = user.Name?.FullName;

                // Example: Street1 "1 Main St" and Street2 "Apt 4" give "1 Main St, Apt 4". A
                // blank or whitespace Street2 gives just "1 Main St".
                Address1 = isPalsAddress.Street1 + (string.IsNullOrWhiteSpace(isPalsAddress.Street2) ? "" : ", " + isPalsAddress.Street2);
                Address2 = isPalsAddress.GetCityStateZip() ?? "";
                PhoneNumber = user.PhoneNumber?.Number;
            }

            EmailAddress = user.Email;
            // Falls back to an empty string, so the view never receives null here.
            DefaultPalsCardNumber = user.LoyaltyCard?.CardNumber ?? string.Empty;
        }

        private async Task DoSaveAsync()
        {
            // Validation runs before any request. Invalid entries only show the alert, and nothing
            // is sent.
            if (!this.HasValidEntries())
            {
                await ShowInvalidEntriesAlert();
                return;
            }
            var user = _user;
            await GetFromApi(async () =>
            {
                try
                {
                    // Sends the _user snapshot, the current DefaultPalsCardNumber and the init
                    // context. On success, the view closes and publishes the server's response as
                    // a UserChangedMessage.
                    var response = await AccountService.PatchUserAccountAsync(user, DefaultPalsCardNumber, InitContext.ToString());
                    await CloseAndPublish(new UserChangedMessage(this, response));
                }
                catch (SALException)
                {
                    // Only SALException is caught here, and IsBusy is cleared before the alert.
                    // Other exceptions leave this lambda for GetFromApi.
                    IsBusy = false;
                    var alertConfig = new Acr.UserDialogs.AlertConfig()
                        .SetTitle(strings.Error)
                        .SetMessage(strings.User_Patch_Error)
                        .SetOkText(strings.OK);
                    await UserDialogs.AlertAsync(alertConfig);
                }
            }, DoSaveAsync, memberName: nameof(DoSaveAsync));
        }

        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty();
        }

        /// <summary>
        /// Same as NotNullRule but also requires IsPhoneNumber to pass.
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsPhoneNumber();
        }

        private Task DoSelectAddress()
        {
            return GetFromApi(async () =>
            {
                // Reuses the flagged address object from _user's list when one exists, so the name
                // and phone fill below change that list entry directly. Otherwise a new flagged
                // Address is used and is not added to the list.
                var palsAddress = _user.ListOfShippingAddresses?.FirstOrDefault(a => a.IsPalsAddress);
                if (palsAddress == null)
                    palsAddress = new Address { IsPalsAddress = true };
                if (_user.LoyaltyCard != null && !string.IsNullOrEmpty(_user.LoyaltyCard.CardNumber))
                    palsAddress.PalsId = _user.LoyaltyCard.CardNumber;
                // If any of first name, last name or phone number is missing, all three are
                // replaced with the account's values, overwriting the ones that were present.
                if (string.IsNullOrEmpty(palsAddress.Name?.FirstName) ||
                    string.IsNullOrEmpty(palsAddress.Name?.LastName) ||
                    string.IsNullOrEmpty(palsAddress.PhoneNumber?.Number))
                {
                    palsAddress.Name = new Name { FirstName = _user.Name?.FirstName, LastName = _user.Name?.LastName };
                    palsAddress.PhoneNumber = new PhoneNumber { Number = _user.PhoneNumber?.Number };
                }
                await NavigationService.Navigate<AddressDetailViewModel, AddressParameter>(new AddressParameter
                {
                    Address = palsAddress, 
                    CameFrom = PatchUserContext.Account,
                    IsPalsAddressChange = true,
                    CanEditFirstName = _user.CanEditFirstName,
                    CanEditLastName = _user.CanEditLastName,
                    ExtraInfoText = _user.EditableNameHelpText,
                });
            }, DoSelectAddress, memberName: nameof(DoSelectAddress));
        }

        /// <summary>
        /// Any address update triggers a full reload from AccountService, which replaces _user and
        /// discards local flag changes.
        /// </summary>
        private void HandlePalsAddressChange(AddressUpdatedMessage msg) => RefreshViewAsync();

        private void OnUserChanged(UserChangedMessage message)
        {
            // A null message or parameter keeps the current _user but still redraws from it.
            if (message != null && message.Parameter != null)
            {
                _user = message.Parameter;
            }
            ConfigureProfileInfo(_user);
        }
        
        private void OnAddressSelected(AddressSelectedMessage message)
        {
            var user = _user;
            // Clears the flag on the first flagged address before flagging the chosen one, so the
            // FirstOrDefault in ConfigureProfileInfo then finds the new choice.
            var oldPalsAddress = user.ListOfShippingAddresses?.FirstOrDefault(a => a.IsPalsAddress);
            if (oldPalsAddress != null)
            {
                oldPalsAddress.IsPalsAddress = false;
            }
            
            var newPalsAddress = message.Parameter;
            // Matches by AddressId. Example: with addresses 5 (flagged) and 7, selecting 7 unflags
            // 5 and flags the list's own entry 7. Selecting 9 flags the incoming object and
            // appends it.
            var existingAddressToTurnIntoNewPalsAddress = user.ListOfShippingAddresses?.FirstOrDefault(a => a.AddressId == newPalsAddress.AddressId);
            if (existingAddressToTurnIntoNewPalsAddress != null)
            {
                existingAddressToTurnIntoNewPalsAddress.IsPalsAddress = true;
            }
            else
            {
                newPalsAddress.IsPalsAddress = true;
                user.ListOfShippingAddresses.Add(newPalsAddress);
            }
            
            ConfigureProfileInfo(user);
        }

        /// <summary>
        /// Only updates the displayed number; it reaches the server when DoSaveAsync sends
        /// DefaultPalsCardNumber.
        /// </summary>
        private void OnPalsNumberChanged(DefaultPalsCardNumberMessage obj) => DefaultPalsCardNumber = obj.Parameter;

        /// <summary>
        /// Passes the current _user object to the email screen.
        /// </summary>
        private Task DoEditEmail() => NavigationService.Navigate<ChangeEmailViewModel, User>(_user);

        private Task DoEditPassword() => NavigationService.Navigate<ChangePasswordViewModel>();

        private Task DoChangePalsCardNumber() => NavigationService.Navigate<ChangePalsCardNumberViewModel>();
    }
}
