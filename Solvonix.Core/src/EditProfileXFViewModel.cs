/*
 * Edit-profile screen model. Start loads the signed-in user's account into the cached _user, and
 * ConfigureProfileInfo turns it into the bound display fields, using the first shipping address
 * flagged IsPalsAddress. Commands open the address, email, password and card-number screens.
 * Messages sent back from those screens either update _user in place or reload it, then refresh
 * the fields again. Init must run before Start. _user stays null until the first load or a
 * UserChangedMessage sets it, and most handlers read _user without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Polly.Retry;

namespace Solvonix.Core
{
    /// <summary>
    /// PatchUserContext is the navigation parameter type that Init receives.
    /// </summary>
    public class EditProfileXFViewModel : BaseViewModel<PatchUserContext>
    {
        /// <summary>
        /// Cached account, shared by every handler. The address handlers change it in place rather
        /// than copying it.
        /// </summary>
        Solvonix.DataObjects.User _user;
        /// <summary>
        /// Set by Init; read nowhere else in the code shown.
        /// </summary>
        private PatchUserContext InitContext { get; set; }

        IMvxCommand _selectAddressCommand;
        /// <summary>
        /// Each command is built on first read and then reused.
        /// </summary>
        public IMvxCommand SelectAddressCommand => _selectAddressCommand ?? (_selectAddressCommand = new MvxAsyncCommand(DoSelectAddress));
        IMvxCommand _editPasswordCommand;
        public IMvxCommand EditPasswordCommand => _editPasswordCommand ?? (_editPasswordCommand = new MvxAsyncCommand(DoEditPassword));
        IMvxCommand _editEmailCommand;
        public IMvxCommand EditEmailCommand => _editEmailCommand ?? (_editEmailCommand = new MvxAsyncCommand(DoEditEmail));
        IMvxCommand _changePalsNumberCommand;
        public IMvxCommand ChangePalsNumberCommand => _changePalsNumberCommand ?? (_changePalsNumberCommand = new MvxAsyncCommand(DoChangePalsCardNumber));

        string _fullName;
        public string FullName
        {
            get => _fullName;
            set
            {
                SetProperty(ref _fullName, value);
                // The Has* flags are set only by these setters, so assign the text property, not
                // the flag. Null or "" gives false, but " " gives true because the check is
                // IsNullOrEmpty, not IsNullOrWhiteSpace.
                HasFullName = !string.IsNullOrEmpty(value);
            }
        }
        string _phoneNumber;
        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                SetProperty(ref _phoneNumber, value);
                HasPhoneNumber = !string.IsNullOrEmpty(value);
            }
        }
        string _address2;
        public string Address2
        {
            get => _address2;
            set
            {
                SetProperty(ref _address2, value);
                HasAddress2 = !string.IsNullOrEmpty(value);
            }
        }
        string _address1;
        public string Address1
        {
            get => _address1;
            set
            {
                SetProperty(ref _address1, value);
                HasAddress1 = !string.IsNullOrEmpty(value);
            }
        }
        string _emailAddress;
        public string EmailAddress { get => _emailAddress; set => SetProperty(ref _emailAddress, value); }
        bool _hasFullName;
        public bool HasFullName { get => _hasFullName; set => SetProperty(ref _hasFullName, value); }
        bool _hasAddress1;
        public bool HasAddress1 { get => _hasAddress1; set => SetProperty(ref _hasAddress1, value); }
        bool _hasAddress2;
        public bool HasAddress2 { get => _hasAddress2; set => SetProperty(ref _hasAddress2, value); }
        bool _hasPhoneNumber;
        public bool HasPhoneNumber { get => _hasPhoneNumber; set => SetProperty(ref _hasPhoneNumber, value); }
        string _defaultPalsCardNumber;
        public string DefaultPalsCardNumber { get => _defaultPalsCardNumber; set => SetProperty(ref _defaultPalsCardNumber, value); }
        /// <summary>
        /// RequestPolicyHelper.Retry(3) is called again on every read of this property.
        /// </summary>
        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        private bool _canEditCredentials;
        public bool CanEditCredentials { get => _canEditCredentials; set => SetProperty(ref _canEditCredentials, value); }

        string _palsAddressAccessibilityText;
        public string PalsAddressAccessibilityText { get => _palsAddressAccessibilityText; set => SetProperty(ref _palsAddressAccessibilityText, value); }

        public EditProfileXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.Edit_Profile.ToTitleCase();
            // Subscribing in the constructor means messages published by screens this model opens
            // are received while it is alive.
            SubscribeForMessage<DefaultPalsCardNumberMessage>(OnPalsNumberChanged);
            SubscribeForMessage<UserChangedMessage>(OnUserChanged);
            SubscribeForMessage<AddressSelectedMessage>(OnAddressSelected);

            SubscribeForMessage<AddressUpdatedMessage>(HandlePalsAddressChange);

            // Fixed English text, not taken from the localized strings resource.
            PalsAddressAccessibilityText = "Pals Address edit button";
        }

        protected override Task Init(PatchUserContext parameter)
        {
            InitContext = parameter;
            // Only stores the parameter; returns an already-completed task.
            return Task.FromResult(0);
        }
        public override void Start()
        {
            base.Start();
            // The refresh is not awaited, so Start returns before _user is loaded and commands can
            // run while it is still null.
            RefreshViewAsync();
        }


        private Task RefreshViewAsync()
        {
            return GetFromApi(async () =>
            {
                _user = await AccountService.GetUserAccountAsync();
                var authTokenType = await AccessManagementService.LoggedInUserTokenType();
                // Credentials can be edited only for a Password token; any other AuthTokenType
                // leaves CanEditCredentials false.
                CanEditCredentials = authTokenType == AuthTokenType.Password;

                // A null address list becomes empty here, so OnAddressSelected can call Add on it
                // later.
                _user.ListOfShippingAddresses = _user.ListOfShippingAddresses ?? new List<Address>();

                ConfigureProfileInfo(_user);
            }, RefreshViewAsync);
        }

        private void ConfigureProfileInfo(Solvonix.DataObjects.User user)
        {
            // FirstOrDefault means that if several addresses are flagged, only the first one is
            // shown.
            Address pals = user.ListOfShippingAddresses?.FirstOrDefault(x => x.IsPalsAddress);
            // With no PALS address, the name, address and phone fields keep their earlier values.
            // Email and card number below are always updated.
            if (pals != null)
            {
                FullName = user.Name?.FullName;
                // Street1 "1 Main" with Street2 "Apt 2" gives "1 Main, Apt 2". A blank or
                // whitespace Street2 gives just "1 Main".
                Address1 = pals.Street1 + (string.IsNullOrWhiteSpace(pals.Street2) ? "" : ", " + pals.Street2);
                Address2 = pals?.GetCityStateZip() ?? "";
                PhoneNumber = user.PhoneNumber?.Number;
            }
            EmailAddress = user.Email;
            // Falls back to an empty string, so the bound card number is never null.
            DefaultPalsCardNumber = user.LoyaltyCard?.CardNumber ?? string.Empty;
        }

        private async Task DoSaveAsync()
        {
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
                    Solvonix.DataObjects.User updatedUser = await this.AccountService.PatchUserAccountAsync(user, DefaultPalsCardNumber, InitContext.ToString());
                    await CloseAndPublish(new UserChangedMessage(this, updatedUser));
                }
                catch (SALException)
                {
                    IsBusy = false;
                    var alert = new AlertConfig()
                        .SetTitle(strings.Error)
                        .SetMessage(strings.User_Patch_Error)
                        .SetOkText(strings.OK);

                    await UserDialogs.AlertAsync(alert);
                }
            }, DoSaveAsync, showLoadingIndicator: false);
        }
        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty();
        }
        private IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsPhoneNumber();
        }

        private Task DoSelectAddress()
        {
            return GetFromApi(async () =>
            {
                // An existing PALS address is the same object that sits in _user's list, so the
                // edits below also change the cached user. A new address is flagged but not added
                // to the list.
                var address = _user.ListOfShippingAddresses?.FirstOrDefault(a => a.IsPalsAddress);
                if (address == null)
                {
                    address = new Address
                    {
                        IsPalsAddress = true
                    };
                }
                if (_user.LoyaltyCard != null && !string.IsNullOrEmpty(_user.LoyaltyCard.CardNumber))
                {
                    // PalsId is replaced only when the loyalty card has a non-empty number;
                    // otherwise it keeps its value.
                    address.PalsId = _user.LoyaltyCard.CardNumber;
                }
                // If any one of first name, last name or phone is missing, all three are
                // overwritten from the user. Example: an address with both names but no phone also
                // has its names replaced by the user's names.
                if (string.IsNullOrEmpty(address.Name?.FirstName) || string.IsNullOrEmpty(address.Name?.LastName) || string.IsNullOrEmpty(address.PhoneNumber?.Number))
                {
                    address.Name = new Name
                    {
                        FirstName = _user.Name?.FirstName,
                        LastName = _user.Name?.LastName
                    };
                    address.PhoneNumber = new PhoneNumber
                    {
                        Number = _user.PhoneNumber?.Number
                    };
                }
                // CameFrom is always Account, whatever context Init received.
                await NavigationService.Navigate<AddressDetailViewModel, AddressParameter>(new AddressParameter
                {
                    Address = address,
                    CameFrom = PatchUserContext.Account,
                    IsPalsAddressChange = true,
                    CanEditFirstName = _user.CanEditFirstName,
                    CanEditLastName = _user.CanEditLastName,
                    ExtraInfoText = _user.EditableNameHelpText
                });
            }, DoSelectAddress, showLoadingIndicator: false);
        }


        private void HandlePalsAddressChange(AddressUpdatedMessage msg)
        {
            // Reloads the whole account from the service instead of patching _user locally. The
            // returned task is not awaited.
            RefreshViewAsync();
        }
        private void OnUserChanged(UserChangedMessage message)
        {
            // A null message or parameter keeps the cached user, but the fields are still
            // refreshed from it.
            if (message != null && message.Parameter != null)
            {
                _user = message.Parameter;
            }
            ConfigureProfileInfo(_user);
        }

        private void OnAddressSelected(AddressSelectedMessage message)
        {
            Solvonix.DataObjects.User currentUser = _user;
            // Assumes _user is already loaded. Only the first flagged address is found, so only
            // that one is cleared below.
            Solvonix.DataObjects.Address currentPalsAddress = currentUser.ListOfShippingAddresses?.FirstOrDefault(a => a.IsPalsAddress);

            //Deselect current PALS address
            if (currentPalsAddress != null)
            {
                currentPalsAddress.IsPalsAddress = false;
            }

            //Find the new address and make it the PALS
            Solvonix.DataObjects.Address newPalsAddress = message.Parameter;
            // Matching is by AddressId. Example: list holds ids 1 and 2, 1 flagged, message
            // carries 2: address 1 is cleared and 2 becomes flagged. If the message carries 3,
            // address 3 is appended as a new flagged entry.
            Solvonix.DataObjects.Address selectedAddress = currentUser.ListOfShippingAddresses?.FirstOrDefault(a => a.AddressId == newPalsAddress.AddressId);
            if (selectedAddress != null)
            {
                selectedAddress.IsPalsAddress = true;

            }
            else
            {
                //It's a new address, add it to the user list
                newPalsAddress.IsPalsAddress = true;
                currentUser.ListOfShippingAddresses.Add(newPalsAddress);
            }
            ConfigureProfileInfo(currentUser);

        }

        private void OnPalsNumberChanged(DefaultPalsCardNumberMessage obj)
        {
            // Changes only the displayed number; _user.LoyaltyCard is left as it was.
            DefaultPalsCardNumber = obj.Parameter;
        }



        Task DoEditEmail()
        {
            // Passes the cached _user, which is still null if the first load has not finished.
            return NavigationService.Navigate<ChangeEmailViewModel, Solvonix.DataObjects.User>(_user);
        }

        Task DoEditPassword()
        {
            // Opens without a parameter; the target screen gets no user data from here.
            return NavigationService.Navigate<ChangePasswordViewModel>();
        }

        Task DoChangePalsCardNumber()
        {
            return NavigationService.Navigate<ChangePalsCardNumberViewModel>();
        }
    }
}
