/*
 * Holds the pet, vet clinic, weight and approval-method choices for one prescription cart item.
 * TransferredData takes an RxInfoTransferData, resets the screen and, on a first visit, fills pet
 * and clinic from the cart item's own rx info. LoadDataAsync, run by Load or Retry, then loads
 * active pets, vets and any refill, and sets the selection texts and approval flags. The pet and
 * clinic pages send their choice back through ReceiveData, which edits the same _rxInfo object and
 * forces the next load. Save checks pet, clinic and weight, can ask the user to confirm a weight
 * outside the product's range, updates a stored pet, and passes _rxInfo on to the terms page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Constants;
using Solvonix.Core.UI.Entities.Enums;
using Solvonix.Core.UI.Entities.Implementations.Validation;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Interfaces.Validation;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart
{
    using IAccountService = Solvonix.Core.Entities.Interfaces.Services.IAccountService;
    public class RxInfoMainPageViewModel : NavigatingViewModel
    {
        #region Services

        private readonly IPetService _petService;
        private readonly IAccountService _accountService;
        private readonly ICartService _cartService;

        #endregion

        #region Fields

        /// <summary>
        /// Shared state for the whole flow: set by TransferredData, changed by ReceiveData and
        /// HandleSaveAsync, and handed to the clinic and terms pages. ClearModelData sets it to
        /// null, so TransferredData must run again before Load or any handler.
        /// </summary>
        private RxInfoTransferData _rxInfo;
        private List<Pet> _pets;
        private List<VetInfo> _vets;
        /// <summary>
        /// Null unless GetRefillAsync found both a pet and a clinic. When it holds approved
        /// prescriptions, SetUpApprovalMethods shows the refill message in place of the approval
        /// choices.
        /// </summary>
        private Core.Entities.Models.Shop.Checkout.RxRefill _refill;
        private string _petSelectionText;
        private bool _isWeightVisible;
        private string _clinicSelectionText;
        private bool _isSaveVisible;
        private bool _isRxDiet;
        private bool _isMailPrescriptionRequired;
        private bool _isApprovalMethodSectionVisible;
        private bool _canSelectApprovalMethod;
        private bool _isSolvonixContactSelected;
        private bool _isMailPrescriptionSelected;
        private bool _isZalrinixVaccinationClinicSelected;
        private bool _isApprovedWithRefill;
        private bool _isMailInfoTextVisible;
        private string _mailInfoText;
        private string _refillApprovalInfoText;
        /// <summary>
        /// Kept false from ResetUI until a load succeeds. Because of this, weight changes made
        /// while the page is being set up leave the Save button hidden.
        /// </summary>
        private bool _isEditing;

        #endregion

        #region Properties

        public string PetSelectionText
        {
            get => _petSelectionText;
            set => SetProperty(ref _petSelectionText, value);
        }

        public bool IsWeightVisible
        {
            get => _isWeightVisible;
            set => SetProperty(ref _isWeightVisible, value);
        }

        public string ClinicSelectionText
        {
            get => _clinicSelectionText;
            set => SetProperty(ref _clinicSelectionText, value);
        }

        public bool IsSaveVisible
        {
            get => _isSaveVisible;
            set => SetProperty(ref _isSaveVisible, value);
        }

        public bool IsRxDiet
        {
            get => _isRxDiet;
            set => SetProperty(ref _isRxDiet, value);
        }

        public bool IsMailPrescriptionRequired
        {
            get => _isMailPrescriptionRequired;
            set => SetProperty(ref _isMailPrescriptionRequired, value);
        }

        public bool IsApprovalMethodSectionVisible
        {
            get => _isApprovalMethodSectionVisible;
            set => SetProperty(ref _isApprovalMethodSectionVisible, value);
        }

        public bool CanSelectApprovalMethod
        {
            get => _canSelectApprovalMethod;
            set => SetProperty(ref _canSelectApprovalMethod, value);
        }

        public bool IsSolvonixContactSelected
        {
            get => _isSolvonixContactSelected;
            set => SetProperty(ref _isSolvonixContactSelected, value);
        }

        public bool IsMailPrescriptionSelected
        {
            get => _isMailPrescriptionSelected;
            set => SetProperty(ref _isMailPrescriptionSelected, value);
        }

        public bool IsZalrinixVaccinationClinicSelected
        {
            get => _isZalrinixVaccinationClinicSelected;
            set => SetProperty(ref _isZalrinixVaccinationClinicSelected, value);
        }

        public bool IsApprovedWithRefill
        {
            get => _isApprovedWithRefill;
            set => SetProperty(ref _isApprovedWithRefill, value);
        }

        public bool IsMailInfoTextVisible
        {
            get => _isMailInfoTextVisible;
            set => SetProperty(ref _isMailInfoTextVisible, value);
        }

        public string MailInfoText
        {
            get => _mailInfoText;
            set => SetProperty(ref _mailInfoText, value);
        }

        public string RefillApprovalInfoText
        {
            get => _refillApprovalInfoText;
            set => SetProperty(ref _refillApprovalInfoText, value);
        }

        public override object TransferredData
        {
            set
            {
                // Any other payload is ignored, and the previous _rxInfo and screen state stay as
                // they were.
                if (value is not RxInfoTransferData transferData) return;

                _rxInfo = transferData;

                // ResetUI runs before the weight is filled in below. That turns _isEditing off, so
                // the PetWeight change event cannot show Save yet.
                ResetUI();

                IsRxDiet = _rxInfo.InCartProduct.IsRxDiet;

                // When the first time to access the page (similar when transferData has empty Pet and Clinic objects)
                // we set it from the incart product rx (for both Prescription and RxDiet)
                // in other cases when it is updating we keep that data to keep same behavior that the app had
                var rxInfo = _rxInfo.InCartProduct.RxInfo; 
                // A clinic equal to the cart item's own rx clinic, with no pet chosen, is treated like
                // a first visit, so pet and clinic are both taken from the cart item again.
                if ((transferData.Clinic.IsNull() && transferData.Pet.IsNull()) || (transferData.Pet.IsNull() && transferData.Clinic == rxInfo?.Clinic))
                {
                    transferData.Pet = rxInfo?.Pet;
                    transferData.Clinic = rxInfo?.Clinic;
                }

                if (transferData.Pet.IsAssigned())
                {
                    // WeightInLbs is nullable. When it has no value, the entry gets null, which
                    // the NotBlankRule rejects at save time.
                    PetWeight.Value = transferData.Pet.WeightInLbs?.ToString();
                    IsWeightVisible = true;
                }

                LastRefreshTime = DateTime.MinValue; //to refresh the page because we need to refresh page before we navigate back to this page
            }
        }

        #endregion

        #region Commands

        public ValidatableObject<string> PetWeight { get; }

        public IAsyncCommand SelectPetCommand { get; }

        public IAsyncCommand SelectClinicCommand { get; }

        public ICommand SelectSolvonixContactOptionCommand { get; }

        public ICommand SelectMailPrescriptionOptionCommand { get; }

        public IAsyncCommand SaveCommand { get; }

        #endregion

        #region Constructor

        public RxInfoMainPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IPetService petService, IAccountService accountService, ICartService cartService)
            : base(navigatingViewModelHelper)
        {
            _petService = petService;
            _accountService = accountService;
            _cartService = cartService;

            Title = AppResources.PetVetClinicInfoTitleText;

            // Load and Retry share one method. The refresh check at its start decides whether
            // anything is reloaded.
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            SelectPetCommand = new AsyncCommand(HandleSelectPetAsync);
            SelectClinicCommand = new AsyncCommand(HandleSelectClinicAsync);
            SelectSolvonixContactOptionCommand = new Command(HandleSelectSolvonixContactOption);
            SelectMailPrescriptionOptionCommand = new Command(HandleSelectMailPrescriptionOption);
            SaveCommand = new AsyncCommand(HandleSaveAsync);

            // The entry starts as "". Validate() is called only from HandleSaveAsync, so the rules
            // raise no errors while the user is typing.
            PetWeight = new ValidatableObject<string>(AppResources.WeightEntryText, "")
            {
                Validations = { new NotBlankRule(), new PositiveIntegerRule() }
            };
            PetWeight.PropertyChanged += PetWeightPropertyChanged;
        }

        #endregion

        #region Methods

        private async Task LoadDataAsync()
        {
            try
            {
                // prevent unnecessary call
                var refreshRequired = NeedsToRefresh(TimeSpan.FromSeconds(AppSettings.NeedsToRefreshTimeInSeconds));

                if (!refreshRequired)
                {
                    return; //do nothing
                }

                ShowErrorScreen = false;
                IsBusy = true;

                // If the cart item has an "rxChannelCode" customization option, its text replaces
                // the approval method carried in. A missing options list or a missing option
                // leaves it unchanged.
                var approvalMethod = _rxInfo.InCartProduct.CustomizationOptions?.FirstOrDefault(x => x.FieldId.Equals("rxChannelCode"));
                if (approvalMethod.IsAssigned())
                {
                    _rxInfo.ApprovalMethod = approvalMethod.FieldNameText;
                }

                // Pets must be loaded before GetRefillAsync, which looks up the selected pet by
                // name in _pets. Vets are loaded between the two because the refill lookup does
                // not use them.
                await LoadPetsAsync();
                await LoadVetsAsync();
                await GetRefillAsync();

                // A deceased pet shows the add-pet prompt, yet the weight row still appears
                // because only IsAssigned is checked for visibility.
                PetSelectionText = _rxInfo.Pet.IsAssigned() && !_rxInfo.Pet.Deceased ? _rxInfo.Pet.Name : AppResources.AddPetInformationText;
                IsWeightVisible = _rxInfo.Pet.IsAssigned();

                ClinicSelectionText = _rxInfo.Clinic.IsAssigned() ? _rxInfo.Clinic.Name : AppResources.AddVetClinicInformationText;

                // Depends on _refill from the step above, so it must come after GetRefillAsync.
                SetUpApprovalMethods();

                // Editing is turned on only now, and then Save visibility is recalculated from the
                // loaded pet and clinic.
                _isEditing = true;
                ValidateSaveButtonVisibility();
                LoadCompleted = true;
                ShowErrorScreen = false;
                LastRefreshTime = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                ErrorHappened(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task LoadPetsAsync()
        {
            var pets = await _petService.GetPetsAsync();
            // Deceased pets are dropped, so later name lookups in GetRefillAsync cannot match
            // them.
            var activePets = pets.Where(p => !p.Deceased).ToList();

            _pets = activePets;

            if (_pets.HasItems() && _rxInfo.Pet.IsAssigned() && !_rxInfo.Pet.Deceased)
            {
                // The first pet with the same name is swapped for the selected instance, which
                // carries any edited weight. This moves that pet to the end of the list.
                var userPet = _pets.FirstOrDefault(x => x.Name.Equals(_rxInfo.Pet.Name)); //similar message page Pet equals doesn't work because of the updated date
                if (userPet.IsAssigned())
                {
                    _pets.Remove(userPet);
                    _pets.Add(_rxInfo.Pet);
                }
            }
        }

        private async Task LoadVetsAsync()
        {
            _vets = await _accountService.GetVetsAsync();

            if (_vets.HasItems() && _rxInfo.Clinic.IsAssigned())
            {
                // Vets are matched on clinic Id. The match is replaced by _rxInfo.Vet and moves to
                // the end of the list.
                var userVet = _vets.FirstOrDefault(x => x.VeterinarianClinic.Id == _rxInfo.Clinic.Id);

                if (userVet.IsAssigned())
                {
                    _vets.Remove(userVet);
                    _vets.Add(_rxInfo.Vet);
                }
            }
        }

        private async Task GetRefillAsync()
        {
            // Cleared first so a refill from an earlier pet or clinic is not kept when the lookup
            // below returns early.
            _refill = null;
            if (_rxInfo.Pet.IsNull() || _rxInfo.Clinic.IsNull()) return;

            // An empty list, for example when every pet is deceased, triggers one more fetch
            // before the name lookup.
            if (_pets.IsEmpty()) await LoadPetsAsync();

            var pet = _pets.FirstOrDefault(x => x.Name.Equals(_rxInfo.Pet.Name));
            if (pet.IsNull()) return;

            // The refill is requested with the pet's master id, the cart item SKU, the clinic Id
            // and whether the item is an Rx diet.
            _refill = await _cartService.GetRxRefillAsync(pet.PetReltioMasterId.ToString(), _rxInfo.InCartProduct.Sku, _rxInfo.Clinic.Id.ToString(), IsRxDiet);
        }

        private void SetUpApprovalMethods()
        {
            // All branch flags are cleared first, so at most one of the branches below leaves its
            // flags on.
            ClearApprovalMethods();

            // An item that is neither Rx medicine nor Rx diet, or one with no clinic, shows no
            // approval content at all.
            if ((!_rxInfo.InCartProduct.IsRxMedicine && !IsRxDiet) || _rxInfo.Clinic.IsNull()) return;

            // Branches are checked in order. An approved refill wins, then a clinic whose
            // lowercased name equals the vaccination clinic text, then the general approval
            // section. For example, a WrittenRxOnly clinic that has an approved refill shows only
            // the refill message.
            if (_refill.IsAssigned() && _refill.HasApprovedPrescriptions)
            {
                IsApprovedWithRefill = true;
                RefillApprovalInfoText = string.Format(AppResources.RxPetHasRefillApprovalText, _rxInfo.Pet.Name);
            }
            else if (_rxInfo.Clinic.Name?.ToLower().Equals(AppResources.ZalrinixVaccinationClinicText) ?? false)
            {
                IsZalrinixVaccinationClinicSelected = true;
            }
            else
            {
                IsApprovalMethodSectionVisible = true;

                // For a clinic that accepts only written prescriptions, mail is required and no
                // choice is offered. ReceiveData has already set the matching approval method.
                if (_rxInfo.Clinic.WrittenRxOnly)
                {
                    IsMailPrescriptionRequired = true;
                }
                else //can select approval method
                {
                    CanSelectApprovalMethod = true;
                    MailInfoText = IsRxDiet ? string.Format(AppResources.RxApprovalMethodUploadInfoText, _rxInfo.Pet?.Name) : AppResources.RxApprovalMethodMailInfoText;

                    // Keeps the user's earlier choice: an approval method that counts as written
                    // selects mail, and anything else selects contact. In both cases the stored
                    // method is rewritten to the value that GetApprovalMethod returns.
                    UpdateSelectedApprovalMethod(RxApprovalMethodConstants.IsWrittenRx(_rxInfo.ApprovalMethod));
                }
            }
        }

        /// <summary>
        /// The two option flags are always set opposite to each other, and the mail info text
        /// appears only when mail is chosen.
        /// </summary>
        private void UpdateSelectedApprovalMethod(bool isMail)
        {
            _rxInfo.ApprovalMethod = RxApprovalMethodConstants.GetApprovalMethod(isMail);
            IsSolvonixContactSelected = !isMail;
            IsMailPrescriptionSelected = isMail;
            IsMailInfoTextVisible = isMail;
        }

        private void ClearApprovalMethods()
        {
            IsMailPrescriptionRequired = false;
            IsApprovalMethodSectionVisible = false;
            CanSelectApprovalMethod = false;
            IsZalrinixVaccinationClinicSelected = false;
            IsApprovedWithRefill = false;
            IsMailInfoTextVisible = false;
        }

        private void PetWeightPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to Value matter here, so changes to validity or errors do not
            // recalculate Save visibility.
            if (e.PropertyName.Equals(nameof(ValidatableObject<string>.Value)))
            {
                ValidateSaveButtonVisibility();
            }
        }

        private void ValidateSaveButtonVisibility()
        {
            // The weight is not part of this check; it is validated only when Save is tapped.
            IsSaveVisible = _isEditing && _rxInfo.Pet.IsAssigned() && _rxInfo.Clinic.IsAssigned();
        }

        #endregion

        #region Handlers

        private async Task HandleSelectPetAsync()
        {
            // No data is sent to this page. The chosen pet comes back through ReceiveData.
            await NavigationHelper.NavigateAsync<CheckoutRxUserPetsPageViewModel>(Navigation);
        }

        private async Task HandleSelectClinicAsync()
        {
            // The clinic page gets the same _rxInfo instance, not a copy of its values.
            await NavigationHelper.NavigateAsync<RxUserVetsPageViewModel>(Navigation, _rxInfo);
        }

        private void HandleSelectSolvonixContactOption()
        {
            UpdateSelectedApprovalMethod(false);
            ValidateSaveButtonVisibility();
        }

        private void HandleSelectMailPrescriptionOption()
        {
            UpdateSelectedApprovalMethod(true);
            ValidateSaveButtonVisibility();
        }

        private async Task HandleSaveAsync()
        {
            try
            {
                // Blocks a second save while a load or a pet update is still running.
                if (IsBusy || IsTransparentBusy) return;

                // Because the checks short-circuit, PetWeight.Validate runs only when both pet and
                // clinic are set. Otherwise the weight entry shows no errors.
                var isValid = _rxInfo.Pet.IsAssigned() && _rxInfo.Clinic.IsAssigned() && PetWeight.Validate();
                if (!isValid)
                {
                    await DisplayMessage(AppResources.InvalidEntriesAlertTitle, AppResources.InvalidEntriesAlertMessage);
                    return;
                }

                var confirmWeight = false;
                // Validation has already passed, so parsing normally succeeds. If it fails, the
                // weight becomes 0. Example: with a range of 5 to 20, an entry of 30 asks for
                // confirmation, and choosing the edit option returns without saving.
                int.TryParse(PetWeight.Value, out var petWeightValue);

                if (_rxInfo.InCartProduct.HasRxWeightRestriction && (petWeightValue < _rxInfo.InCartProduct.RxWeightRestrictionMin || petWeightValue > _rxInfo.InCartProduct.RxWeightRestrictionMax))
                {
                    confirmWeight = await ConfirmAsync("", string.Format(AppResources.RxWeightAlertText, _rxInfo.Pet.Name, petWeightValue), string.Format(AppResources.CorrectPetWeightText, _rxInfo.Pet.Name), AppResources.EditPetWeightText);
                    if (!confirmWeight) return;
                }

                // The weight is written onto the pet object held in _rxInfo, so the terms page
                // receives it even when no service update happens.
                _rxInfo.Pet.WeightInLbs = petWeightValue;

                // Pets without an Id are not sent to the pet service; they travel only inside
                // _rxInfo.
                if (_rxInfo.Pet.Id.IsPopulated()) //pet is from user pet profile or from chat pet
                {
                    IsTransparentBusy = true;
                    await _petService.UpdatePetAsync(_rxInfo.Pet);
                    IsTransparentBusy = false;
                }

                await NavigationHelper.NavigateAsync<RxTermsAndConditionsPageViewModel>(Navigation, _rxInfo);
            }
            catch (Exception ex)
            {
                // Needed because UpdatePetAsync can throw after the busy flag was turned on.
                IsTransparentBusy = false;
                await LogExceptionAndConfirmAsync(ex);
            }
        }

        #endregion

        #region Navigation

        private void ResetUI()
        {
            // This must come before PetWeight is cleared. The weight change calls
            // ValidateSaveButtonVisibility, which then stops at _isEditing and never reads
            // _rxInfo, even after ClearModelData has set it to null.
            _isEditing = false;

            PetWeight.Value = string.Empty;
            // Removes any validation error left from an earlier save attempt.
            PetWeight.IsValid = true;
            IsWeightVisible = false;
            PetSelectionText = AppResources.AddPetInformationText;
            ClinicSelectionText = AppResources.AddVetClinicInformationText;
            _refill = null;
            IsSaveVisible = false;
            ClearApprovalMethods();
        }

        public override void ReceiveData<T>(object dataToReceive)
        {
            base.ReceiveData<T>(dataToReceive);

            if (dataToReceive is Pet pet)
            {
                _rxInfo.Pet = pet;
                PetSelectionText = pet.Name;
                // A null weight gives an empty string, because ToString on an empty nullable
                // returns "".
                PetWeight.Value = pet.WeightInLbs.ToString();
                IsWeightVisible = true;

                LastRefreshTime = DateTime.MinValue; //to refresh the page because we need to refresh page before we navigate back to this page
            }
            else if (dataToReceive is VetInfo vet)
            {
                _rxInfo.Vet = vet;
                _rxInfo.Veterinarian = vet.Veterinarian;
                _rxInfo.Clinic = vet.VeterinarianClinic;
                // Choosing a clinic resets the approval method to match that clinic's
                // WrittenRxOnly setting, replacing any earlier choice.
                _rxInfo.ApprovalMethod = RxApprovalMethodConstants.GetApprovalMethod(vet.VeterinarianClinic.WrittenRxOnly);
                ClinicSelectionText = _rxInfo.Clinic.Name;

                LastRefreshTime = DateTime.MinValue; //to refresh the page because we need to refresh page before we navigate back to this page
            }
        }

        protected override Task ClearModelData()
        {
            // ResetUI can safely run after this line because it turns _isEditing off before it
            // touches PetWeight.
            _rxInfo = null;
            ResetUI();
            LastRefreshTime = DateTime.MinValue;

            return Task.CompletedTask;
        }

        #endregion
    }
}
