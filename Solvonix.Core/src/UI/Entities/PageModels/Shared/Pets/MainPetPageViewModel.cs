/*
 * Backs a page for creating or editing a pet profile. SetPetValuesAsync loads breed and pet-type
 * lists once and builds the display model PetEdit from the shared Pet in _currentPet. Each
 * selection command opens a single-select page and passes a callback that writes the chosen item
 * back into _currentPet and PetEdit. SavePetProfileAsync validates the entries, sends signed-out
 * users to account creation, then adds or updates the pet through IPetService, uploads any picked
 * image, broadcasts the change and navigates away. AddValidations must run before validation or
 * ResetData, because both read PetName and ExactWeightInLbs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Enums.Auth;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Helpers;
using Solvonix.Core.UI.Entities.Implementations.Validation;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Interfaces.Validation;
using Solvonix.Core.UI.Entities.PageModels.Auth;
using Solvonix.Core.UI.Entities.PageModels.MainTabs;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Entities.Models.Pets;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.Pets
{
    using StaticDataSelectionType = Solvonix.Core.Entities.Enums.Shared.StaticDataSelectionType;
    public class MainPetPageViewModel : NavigatingViewModel
    {
        /// <summary>
        /// Working copy of the pet being edited; every selection callback and the save path read
        /// and write this instance, and ResetData swaps in a fresh empty Pet.
        /// </summary>
        private Pet _currentPet;
        /// <summary>
        /// Display-side view of _currentPet, rebuilt by SetPetValuesAsync; the breed and weight
        /// callbacks also patch its text fields directly.
        /// </summary>
        private PetDisplayModel _petEdit;
        /// <summary>
        /// Breed list cache, filled on first use by SetPetValuesAsync and searched by id in the
        /// breed callbacks.
        /// </summary>
        private List<StaticDataObject> _staticDataBreeds;
        /// <summary>
        /// Weight choices for the weight picker; only reassigned for dogs and cats, so other types
        /// keep whatever list was last set.
        /// </summary>
        private List<StaticDataObject> _weightOptions;
        /// <summary>
        /// Pet-type list cache; its entries carry their breeds in RelatedObjects, which the breed
        /// pickers filter.
        /// </summary>
        private List<StaticDataObject> _staticDataPetTypes;
        private readonly ICachedSettingsHelper _cachedSettingsHelper;
        private readonly IStaticDataRepository _staticDataRepository;
        private readonly IAuthServiceRepository _authServiceRepository;
        private readonly IPetService _petService;

        /// <summary>
        /// Wires every command to its handler; NavigateToSelectPetPictureCommand is not set here
        /// and is left to its public setter.
        /// </summary>
        public MainPetPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IStaticDataRepository staticDataRepository,
            ICachedSettingsHelper cachedSettingsHelper, IPetService petService, IAuthServiceRepository authServiceRepository) : base(navigatingViewModelHelper)
        {
            _staticDataRepository = staticDataRepository;
            _petService = petService;
            _cachedSettingsHelper = cachedSettingsHelper;
            _authServiceRepository = authServiceRepository;

            // Collections are created empty so bindings have a target before anything is loaded.
            PetsTypeListItems = new ObservableRangeCollection<PetTypeSelectionDisplayModel>();
            PetsWeightListItems = new ObservableRangeCollection<PetWeightSelectionDisplayModel>();

            NavigateToSelectPetBreedCommand = new AsyncCommand(NavigateToSelectPetBreedAsync);
            NavigateToSelectPetSecondaryBreedCommand = new AsyncCommand(NavigateToSelectPetSecondaryBreedAsync);
            NavigateToSelectPetTypeCommand = new AsyncCommand(NavigateToSelectPetTypeAsync);
            NavigateToSelectPetWeightCommand = new AsyncCommand(NavigateToSelectPetWeightAsync);
            MarkPetPassedCommand = new AsyncCommand(NavigateToMarkPetPassedAsync);
            SavePetProfileCommand = new AsyncCommand(SavePetProfileAsync);
            RemovePetCommand = new AsyncCommand(RemovePetAsync);
            CancelChangesCommand = new AsyncCommand(HandleCancelChangesAsync);
            // The only command with a parameter: its string is passed on as RxListType to the
            // conditions page.
            NavigateToPetConditionsCommand = new AsyncCommand<string>(NavigateToPetConditionsAsync);
        }

        public IAsyncCommand NavigateToSelectPetBreedCommand { get; }
        public IAsyncCommand NavigateToSelectPetTypeCommand { get; }
        public IAsyncCommand NavigateToSelectPetSecondaryBreedCommand { get; }
        public IAsyncCommand NavigateToSelectPetWeightCommand { get; }
        public ICommand NavigateToPetConditionsCommand { get; }
        public IAsyncCommand MarkPetPassedCommand { get; }
        public IAsyncCommand SavePetProfileCommand { get; }
        public IAsyncCommand RemovePetCommand { get; }
        /// <summary>
        /// Settable, unlike the other commands, because no handler is bound in the constructor.
        /// </summary>
        public IAsyncCommand NavigateToSelectPetPictureCommand { get; set; }
        public IAsyncCommand CancelChangesCommand { get; }

        public ObservableRangeCollection<PetTypeSelectionDisplayModel> PetsTypeListItems { get; private set; }
        public ObservableRangeCollection<PetWeightSelectionDisplayModel> PetsWeightListItems { get; private set; }
        public ValidatableObject<string> PetName { get; set; }
        public ValidatableObject<string> ExactWeightInLbs { get; set; }
        public Pet CurrentPet
        {
            get => _currentPet;
            set => SetProperty(ref _currentPet, value);
        }
        public PetDisplayModel PetEdit
        {
            get => _petEdit;
            set => SetProperty(ref _petEdit, value);
        }

        public List<StaticDataObject> StaticDataPetTypes
        {
            get => _staticDataPetTypes;
            set => SetProperty(ref _staticDataPetTypes, value);
        }
        
        private string _weightLevelAccessibilityText;
        public string WeightLevelAccessibilityText
        {
            get => _weightLevelAccessibilityText;
            set => SetProperty(ref _weightLevelAccessibilityText, value);
        }

        public List<StaticDataObject> WeightOptions
        {
            get => _weightOptions;
            set => SetProperty(ref _weightOptions, value);
        }

        private bool _isMalePetGenderChecked;
        public bool IsMalePetGenderChecked
        {
            get => _isMalePetGenderChecked;
            set => SetProperty(ref _isMalePetGenderChecked, value);
        }

        private bool _isFemalePetGenderChecked;
        public bool IsFemalePetGenderChecked
        {
            get => _isFemalePetGenderChecked;
            set => SetProperty(ref _isFemalePetGenderChecked, value);
        }

        private StaticDataObject _selectedStaticDataItem;
        public StaticDataObject SelectedStaticDataItem
        {
            get => _selectedStaticDataItem;
            set => SetProperty(ref _selectedStaticDataItem, value);
        }

        private string _accessibilityTextPetName;
        public string AccessibilityTextPetName
        {
            get => _accessibilityTextPetName;
            set => SetProperty(ref _accessibilityTextPetName, value);
        }

        private string _accessibilityTextPetBirthday;
        public string AccessibilityTextPetBirthday
        {
            get => _accessibilityTextPetBirthday;
            set => SetProperty(ref _accessibilityTextPetBirthday, value);
        }

        private string _accessibilityTextPetBreed;
        public string AccessibilityTextPetBreed
        {
            get => _accessibilityTextPetBreed;
            set => SetProperty(ref _accessibilityTextPetBreed, value);
        }

        private string _accessibilityTextPetSecondaryBreed;
        public string AccessibilityTextPetSecondaryBreed
        {
            get => _accessibilityTextPetSecondaryBreed;
            set => SetProperty(ref _accessibilityTextPetSecondaryBreed, value);
        }

        private string _accessibilityTextPetType;
        public string AccessibilityTextPetType
        {
            get => _accessibilityTextPetType;
            set => SetProperty(ref _accessibilityTextPetType, value);
        }

        private string _accessibilityTextMaleRadioButton;
        public string AccessibilityTextMaleRadioButton
        {
            get => _accessibilityTextMaleRadioButton;
            set => SetProperty(ref _accessibilityTextMaleRadioButton, value);
        }

        private string _accessibilityTextFemaleRadioButton;
        public string AccessibilityTextFemaleRadioButton
        {
            get => _accessibilityTextFemaleRadioButton;
            set => SetProperty(ref _accessibilityTextFemaleRadioButton, value);
        }

        private bool _isSecondaryBreedVisible;
        public bool IsSecondaryBreedVisible
        {
            get => _isSecondaryBreedVisible;
            set => SetProperty(ref _isSecondaryBreedVisible, value);
        }

        private int _sliderValue;
        private string _sizeType;
        private string _sizeRange;

        public int SliderValue
        {
            get => _sliderValue;
            set
            {
                SetProperty(ref _sliderValue, value);
            }
        }

        public string SizeRange
        {
            get => _sizeRange;
            set => SetProperty(ref _sizeRange, value);
        }

        public string SizeType
        {
            get => _sizeType;
            set => SetProperty(ref _sizeType, value);
        }

        private ImageSource _selectedPetTypeImage;
        public ImageSource SelectedPetTypeImage
        {
            get => _selectedPetTypeImage;
            set => SetProperty(ref _selectedPetTypeImage, value);
        }

        private byte[] _rawPetImageData;
        private bool _isUsingUrlBoundImage;
        /// <summary>
        /// Exposes the _isUsingUrlBoundImage field; ImageSelectedAsync sets it true only when a
        /// non-empty image was received.
        /// </summary>
        public bool IsUsingRawImage
        {
            get => _isUsingUrlBoundImage;
            set => SetProperty(ref _isUsingUrlBoundImage, value);
        }
        public byte[] RawPetImageData
        {
            get => _rawPetImageData;
            set => SetProperty(ref _rawPetImageData, value);
        }

        private bool _isNextButtonEnabled;

        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            set => SetProperty(ref _isNextButtonEnabled, value);
        }

        private bool _isSaveButtonEnabled;

        public bool IsSaveButtonEnabled
        {
            get => _isSaveButtonEnabled;
            set => SetProperty(ref _isSaveButtonEnabled, value);
        }

        private PetTypeSelectionDisplayModel _petTypeSelected;

        public PetTypeSelectionDisplayModel PetTypeSelected
        {
            get => _petTypeSelected;
            set => SetProperty(ref _petTypeSelected, value);
        }

        private bool _isPageOneVisible;

        public bool IsPageOneVisible
        {
            get => _isPageOneVisible;
            set => SetProperty(ref _isPageOneVisible, value);
        }

        private string _allergiesList;

        public string AllergiesListDisplayString
        {
            get => _allergiesList;
            set => SetProperty(ref _allergiesList, value);
        }

        private string _medicationsList;

        public string MedicationsListDisplayString
        {
            get => _medicationsList;
            set => SetProperty(ref _medicationsList, value);
        }

        private string _medicalConditionsList;

        public string MedicalConditionsListDisplayString
        {
            get => _medicalConditionsList;
            set => SetProperty(ref _medicalConditionsList, value);
        }

        /// <summary>
        /// Passed into the display model and decides where a newly created pet returns to: the Rx
        /// checkout pets page when true, otherwise the navigation root.
        /// </summary>
        protected bool IsRxAddEditPet { get; set; }

        private bool _isAddPetInProgress;
        /// <summary>
        /// Gates the automatic re-save in ReceiveBroadcastMessageAsync; ResetData and that re-save
        /// clear the backing field directly.
        /// </summary>
        public bool IsAddPetInProgress
        {
            get => _isAddPetInProgress;
            set => SetProperty(ref _isAddPetInProgress, value);
        }

        private bool _isBirthdayValid;
        public bool IsBirthdayValid  
        {
            get => _isBirthdayValid;
            set => SetProperty(ref _isBirthdayValid, value );
        }

        /// <summary>
        /// Opens the type picker only when PetEdit.PetType matches a cached type's text exactly;
        /// with no match, or with no cached list, the command does nothing.
        /// </summary>
        private async Task NavigateToSelectPetTypeAsync()
        {
            var selectedStaticDataId =
                _staticDataPetTypes?.FirstOrDefault(a => a.Text == PetEdit.PetType)?.Id;

            if (selectedStaticDataId != null)
            {
                var transferData = new StaticTransferData
                {
                    Data = _staticDataPetTypes,
                    SelectedStaticDataId = selectedStaticDataId,
                    StaticDataReturnFunc = HandlePetType,
                    Type = StaticDataSelectionType.PetType
                };

                await NavigationHelper.NavigateAsync<StaticDataSingleSelectPageViewModel>(Navigation, transferData);
            }
        }

        /// <summary>
        /// Reached as the picker's return callback. When the type changes, the breed ids are set to
        /// "0" and the weight is cleared, values IsPetTypeAndBreedValid and IsPetEditValid treat as
        /// not chosen, so Save stays disabled until a breed is picked for the new type.
        /// </summary>
        private async Task HandlePetType(StaticDataSingleSelectDisplayModel staticDataSingleSelectDisplayModel)
        {
            var selectedPetType = _staticDataPetTypes?.FirstOrDefault(a => a.Id == staticDataSingleSelectDisplayModel.Id);

            if (_currentPet.TypeId != selectedPetType?.Id)
            {
                _currentPet.BreedId = "0";
                _currentPet.SecondaryBreedId = "0";
                _currentPet.WeightInLbs = null;
            }
            _currentPet.TypeId = selectedPetType?.Id;
            // Rebuilds PetEdit, visibility, gender flags, button states and accessibility text
            // from the updated pet.
            await SetPetValuesAsync();
        }

        /// <summary>
        /// Shared refresh step that turns _currentPet into everything the page binds to; it depends
        /// on _currentPet being set first.
        /// </summary>
        protected async Task SetPetValuesAsync()
        {
            // Each list is fetched from the repository only while the cached copy counts as empty,
            // so later refreshes reuse it.
            _staticDataBreeds = _staticDataBreeds.IsEmpty() ? await _staticDataRepository.GetBreedsAsync() : _staticDataBreeds;
            _staticDataPetTypes = _staticDataPetTypes.IsEmpty() ? await _staticDataRepository.GetPetTypesListAsync() : _staticDataPetTypes;

            var breed = _staticDataBreeds?.FirstOrDefault(p => p.Id == _currentPet.BreedId);
            var secondaryBreed = _staticDataBreeds?.FirstOrDefault(p => p.Id == _currentPet.SecondaryBreedId);
            // Breed names are looked up by id here because the display model takes text, not ids;
            // an id of "0" finds nothing and yields null text.
            PetEdit = PetUIHelper.GetPetDisplayModel(_staticDataPetTypes, _currentPet, breed?.Text, secondaryBreed?.Text, true, IsRxAddEditPet);
            WeightLevelAccessibilityText = PetUIHelper.GetWeightLevelAccessibilityText(PetEdit.WeightText);

            // Only dogs get a secondary breed field.
            IsSecondaryBreedVisible =
            _staticDataPetTypes.IsDog(_currentPet.TypeId);

            // Dogs get DogWeightOptions and cats CatWeightOptions; for any other type the existing
            // weight list is left as it was.
            if (_staticDataPetTypes.IsDogOrCat(_currentPet.TypeId))
            {
                _weightOptions = _staticDataPetTypes.IsDog(_currentPet.TypeId)
                    ? StaticDataObjectExtensions.DogWeightOptions
                    : StaticDataObjectExtensions.CatWeightOptions;
            }

            // Maps the stored gender onto the two radio flags. Male and Female set only their own
            // flag, and any value outside the three listed cases throws.
            switch (_currentPet.Gender)
            {
                case Gender.Unknown:
                    IsFemalePetGenderChecked = false;
                    IsMalePetGenderChecked = false;
                    break;
                case Gender.Male:
                    IsMalePetGenderChecked = true;
                    break;
                case Gender.Female:
                    IsFemalePetGenderChecked = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Runs after PetEdit and the gender flags are set, since Save's enabled state is
            // computed from them.
            SetButtonsEnablers();
            SetAccessibility(PetEdit);
        }

        /// <summary>
        /// Builds the breed list shown in the picker.
        /// </summary>
        private async Task NavigateToSelectPetBreedAsync()
        {
            // Only items flagged InRdm are offered: the related objects of the type whose text
            // matches PetEdit.PetType ignoring case, or, when PetType is null, the flagged entries
            // of the pet-type list itself.
            List<StaticDataObject> selectedStaticDataRDM = PetEdit.PetType.IsNull() ? _staticDataPetTypes.Where(b => b.InRdm == true).ToList() :
                _staticDataPetTypes?.FirstOrDefault(s => s.Text.Equals(PetEdit.PetType, StringComparison.CurrentCultureIgnoreCase))?.RelatedObjects.Where(b => b.InRdm == true).ToList();
            // Preselects the current breed only if it appears in the filtered list; otherwise
            // nothing is preselected.
            var selectedStaticDataId =
                selectedStaticDataRDM?.FirstOrDefault(a => a.Id == _currentPet.BreedId)?.Id;

            var transferData = new StaticTransferData
            {
                Data = selectedStaticDataRDM,
                SelectedStaticDataId = selectedStaticDataId,
                StaticDataReturnFunc = HandleBreedType,
                Type = StaticDataSelectionType.PetBreed
            };

            await NavigationHelper.NavigateAsync<StaticDataSingleSelectPageViewModel>(Navigation, transferData);
        }

        /// <summary>
        /// Writes both the breed name for display and its id for saving; an id not found in the
        /// cache sets both to null.
        /// </summary>
        private async Task HandleBreedType(StaticDataSingleSelectDisplayModel staticDataSingleSelectDisplayModel)
        {
            var selectedBreedType = _staticDataBreeds?.FirstOrDefault(a => a.Id == staticDataSingleSelectDisplayModel.Id);
            PetEdit.Breed = selectedBreedType?.Text;
            _currentPet.BreedId = selectedBreedType?.Id;
            await Task.CompletedTask;
        }

        /// <summary>
        /// Uses the same filtered breed list as the primary picker, but takes the preselected id
        /// from the full breed cache instead of the filtered list.
        /// </summary>
        private async Task NavigateToSelectPetSecondaryBreedAsync()
        {
            List<StaticDataObject> selectedStaticDataRDM = PetEdit.PetType.IsNull() ? _staticDataPetTypes.Where(b => b.InRdm == true).ToList() :
                _staticDataPetTypes?.FirstOrDefault(s => s.Text.Equals(PetEdit.PetType, StringComparison.CurrentCultureIgnoreCase))?.RelatedObjects.Where(b => b.InRdm == true).ToList();
            var selectedStaticDataId =
                _staticDataBreeds?.FirstOrDefault(a => a.Id == _currentPet.SecondaryBreedId)?.Id;

            var transferData = new StaticTransferData
            {
                Data = selectedStaticDataRDM,
                SelectedStaticDataId = selectedStaticDataId,
                StaticDataReturnFunc = HandleSecondaryBreedType,
                Type = StaticDataSelectionType.PetSecondaryBreed
            };

            await NavigationHelper.NavigateAsync<StaticDataSingleSelectPageViewModel>(Navigation, transferData);
        }

        /// <summary>
        /// Mirrors HandleBreedType for the secondary breed fields.
        /// </summary>
        private async Task HandleSecondaryBreedType(StaticDataSingleSelectDisplayModel staticDataSingleSelectDisplayModel)
        {
            var selectedSecondaryBreedType =
                _staticDataBreeds?.FirstOrDefault(a => a.Id == staticDataSingleSelectDisplayModel.Id);
            PetEdit.SecondaryBreed = selectedSecondaryBreedType?.Text;
            _currentPet.SecondaryBreedId = selectedSecondaryBreedType?.Id;
            await Task.CompletedTask;
        }

        /// <summary>
        /// The current weight is matched by display text, since PetEdit keeps the weight as text
        /// rather than as an id.
        /// </summary>
        private async Task NavigateToSelectPetWeightAsync()
        {
            var selectedStaticDataId =
                  _weightOptions?.FirstOrDefault(a => a.Text == PetEdit.WeightText)?.Id;
            
            var transferData = new StaticTransferData
            {
                Data = _weightOptions,
                SelectedStaticDataId = selectedStaticDataId,
                StaticDataReturnFunc = HandlePetWeight,
                Type = StaticDataSelectionType.PetWeight
            };

            await NavigationHelper.NavigateAsync<StaticDataSingleSelectPageViewModel>(Navigation, transferData);
        }
        /// <summary>
        /// The option's Id is parsed as an integer and stored as WeightInLbs. An Id of "40" stores
        /// 40, while an unknown or non-numeric Id returns early and leaves both weight fields as
        /// they were.
        /// </summary>
        private async Task HandlePetWeight(StaticDataSingleSelectDisplayModel staticDataSingleSelectDisplayModel)
        {
            var selectedPetWeight = _weightOptions?.FirstOrDefault(a => a.Id == staticDataSingleSelectDisplayModel.Id);

            if (selectedPetWeight.IsNull()) return;

            if (!int.TryParse(selectedPetWeight.Id, out var weightIdInt))
                return;

            _currentPet.WeightInLbs = weightIdInt;
            PetEdit.WeightText = selectedPetWeight.Text;
            await Task.CompletedTask;
        }

        /// <summary>
        /// Builds screen-reader strings from resource text plus the current display values.
        /// </summary>
        private void SetAccessibility(PetDisplayModel petDisplayModel)
        {
            // The birthday text is only set when a birthday exists; otherwise the previous text is
            // kept.
            if (!petDisplayModel.Birthday.IsBlank())
            {
                // Convert.ToDateTime parses with the current culture, and the date is then written
                // as full month name, day and four-digit year separated by commas.
                string birthdayString = Convert.ToDateTime(petDisplayModel.Birthday).Date.ToString("MMMM,dd,yyyy");
                AccessibilityTextPetBirthday = AppResources.BirthdayText + " " + birthdayString + AppResources.DateSelectedAccessibilityText;
            }
            AccessibilityTextPetName = AppResources.PetNameText + " ";
            AccessibilityTextPetType = AppResources.SelectedPetTypeText + " " + petDisplayModel.PetType;
            AccessibilityTextPetBreed = AppResources.SelectedBreedText + " " + petDisplayModel.Breed;
            AccessibilityTextPetSecondaryBreed = AppResources.SelectedSecondaryBreedText + " " + petDisplayModel.SecondaryBreed;
            // Each radio label uses the selected or unselected resource template depending on the
            // pet's gender; male gets the extra arguments "1","2" and female "2","2".
            AccessibilityTextMaleRadioButton = petDisplayModel.Gender == Gender.Male ? string.Format(AppResources.SelectedRadioButtonAccessibilityText, AppResources.MaleText,"1","2") : 
                string.Format(AppResources.UnselectedRadioButtonAccessibilityText, AppResources.MaleText, "1", "2");
            AccessibilityTextFemaleRadioButton = petDisplayModel.Gender == Gender.Female ? string.Format(AppResources.SelectedRadioButtonAccessibilityText, AppResources.FemaleText, "2", "2") :
                string.Format(AppResources.UnselectedRadioButtonAccessibilityText, AppResources.FemaleText,"2","2");
        }

        private async Task NavigateToMarkPetPassedAsync()
        {
            PostTracking("pet-profile-pet-passed-clicked");

            await NavigationHelper.NavigateAsync<MarkPetPassedPageViewModel>(Navigation, new PetTransferData
            {
                Pet = _currentPet
            });
        }

        /// <summary>
        /// Deletes only after the user confirms, tracking both the click and the confirmation, then
        /// tells other models and returns to the pet list.
        /// </summary>
        private async Task RemovePetAsync()
        {
            PostTracking("pet-profile-remove-clicked");
            var proceed = await ConfirmAsync(string.Empty,
                string.Format(AppResources.DeletePetProfileDialogText, PetEdit.Name), AppResources.OkText,
                AppResources.CancelText);

            if (!proceed)
                return;
            PostTracking("pet-profile-remove-confirmed");

            // Shows the busy overlay for the delete; finally clears it whether the delete
            // succeeds, fails or is retried through the handler.
            IsTransparentBusy = true;

            try
            {
                await _petService.DeletePetAsync(_currentPet.Id);
                await NavigationHelper.BroadcastToAllModels("RemovePetProfileChanged");
                await NavigationHelper.PopToAsync<PetListPageViewModel>(Navigation);
                
            }
            catch (Exception ex)
            {
                // The exception goes to the base helper together with this same method as its
                // callback.
                await LogExceptionAndConfirmAsync(ex, null, RemovePetAsync);
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        /// <summary>
        /// Main save path; the order of steps matters because gender is copied before validation
        /// and login is checked before any service call.
        /// </summary>
        private async Task SavePetProfileAsync()
        {
            try
            {
                IsTransparentBusy = true;
                // The two radio flags are copied in order, so if both are true the pet ends up
                // Female; if neither is true the gender stays as it was and validation rejects
                // Unknown.
                if (IsMalePetGenderChecked)
                {
                    _currentPet.Gender = Gender.Male;
                }

                if (IsFemalePetGenderChecked)
                {
                    _currentPet.Gender = Gender.Female;
                }           

                if (!IsPetEditValid())
                {
                    await DisplayMessage(AppResources.InvalidEntriesAlertTitle, AppResources.InvalidEntriesAlertMessage, AppResources.OkText);
                    return;
                }

                // An unparsable birthday is not blocking: the old birthday is kept,
                // IsBirthdayValid is set false and the save goes on.
                if (DateTime.TryParse(PetEdit.Birthday, out var date))
                {
                    _currentPet.Birthday = date;
                }
                else
                {
                    IsBirthdayValid = false;
                }
                _currentPet.Name = PetName.Value;
                _currentPet.VetName = string.Empty;
                _currentPet.VetPhone = new PhoneNumber {Number = string.Empty};
                // A blank Id means the pet has never been stored, which chooses add over update
                // below.
                var newPet = _currentPet.Id.IsBlank();

                // Signed-out users are sent to sign-up instead of saving;
                // ReceiveBroadcastMessageAsync can repeat this save once authentication changes
                // while an add is in progress.
                if (!IsUserLoggedIn)
                {
                    await CreateAccountAsync();
                    return;
                }

                // Rx pets use the exactly typed weight. For example "12" is stored as 12 lbs and
                // "0" shows a message and stops the save; text that does not convert throws and
                // lands in the catch block.
                if (PetEdit.IsRxPet)
                {
                    var weight = Convert.ToInt32(ExactWeightInLbs.Value);
                    if (weight <= 0)
                    {
                        await DisplayMessage(AppResources.InvalidEntriesAlertTitle, "Pet weight should be greater than zero", AppResources.OkText);
                        return;
                    }
                    _currentPet.WeightInLbs = weight;
                }
                if (newPet)
                {
                    // The pet is added before the image upload because UpdatePetImageAsync needs
                    // the Id returned by the service.
                    _currentPet = await _petService.AddPetAsync(_currentPet);
                    await UpdatePetImageAsync();
                    // Analytics payload for the new pet. The birthday is formatted with weekday,
                    // month, day, year and 12-hour time, or stays null when none is set.
                    var dic = new Dictionary<string, string>
                    {
                        {"weight",_currentPet.WeightInLbs.ToString()},
                        {"pet_type", PetEdit.PetType},
                        {"name", PetName.Value},
                        {"breed1", PetEdit.Breed},
                        {"birthday", _currentPet.Birthday?.ToString("ddd, MMM dd, yyyy h:mm tt")}
                    };
                    PostTracking("pet-create", dic);
                    // Clears the form so the page starts empty for another pet; IsPageOneVisible
                    // returns the flow to its first step.
                    ResetData();
                    _petTypeSelected = null;
                    IsPageOneVisible = true;

                    await NavigationHelper.BroadcastToAllModels("PetProfileChanged");
                    
                    if (IsRxAddEditPet)
                    {
                        await NavigationHelper.PopAsync<CheckoutRxUserPetsPageViewModel>(Navigation);
                    }
                    else
                    {
                        await NavigationHelper.PopToRootAsync(Navigation);
                    }
                }
                else
                {
                    // Updates keep the same order as adds, image after save, then hand the stored
                    // pet to the edit and detail page models before the broadcast and going back.
                    _currentPet = await _petService.UpdatePetAsync(_currentPet);
                    await UpdatePetImageAsync();
                    NavigationHelper.SendDataToModel<EditPetPageViewModel, PetDetailPageViewModel>(_currentPet);
                    await NavigationHelper.BroadcastToAllModels("PetProfileChanged");
                    await GoBackAsync();
                }
            }
            catch (Exception ex)
            {
                // The base helper receives the exception and this method; the return still runs
                // finally, so the busy overlay is cleared.
                await LogExceptionAndConfirmAsync(ex, null, SavePetProfileAsync);
                return;
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        /// <summary>
        /// Chooses the sign-up route from the cached EnableAuth0 setting: the login page in Signup
        /// mode when it is on, the app's own create-account page with a tracking event when it is
        /// off.
        /// </summary>
        private async Task CreateAccountAsync()
        {
            try
            {
                IsBusy = true;

                var auth0Enabled = _cachedSettingsHelper.EnableAuth0;

                if (auth0Enabled)
                {
                    var oLoginParameter = new LoginPageTransferData()
                    {
                        StartOfLoginFlow = Enums.LoginSource.IntroComplete,
                        Auth0LoginType = Auth0LoginType.Signup,
                    };
                    await NavigationHelper.NavigateAsync<LoginPageViewModel>(Navigation, oLoginParameter);
                }
                else
                {
                    PostTracking("create-account-your-info-viewed");
                    var authParameter = new AuthBaseTransferData()
                    {
                        StartOfLoginFlow = Enums.LoginSource.IntroComplete
                    };
                    await NavigationHelper.NavigateAsync<CreateAccountPageViewModel>(Navigation, authParameter);
                }
            }
            catch (Exception ex)
            {
                // Navigation failures are only logged here; the caller has already returned
                // without saving.
                LogException(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Checks run in order: name, type and breed, gender, then weight. When the weight level is
        /// hidden and the pet is not Rx, the pet is valid without a weight; Rx pets need a valid
        /// exact weight and others need WeightInLbs set.
        /// </summary>
        private bool IsPetEditValid()
        {
            if (!PetName.IsValid || PetName.Value.IsBlank())
            {
                return false;
            }
            if (!IsPetTypeAndBreedValid()) return false;
            if (_currentPet.Gender == Gender.Unknown) return false;

            if (!PetEdit.IsWeightLevelVisible && !PetEdit.IsRxPet) return true;

            if (PetEdit.IsRxPet)
            {
                return ExactWeightInLbs.IsValid;
            }
            return _currentPet.WeightInLbs.HasValue;
        }

        /// <summary>
        /// "-1" and blank are rejected for both ids, and "0", which HandlePetType writes on a type
        /// change, is also rejected for the breed.
        /// </summary>
        private bool IsPetTypeAndBreedValid()
        {
            return !_currentPet.TypeId.IsBlank() && _currentPet.TypeId != "-1" && 
                   !_currentPet.BreedId.IsBlank() && _currentPet.BreedId != "-1" && _currentPet.BreedId != "0";
        }

        /// <summary>
        /// Opens the picture page and passes ImageSelectedAsync as the callback it returns the
        /// image through.
        /// </summary>
        protected async Task NavigateToSelectPetPictureAsync(bool isEditPet = false)
        {
            try
            {
                var transferData = new AddPetProfilePictureDataTransfer()
                { IsEditPet = isEditPet, ImageSelectedFunc = ImageSelectedAsync };
                await NavigationHelper.NavigateAsync<AddPetProfilePictureViewModel>(Navigation, transferData);
            }
            catch(Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Must run before IsPetEditValid, SetButtonsEnablers, ResetData or SavePetProfileAsync,
        /// all of which read PetName or ExactWeightInLbs without null checks.
        /// </summary>
        protected void AddValidations()
        {
            PetName = new ValidatableObject<string>(AppResources.PetNameAsteriskText, AppResources.EnterPetNamePlaceholderText)
            {
                Validations =
                {
                    new NotBlankRule(),
                    new NoSpecialCharactersRule(),
                }
            };

            // Exact weight must be non-blank and a positive integer; IsPetEditValid only checks it
            // for Rx pets.
            ExactWeightInLbs = new ValidatableObject<string>("", "")
            {
                Validations =
                {
                    new NotBlankRule(),
                    new PositiveIntegerRule()
                }
            };
        }

        /// <summary>
        /// Does nothing when no image was picked. A failed upload is logged and reported to the
        /// user, but the pet save that called it is not undone.
        /// </summary>
        private async Task UpdatePetImageAsync()
        {
            if (RawPetImageData.IsNullOrEmpty()) return;

            try
            {
                var updatedPetImage = await _petService.PutPetImageAsync(_currentPet.Id, RawPetImageData);
                _currentPet.ImageUrl = updatedPetImage.Image;
            }
            catch (Exception ex)
            {
                LogException(ex);
                await DisplayMessage(AppResources.RuhOhText, AppResources.PetProfilePictureSaveErrorText, null);
            }
        }

        /// <summary>
        /// An empty or null image clears IsUsingRawImage but keeps the earlier RawPetImageData, and
        /// that kept value is still copied onto the pet.
        /// </summary>
        private async Task ImageSelectedAsync(byte[] imageData)
        {
            IsUsingRawImage = !imageData.IsNullOrEmpty();
            if (IsUsingRawImage)
                RawPetImageData = imageData;
            _currentPet.PetRawImage = RawPetImageData;
            await Task.CompletedTask;
        }

        /// <summary>
        /// Discards all edits and the type choice, records two tracking events, then leaves the
        /// page.
        /// </summary>
        private async Task HandleCancelChangesAsync()
        {
           ResetData();
           _petTypeSelected = null;
            PostTracking("pet-creation-via-profile-creation-cancelled");
            PostTracking("add-pet-type-select-canceled");
            await GoBackAsync();
        }

        /// <summary>
        /// Next depends only on whether a pet type card is selected; Save mirrors the full
        /// validation result.
        /// </summary>
        public void SetButtonsEnablers()
        {
            IsNextButtonEnabled = PetTypeSelected?.TypeSelected ?? false;

            IsSaveButtonEnabled = IsPetEditValid();
        }

        /// <summary>
        /// Returns the form to an empty state. The progress flag is cleared through its field, so
        /// no change notification is raised for it.
        /// </summary>
        protected void ResetData()
        {
            PetName.Value = null;
            PetName.IsValid = true;
            _isAddPetInProgress = false;
            SliderValue = 0;
            PetEdit = new PetDisplayModel();
            _currentPet = new Pet();
            RawPetImageData = null;
            IsUsingRawImage = !RawPetImageData.IsNullOrEmpty<byte>();
            // Runs against the empty pet, so Save ends disabled: a null name fails the first check
            // in IsPetEditValid.
            SetButtonsEnablers();
        }

        /// <summary>
        /// Blocks the appearing command while the conditions page is open; HandlePetConditions
        /// lifts the block when it returns a result.
        /// </summary>
        private async Task NavigateToPetConditionsAsync(string rxInfo)
        {
            var transferData = new AddPetTransferData {RxListType = rxInfo, Pet = CurrentPet, PetSelectedFunc = HandlePetConditions };
            BlockExecutingAppearingCommand = true;
            await NavigationHelper.NavigateAsync<PetConditionsPageViewModel>(Navigation, transferData);
        }

        /// <summary>
        /// Copies the three condition lists onto CurrentPet, which is the same instance as
        /// _currentPet, so they are saved with the pet.
        /// </summary>
        private Task HandlePetConditions(Pet pet)
        {
            CurrentPet.AllergiesList = pet.AllergiesList;
            CurrentPet.MedicalConditionsList = pet.MedicalConditionsList;
            CurrentPet.MedicationsList = pet.MedicationsList;
            // To Display the Commo separated string into semi colon separated string
            AllergiesListDisplayString = GetPetConditionsDisplayString(pet.AllergiesList);
            MedicationsListDisplayString = GetPetConditionsDisplayString(pet.MedicationsList);
            MedicalConditionsListDisplayString = GetPetConditionsDisplayString(pet.MedicalConditionsList);
            BlockExecutingAppearingCommand = false;       
            return Task.CompletedTask;
        }

        //to display the comma seperated string to semicolon sepearted string
        protected string GetPetConditionsDisplayString(string conditions)
        {
            // For example "Fleas,Ticks" becomes "Fleas; Ticks", and blank input gives an empty
            // string.
            return conditions.IsBlank() ? string.Empty : conditions.Replace(",", "; ");
        }

        /// <summary>
        /// Clearing model data is a full form reset.
        /// </summary>
        protected override Task ClearModelData()
        {
            ResetData();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only the string "PetProfileChanged" resets the form; other strings and any non-string
        /// data are ignored.
        /// </summary>
        public override void ReceiveData<T>(object dataToReceive)
        {
            if (dataToReceive is not string sourceType) return;
            if (sourceType == "PetProfileChanged") ResetData();
        }

        public override Task ReceiveBroadcastMessageAsync(string message)
        {
            // Reacts only to "AuthenticationStatusChanged" while an add is in progress, which is
            // how a pet saved while signed out gets saved after signing in.
            if (!message.Equals("AuthenticationStatusChanged") || !_isAddPetInProgress) 
                return Task.CompletedTask;

            // The save is queued on the main thread, and the returned task completes once it is
            // queued, not when the save ends; the progress flag is cleared only after the save
            // finishes.
            return Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await SavePetProfileAsync();
                        _isAddPetInProgress = false;
                    });
                    return Task.CompletedTask;
                });
        }
    }
}
