/*
 * Runs the screen for adding or editing a pet: it keeps form state bound to the view, writes the
 * user's choices into Parameter.Pet, and saves or deletes the pet through AccountService. Init
 * turns stored list strings into Parameter.Pet lists and then calls RefreshViewModel, which copies
 * Pet into the bound properties. The Pick and Add commands open selection screens, and their
 * replies come back as messenger messages; OnSelection, OnXFSelection, OnOptionsSelected and
 * OnRawImageDataSelection write those replies into Parameter.Pet. SaveProfileAsync validates the
 * form, fills the remaining Pet fields, calls the API, and then navigates or closes according to
 * the IsRx, IsOnboarding and ShouldShowMainViewModel flags. On Android the constructor, Init and
 * OnOptionsSelected return before doing any work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FluentValidation;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    /// <summary>
    /// Every handler here reads or writes through Parameter.Pet, so Init must have supplied a
    /// parameter with a non-null Pet before any command or message handler runs.
    /// </summary>
    public class EditPetProfileViewModel : BasePetProfileViewModel
    {
        /// <summary>
        /// Backing fields for the three toggle commands, each created lazily on first access of its
        /// property.
        /// </summary>
        MvxCommand _allergiesToggledCommand;
        MvxCommand _medicationsToggledCommend;
        MvxCommand _medicalConditionsToggledCommand;
        /// <summary>
        /// Free-text "other" entries for each Rx list. OnOptionsSelected stores them uppercased,
        /// and the Create...List methods rebuild them; the Add... commands send them back as
        /// OtherValue when the checkbox screen reopens.
        /// </summary>
        string _otherAllergies;
        string _otherMedications;
        string _otherMedicalConditions;
        private readonly bool IsXFFeatureFlagEnabled;
        /// <summary>
        /// Created once on first access. The constructor also hands this command to both entry
        /// cells.
        /// </summary>
        public IMvxCommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(SaveProfileAsync));
        IMvxCommand _saveCommand;
        public IMvxCommand SkipCommand => _skipCommand ?? (_skipCommand = new MvxAsyncCommand(DoSkip));
        IMvxCommand _skipCommand;        
        /// <summary>
        /// The command bound to the main button. RefreshViewModel points it at SkipCommand while
        /// onboarding and at SaveCommand otherwise.
        /// </summary>
        public IMvxCommand SaveOrSkipCommand { get => _saveOrSkipCommand; set => SetProperty(ref _saveOrSkipCommand, value); }
        IMvxCommand _saveOrSkipCommand;

        public IMvxCommand PickDateCommand => _pickDate ?? (_pickDate = new MvxAsyncCommand(PickDate));
        IMvxCommand _pickDate;

        public IMvxCommand PickPetCommand => _pickPet ?? (_pickPet = new MvxAsyncCommand(DoPickPetType));
        IMvxCommand _pickPet;

        /// <summary>
        /// The primary and secondary breed commands share DoPickBreed; the flag chooses which breed
        /// text is preselected and which selection type the reply carries.
        /// </summary>
        public IMvxCommand PickBreedCommand => _pickBreed ?? (_pickBreed = new MvxCommand(() => DoPickBreed(true)));
        MvxCommand _pickBreed;

        public IMvxCommand PickSecondaryBreedCommand => _pickSecondaryBreed ?? (_pickSecondaryBreed = new MvxCommand(() => DoPickBreed(false)));
        MvxCommand _pickSecondaryBreed;

        public IMvxCommand PickWeightCommand => _pickWeight ?? (_pickWeight = new MvxAsyncCommand(DoPickWeight));
        IMvxCommand _pickWeight;

        public IMvxCommand RemoveCommand => _remove ?? (_remove = new MvxAsyncCommand(RemoveAsync));
        IMvxCommand _remove;

        public IMvxCommand AddPetImageCommand => _addPetImageCommand ?? (_addPetImageCommand = new MvxAsyncCommand(AddPetImage));
        IMvxCommand _addPetImageCommand;

        public IMvxCommand AddAllergiesCommand => _addAllergiesCommand ??
            (_addAllergiesCommand = new MvxAsyncCommand(AddAllergies));
        IMvxCommand _addAllergiesCommand;

        public IMvxCommand AddMedicationsCommand => _addMedicationsCommand ?? (_addMedicationsCommand = new MvxAsyncCommand(AddMedications));
        IMvxCommand _addMedicationsCommand;

        public IMvxCommand AddMedicalConditionsCommand => _addMedicalConditionsCommand ?? (_addMedicalConditionsCommand = new MvxAsyncCommand(AddMedicalCondtions));
        IMvxCommand _addMedicalConditionsCommand;

        /// <summary>
        /// Each toggle only flips its flag. The HasX setters then open the picker when a flag turns
        /// on with an empty list, or clear the list when it turns off.
        /// </summary>
        public IMvxCommand AllergiesToggledCommand => _allergiesToggledCommand ?? (_allergiesToggledCommand = new MvxCommand(() => HasAllergies = !HasAllergies));
        public IMvxCommand MedicationsToggledCommand => _medicationsToggledCommend ?? (_medicationsToggledCommend = new MvxCommand(() => HasMedications = !HasMedications));
        public IMvxCommand MedicalConditionsToggledCommand => _medicalConditionsToggledCommand ?? (_medicalConditionsToggledCommand = new MvxCommand(() => HasMedicalConditions = !HasMedicalConditions));

        private string _petTypeAccessibilityLabel;
        public string PetTypeAccessibilityLabel
        {
            get => _petTypeAccessibilityLabel;
            set => SetProperty(ref _petTypeAccessibilityLabel, value);
        }

        private string _petType;
        /// <summary>
        /// Besides storing the value, the setter asks SaveCommand to re-query whether it can
        /// execute.
        /// </summary>
        public string PetType
        {
            get => _petType;
            set
            {
                SetProperty(ref _petType, value);
                CanSaveDataChanged();
            }
        }

        private string _buttonTitle;
        public string ButtonTitle
        {
            get => _buttonTitle;
            set => SetProperty(ref _buttonTitle, value);
        }

        private bool _showDeleteButton;
        public bool ShowDeleteButton
        {
            get => _showDeleteButton;
            set => SetProperty(ref _showDeleteButton, value);
        }

        private bool _breedTypeWrapperVisible;
        public bool BreedTypeWrapperVisible
        {
            get => _breedTypeWrapperVisible;
            set => SetProperty(ref _breedTypeWrapperVisible, value);
        }

        private bool _isOnboarding;
        public bool IsOnboarding
        {
            get => _isOnboarding;
            set
            {
                SetProperty(ref _isOnboarding, value);

            }
        }
        public bool ShowBackButton => !IsOnboarding;

        public byte[] RawPetImageData { get => _RawPetImageData; set => SetProperty(ref _RawPetImageData, value); }
        byte[] _RawPetImageData;
        /// <summary>
        /// This property and IsUsingUrlBoundPetImage are kept opposite. Either setter writes the
        /// inverse into the other's backing field and raises that property's change, so after
        /// either setter runs exactly one of the two is true.
        /// </summary>
        public bool IsUsingDataBoundPetImage
        {
            get
            {
                return _IsUsingDataBoundPetImage;
            }
            set
            {
                SetProperty(ref _IsUsingDataBoundPetImage, value);
                _IsUsingUrlBoundPetImage = !value;
                RaisePropertyChanged(() => IsUsingUrlBoundPetImage);
            }
        }
        bool _IsUsingDataBoundPetImage;

        string _birthdayValidationIcon;
        /// <summary>
        /// ValidRx and PickDate set this to the error icon when BirthdayText is empty, and to an
        /// empty string otherwise.
        /// </summary>
        public string BirthdayValidationIcon
        {
            get
            {
                return _birthdayValidationIcon;
            }
            set
            {
                _birthdayValidationIcon = value;
                RaisePropertyChanged(() => BirthdayValidationIcon);
            }
        }
       

        public bool IsUsingUrlBoundPetImage
        {
            get
            {
                return _IsUsingUrlBoundPetImage;

            }
            set
            {
                SetProperty(ref _IsUsingUrlBoundPetImage, value);
                _IsUsingDataBoundPetImage = !value;
                RaisePropertyChanged(() => IsUsingDataBoundPetImage);
            }
        }
        bool _IsUsingUrlBoundPetImage;

        public EntryCellViewModel PetNameEntry { get; set; }

        public EntryCellViewModel ExactWeightEntry { get; set; }

        public bool IsEditMode
        {
            get => _isEditMode;
            set
            {
                SetProperty(ref _isEditMode, value);
            }
        }
        bool _isEditMode;

        public string BirthdayTitle
        {
            get => _birthdayTitle;
            set => SetProperty(ref _birthdayTitle, value);
        }
        string _birthdayTitle;

        public string BirthdayHint
        {
            get => _birthdayHint;
            set => SetProperty(ref _birthdayHint, value);
        }
        string _birthdayHint;

        public bool ShowRxDetail { get => _showRxDetail; set { _showRxDetail = value; RaisePropertyChanged(() => ShowRxDetail); } }
        bool _showRxDetail;

        /// <summary>
        /// The setter writes straight through to Parameter.Pet.Gender, so Pet holds the choice
        /// before any save. It also resets GenderLabelColor to the normal color, undoing a red mark
        /// left by ValidRx.
        /// </summary>
        public Solvonix.DataObjects.Gender Gender
        {
            get => _gender;
            set { _gender = value; Parameter.Pet.Gender = value; GenderLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray; RaisePropertyChanged(() => Gender); }
        }
        Solvonix.DataObjects.Gender _gender;

        public bool IsGenderMale => Gender == Solvonix.DataObjects.Gender.Male;

        public bool IsGenderFemale => Gender == Solvonix.DataObjects.Gender.Female;

        public bool ShowAlergiesList => HasAllergies && ShowRxDetail;

        /// <summary>
        /// Turning the flag on while Pet.Allergies is empty opens the allergy picker; AddAllergies
        /// is not awaited. Turning it off while the list has items replaces the list with a new
        /// empty one and clears AllergiesString. Turning it on with items, or off with no items,
        /// changes only the flag. Parameter.Pet.Allergies must not be null.
        /// </summary>
        public bool HasAllergies
        {
            get => _hasAllergies;
            set
            {
                _hasAllergies = value;
                RaisePropertyChanged(() => HasAllergies);
                if (value && !Parameter.Pet.Allergies.Any())
                {
                    AddAllergies();
                }
                if (!value && Parameter.Pet.Allergies.Any())
                {
                    Parameter.Pet.Allergies = new List<string>();
                    AllergiesString = string.Empty;
                }
            }
        }
        bool _hasAllergies;

        public bool ShowMedicationsList => HasMedications && ShowRxDetail;

        /// <summary>
        /// Follows the HasAllergies rule for Pet.Medications, MedicationsString and the medications
        /// picker.
        /// </summary>
        public bool HasMedications
        {
            get => _hasMedications;
            set
            {
                _hasMedications = value;
                RaisePropertyChanged(() => HasMedications);
                if (value && !Parameter.Pet.Medications.Any())
                {
                    AddMedications();
                }
                if (!value && Parameter.Pet.Medications.Any())
                {
                    Parameter.Pet.Medications = new List<string>();
                    MedicationsString = string.Empty;
                }
            }
        }
        bool _hasMedications;

        public bool ShowMedicalConditionsList => HasMedicalConditions && ShowRxDetail;

        /// <summary>
        /// Follows the HasAllergies rule for Pet.MedicalConditions, MedicalConditionsString and the
        /// conditions picker.
        /// </summary>
        public bool HasMedicalConditions
        {
            get => _hasMedicalConditions;
            set
            {
                _hasMedicalConditions = value;
                RaisePropertyChanged(() => HasMedicalConditions);
                if (value && !Parameter.Pet.MedicalConditions.Any())
                {
                    AddMedicalCondtions();
                }
                if (!value && Parameter.Pet.MedicalConditions.Any())
                {
                    Parameter.Pet.MedicalConditions = new List<string>();
                    MedicalConditionsString = string.Empty;
                }
            }
        }
        bool _hasMedicalConditions;
        /// <summary>
        /// Display text for the list, joined with "; ". CreateAllergiesList splits it on ';' to
        /// decide which checkboxes start checked, so this string, not Pet.Allergies, drives the
        /// picker's initial state.
        /// </summary>
        public string AllergiesString { get => _allergiesString; set { _allergiesString = value; RaisePropertyChanged(() => AllergiesString); } }
        string _allergiesString;
        public string MedicationsString { get => _medicationsString; set { _medicationsString = value; RaisePropertyChanged(() => MedicationsString); } }
        string _medicationsString;

        public string MedicalConditionsString { get => _medicalConditionsString; set { _medicalConditionsString = value; RaisePropertyChanged(() => MedicalConditionsString); } }
        string _medicalConditionsString;

        /// <summary>
        /// The label colors are charcoal when _platform is Android and dark gray otherwise; ValidRx
        /// turns them red for missing fields.
        /// </summary>
        public System.Drawing.Color GenderLabelColor { get => _genderlabelColor; set { _genderlabelColor = value; RaisePropertyChanged(() => GenderLabelColor); } }
        System.Drawing.Color _genderlabelColor;
        public System.Drawing.Color PetTypeLabelColor { get => _petTypeLabelColor; set { _petTypeLabelColor = value; RaisePropertyChanged(() => PetTypeLabelColor); } }
        System.Drawing.Color _petTypeLabelColor;
        public System.Drawing.Color PetBreedLabelColor { get => _petBreedLabelColor; set { _petBreedLabelColor = value; RaisePropertyChanged(() => PetBreedLabelColor); } }
        System.Drawing.Color _petBreedLabelColor;
        public System.Drawing.Color BirthdayLabelColor { get => _birthdayLabelColor; set { _birthdayLabelColor = value; RaisePropertyChanged(() => BirthdayLabelColor); } }
        /// <summary>
        /// Set from PlatformService in the constructor and used only to choose label colors.
        /// </summary>
        Platform _platform;
        System.Drawing.Color _birthdayLabelColor;

        public EditPetProfileViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // On Android the constructor stops here: PetNameEntry and ExactWeightEntry stay null,
            // SaveOrSkipCommand stays unset, and no message subscriptions are made, so the
            // selection handlers never run.
            if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
            {
                return;
            }

            _platform = PlatformService.GetDeviceInfo().Platform;
            // The name entry requires a non-empty value of at most 50 characters. The weight entry
            // is numeric, at most 4 characters, and checked by ExactWeightRule.
            PetNameEntry = new EntryCellViewModel(strings.PET_NAME, NotNullRule, SaveCommand) { MaxLength = 50 };
            ExactWeightEntry = new EntryCellViewModel("WEIGHT (LBS)", ExactWeightRule, SaveCommand) { InputType = TextInputType.Numeric, MaxLength = 4 };
            SaveOrSkipCommand = this.SaveCommand;
            // The two selection list screens publish different message types carrying the same
            // kinds of selection, and the two handlers treat them the same way.
            this.SubscribeForMessage<StaticDataSelectionListViewModel.StaticDataSelectedMessage>(OnSelection);
            this.SubscribeForMessage<StaticDataSelectionListViewXFViewModel.StaticDataXFSelectedMessage>(OnXFSelection);

            // Image picks and multi-select checkbox results also come back only through these
            // subscriptions.
            SubscribeForMessage<PetImageSelectedMessage>(OnRawImageDataSelection);
            SubscribeForMessage<MultiSelectOptionsChangedMessage>(OnOptionsSelected);

            BirthdayTitle = strings.Birthday_Adpoted_Day.ToUpper();
            BirthdayHint = strings.birthday_hint;
            // IsEditMode is still false at this point, so this always yields the add_pet title;
            // RefreshViewModel recomputes the title once Pet.Id is known.
            ViewTitle = IsEditMode ? strings.edit_pet_info.ToTitleCase() : strings.add_pet.ToTitleCase();
            GenderLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            PetTypeLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            PetBreedLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            BirthdayLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
        }

        public override void CanSaveDataChanged()
        {
            SaveCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Receives the result of the multi-select checkbox screen opened by AddAllergies,
        /// AddMedications or AddMedicalCondtions.
        /// </summary>
        void OnOptionsSelected(MultiSelectOptionsChangedMessage selectOptionsChangedMessage)
        {
            if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
            {
                return;
            }

            // values refers to the message's own Ids list. Adding the other value modifies that
            // list, and for allergies and conditions the same list object becomes the pet's list.
            List<string> values = selectOptionsChangedMessage.Parameter.Ids;
            // ToUpper is called directly on OtherValue, so the message must carry a non-null
            // OtherValue, even if it is empty.
            string otherValue = selectOptionsChangedMessage.Parameter.OtherValue.ToUpper();

            // Example: Ids ["Chicken"] and OtherValue "pollen" give values ["Chicken", "POLLEN"],
            // AllergiesString "Chicken; POLLEN" and _otherAllergies "POLLEN".
            if (!string.IsNullOrEmpty(otherValue))
            {
                values.Add(otherValue);
            }

            switch (selectOptionsChangedMessage.Parameter.SelectionType)
            {
                case SelectionType.PetAllergies:
                    Parameter.Pet.Allergies = values;
                    AllergiesString = ConcatList(values.ToList());
                    _otherAllergies = otherValue;
                    // The list is assigned before the flag. The setter therefore never reopens the
                    // picker here, and an empty result leaves an already empty list unchanged.
                    HasAllergies = values.Any();
                    break;

                case SelectionType.PetMedicalCondtions:
                    Parameter.Pet.MedicalConditions = values;
                    MedicalConditionsString = ConcatList(values.ToList());
                    _otherMedicalConditions = otherValue;
                    HasMedicalConditions = values.Any();
                    break;

                case SelectionType.PetMedications:
                    // Unlike the other two cases, the medications list receives a copy of values.
                    Parameter.Pet.Medications = values.ToList();
                    MedicationsString = ConcatList(values.ToList());
                    _otherMedications = otherValue;
                    HasMedications = values.Any();
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Copies Parameter into the bound properties. Init calls it, and so does
        /// OnRawImageDataSelection after a new image arrives.
        /// </summary>
        protected async override Task RefreshViewModel()
        {
            await base.RefreshViewModel();

            RawPetImageData = Parameter.NewPetImageData;
            ImagePath = string.IsNullOrEmpty(Parameter.Pet?.ImageUrl) ? ImageStrings.img_no_image : Parameter.Pet.ImageUrl;

            // The |= means that once data-bound image display is on, a later refresh with no raw
            // data does not turn it off.
            IsUsingDataBoundPetImage |= RawPetImageData != null;
            // IsOnboarding must be set before this runs, because the button title and
            // SaveOrSkipCommand are chosen from it.
            ButtonTitle = IsOnboarding ? strings.skip.ToTitleCase() : strings.save.ToTitleCase();
            SaveOrSkipCommand = IsOnboarding ? SkipCommand : SaveCommand;
            // A pet with a non-empty Id is treated as existing, which enables edit mode and the
            // delete button.
            IsEditMode = !string.IsNullOrEmpty(Parameter.Pet?.Id);
            ShowDeleteButton = IsEditMode;
            PetNameEntry.Value = Parameter.Pet?.Name;
            BreedTypeWrapperVisible = PetTypeStaticData != null;

            // The Rx flag takes priority over edit mode when choosing the title.
            ViewTitle = (Parameter.IsRx
                    ? "pet information"
                    : IsEditMode
                        ? strings.edit_pet_info
                        : strings.add_pet)
                .ToTitleCase();

            // Outside edit and Rx modes, BirthdayText keeps whatever value it already had.
            if (IsEditMode || Parameter.IsRx)
            {
                if (Parameter.Pet != null)
                {
                    BirthdayText = Parameter.Pet.Birthday.HasValue
                        ? Parameter.Pet.Birthday.Value.ToPetBirthdayString()
                        : string.Empty;
                }
            }

            ShowRxDetail = Parameter.IsRx;
            Gender = Parameter.Pet?.Gender ?? Solvonix.DataObjects.Gender.Unknown;
            ExactWeightEntry.Value = Parameter.Pet?.WeightInLbs?.ToString();
            // The Create...String helpers call Any() without a null check, so all three Pet lists
            // must be non-null by now, even though the lines below tolerate null.
            AllergiesString = CreateAllergiesString();
            MedicationsString = CreateMedicationsString();
            MedicalConditionsString = CreateMedicalConditionsString();
            // Each flag is true only when its list has items. As a result, these setters neither
            // open a picker nor clear a list during a refresh.
            HasAllergies = Parameter.Pet.Allergies?.Any() == true;
            HasMedications = Parameter.Pet.Medications?.Any() == true;
            HasMedicalConditions = Parameter.Pet.MedicalConditions?.Any() == true;
        }

        /// <summary>
        /// Returns an empty string for an empty list and the "; "-joined items otherwise.
        /// </summary>
        string CreateMedicalConditionsString()
        {
            if (!Parameter.Pet.MedicalConditions.Any())
            {
                return string.Empty;
            }

            return ConcatList(Parameter.Pet.MedicalConditions);
        }

        /// <summary>
        /// Joins the items with "; ", deciding for each item whether to add the separator by
        /// comparing its string value with list.Last(). Example: ["Beef", "Dairy"] gives "Beef;
        /// Dairy". A null or empty list gives an empty string.
        /// </summary>
        string ConcatList(IEnumerable<string> list)
        {
            if (list == null || !list.Any())
            {
                return string.Empty;
            }

            var builder = new StringBuilder();

            foreach (var item in list)
            {
                builder.Append(item);

                if (list.Last() != item)
                {
                    builder.Append("; ");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Same as CreateMedicalConditionsString, applied to Pet.Medications.
        /// </summary>
        string CreateMedicationsString()
        {
            if (!Parameter.Pet.Medications.Any())
            {
                return string.Empty;
            }

            return ConcatList(Parameter.Pet.Medications);
        }

        /// <summary>
        /// Same as CreateMedicalConditionsString, applied to Pet.Allergies.
        /// </summary>
        string CreateAllergiesString()
        {
            if (!Parameter.Pet.Allergies.Any())
            {
                return string.Empty;
            }

            return ConcatList(Parameter.Pet.Allergies);
        }

        void DoPresentAppReview()
        {
        }

        /// <summary>
        /// Runs after a pet type is chosen. It sets PetType to the type's text, or to the
        /// select_pet_type placeholder when no type is set, so after this call PetType holds
        /// display text rather than null.
        /// </summary>
        protected override void UpdatePetSelection()
        {
            base.UpdatePetSelection();
            PetType = PetTypeStaticData?.Text ?? strings.select_pet_type;
            // The charcoal placeholder color marks that no type has been picked yet.
            PetTypePlaceHolderColor = string.IsNullOrEmpty(PetTypeStaticData?.Text) ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            PetTypeLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            BirthdayLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            PetTypeAccessibilityLabel = "Select pet type drop down, Selected pet type: " + PetType + ", Double tap to activate";
            // Records the current type, and shows the breed wrapper only once a type exists.
            LastSelectedPetTypeStaticData = this.PetTypeStaticData;
            BreedTypeWrapperVisible = PetTypeStaticData != null;
        }

        /// <summary>
        /// Prepares the screen from the navigation parameter.
        /// </summary>
        protected async override Task Init(PetParameter parameter)
        {
            // On Android this returns before base.Init runs, so neither Parameter nor the bound
            // state is set up.
            if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
            {
                return;
            }

            await base.Init(parameter);

            // A stored list string is parsed only when the matching list is empty, so a list that
            // already has entries takes priority over its string form.
            if (!string.IsNullOrEmpty(parameter.Pet.AllergiesList) && parameter.Pet.Allergies.Count() == 0)
            {
                Parameter.Pet.Allergies = parameter.Pet.ParseList(parameter.Pet.AllergiesList);
            }

            if (!string.IsNullOrEmpty(parameter.Pet.MedicationsList) && parameter.Pet.Medications.Count() == 0)
            {
                Parameter.Pet.Medications = parameter.Pet.ParseList(parameter.Pet.MedicationsList);
            }

            if (!string.IsNullOrEmpty(parameter.Pet.MedicalConditionsList) && parameter.Pet.MedicalConditions.Count() == 0)
            {
                Parameter.Pet.MedicalConditions = parameter.Pet.ParseList(parameter.Pet.MedicalConditionsList);
            }

            ViewTitle = (!string.IsNullOrEmpty(parameter.Pet?.Id) ? strings.edit_pet_info : strings.add_pet).ToTitleCase();
            // Must be set before RefreshViewModel, which reads IsOnboarding to choose the button
            // title and SaveOrSkipCommand.
            IsOnboarding = parameter.IsOnBoarding;
            await RefreshViewModel();
        }

        /// <summary>
        /// Leaves onboarding without saving. It opens the main view on the CompleteCare or Account
        /// tab, or switches presentation to the profile tab.
        /// </summary>
        Task DoSkip()
        { if (Parameter.ShouldShowMainViewModel)
            {
                return NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Parameter.IsCompleteCare ? Tab.CompleteCare : Tab.Account));
            }
            else 
            {
                return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel)));
            } 
        }

        /// <summary>
        /// Validates, fills Pet and saves. The Rx path either saves and closes or just closes; the
        /// other path saves, may ask for an app review, and then navigates according to the flags.
        /// </summary>
        async Task SaveProfileAsync()
        {
            // The timing label depends on whether the pet has an Id and whether an image is
            // pending; the timer is stopped at the end of the non-Rx save path.
            var eventTitle = GetTimingEventTitle();

            EventTimingService.StartTimingEvent(eventTitle);

            // The typed weight is copied only when it parses as an integer of 0 or more, for
            // example "12" becomes 12. Text such as "abc" leaves the old weight. The copy happens
            // before validation, so the checks below see the new value.
            if (Parameter.HasExactWeight && int.TryParse(ExactWeightEntry.Value, out int exactWeightInLbs) && exactWeightInLbs >= 0)
            {
                Parameter.Pet.WeightInLbs = exactWeightInLbs;
            }

            // ValidRx shows its own alert, so a failure here just returns.
            if (Parameter.IsRx && !await ValidRx())
            {
                return;
            }

            // Save is refused if the weight entry is invalid or the type is missing or "-1". For
            // dogs and cats only, because && binds tighter than ||, it is also refused if the
            // breed is missing or "-1" or the weight is null. Example: a cat with BreedId "-1"
            // fails, while another type with no breed passes. Only ExactWeightEntry is checked
            // here, not the name entry.
            if (!ViewModelExtensions.HasValidEntries(this,
                    new List<EntryCellViewModel> { ExactWeightEntry }) ||
                (Parameter?.Pet?.TypeId == "-1" ||
                 string.IsNullOrEmpty(Parameter?.Pet?.TypeId) ||
                 (IsDog || IsCat) &&
                 (Parameter?.Pet?.BreedId == "-1" ||
                  string.IsNullOrEmpty(Parameter?.Pet?.BreedId) ||
                  Parameter?.Pet?.WeightInLbs == null)))
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            // Birthday is taken from BirthdayText only when that text parses as a date; otherwise
            // the value PickDate stored stays in place.
            if (DateTime.TryParse(BirthdayText, out DateTime birthday))
                Parameter.Pet.Birthday = birthday;
            Parameter.Pet.Name = PetNameEntry.Value;
            // The vet name and phone are reset to empty values on every save.
            Parameter.Pet.VetName = "";
            Parameter.Pet.VetPhone = new Solvonix.DataObjects.PhoneNumber { Number = "" };
            Parameter.Pet.Gender = Gender;
            Parameter.Pet.PetRawImage = RawPetImageData;

            // Rx mode either saves through the API when the user is logged in, or closes with the
            // unsaved local Pet.
            if (Parameter.IsRx)
            {
                if (AccountService.IsUserLoggedIn)
                {
                    await GetFromApi(async () =>
                    {
                        var pet = await AccountService.PutPetAsync(Parameter.Pet, Parameter.CameFromParameter);
                        if (pet != null)
                        {
                            // Only the returned Id is copied; Parameter.Pet stays the same object,
                            // with its local fields intact.
                            Parameter.Pet.Id = pet.Id;
                            if (RawPetImageData != null)
                            {
                                var petImage = await AccountService.PutPetImageAsync(Parameter.Pet.Id, RawPetImageData);
                                if (petImage != null && !string.IsNullOrEmpty(petImage.Image))
                                {
                                    Parameter.Pet.ImageUrl = petImage.Image;
                                }
                            }

                            // The account is reloaded before the screen closes and publishes the
                            // Edited message.
                            await AccountService.GetUserAccountAsync();
                            await CloseAndPublish(new PetUpdatedMessage(this, Parameter.Pet, UpdateType.Edited));
                        }
                    }, null, true, "SaveProfileAsync");
                }
                else
                {
                    await CloseAndPublish(new PetUpdatedMessage(this, Parameter.Pet, UpdateType.Edited));
                }
            }
            else
            {
                await GetFromApi(async () =>
                {
                    var pet = await AccountService.PutPetAsync(Parameter.Pet, Parameter.CameFromParameter);
                    if (pet != null)
                    {
                        // In the non-Rx path the server's pet replaces Parameter.Pet, so the image
                        // is uploaded against the Id the server returned.
                        Parameter.Pet = pet;
                        if (RawPetImageData != null)
                        {
                            PetImage petImage = await AccountService.PutPetImageAsync(Parameter.Pet.Id, RawPetImageData);
                            if (petImage != null && !string.IsNullOrEmpty(petImage.Image))
                            {
                                Parameter.Pet.ImageUrl = petImage.Image;
                                pet.ImageUrl = petImage.Image;
                            }
                        }

                        // Runs only for a newly added pet, and only while the app review has not
                        // yet been presented. The predicate is true when the account holds exactly
                        // two pets after this save, for example right after adding the second pet.
                        if (!IsEditMode && !Settings.HasPresentedAppReview)
                        {
                            var pets = await AccountService.GetPetsAsync();
                            var petsCount = pets == null ? 0 : pets.Count;

                            PresentAppReviewDialog(() => petsCount == 2);
                            
                        }
                    }

                    // If PutPetAsync returned null, the account reload and the navigation below
                    // still run, and the message carries a null pet.
                    await AccountService.GetUserAccountAsync();

                    // The update type is Edited or Added, depending on edit mode.
                    PetUpdatedMessage petUpdatedMessage = new PetUpdatedMessage(this, pet, IsEditMode ? UpdateType.Edited : UpdateType.Added);

                    // Three exits: open the main view; during onboarding, publish the update and
                    // switch to the profile tab; otherwise, request a refresh of the pet list and
                    // close with a profile refresh message.
                    if (Parameter.ShouldShowMainViewModel)
                    {
                        await NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Parameter.IsCompleteCare ? Tab.CompleteCare : Tab.Account));
                    }
                    else
                    {
                        if (IsOnboarding)
                        {
                            Messenger.Publish(petUpdatedMessage);
                            await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel)));
                        }
                        else
                        {
                            Messenger.Publish(new MyPetListNeedsRefresh(this, NullParam.New));
                            await CloseAndPublish(new PetProfileNeedsRefresh(this, pet));
                        }
                    }

                    EventTimingService.StopTimingEvent(eventTitle);
                }, SaveProfileAsync);
            }
        }

        /// <summary>
        /// Chooses one of four timing labels from edit or create mode and whether image data is
        /// pending. Example: a new pet with an image gives "Create Pet With Image API Calls".
        /// </summary>
        string GetTimingEventTitle()
        {
            if (!string.IsNullOrEmpty(Parameter.Pet.Id))
            {
                if (RawPetImageData == null)
                {
                    return "Edit Pet Without Image API Call";
                }
                return "Edit Pet With Image API Calls";
            }
            else
            {
                if (RawPetImageData == null)
                {
                    return "Create Pet Without Image API Call";
                }
                return "Create Pet With Image API Calls";
            }
        }

        /// <summary>
        /// Marks each missing Rx field in red (gender unknown, type "-1", breed still showing its
        /// placeholder, empty birthday) or resets it to the normal color. It then returns false
        /// after showing the alert if entries, type, breed text, gender or birthday are missing.
        /// </summary>
        async Task<bool> ValidRx()
        {
            // The colors are set before the check, so the red marks are visible together with the
            // alert.
            GenderLabelColor = Gender == Solvonix.DataObjects.Gender.Unknown ? Colors.Red : _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            PetTypeLabelColor = Parameter.Pet?.TypeId == "-1" ? Colors.Red : _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            PetBreedLabelColor = (BreedText == strings.select_breed.ToTitleCase()) ? Colors.Red : _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            BirthdayLabelColor = string.IsNullOrEmpty(BirthdayText) ? Colors.Red : _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            BirthdayValidationIcon = string.IsNullOrEmpty(BirthdayText) ? ImageStrings.ic_error : string.Empty;

            if (!this.HasValidEntries()
                || string.IsNullOrEmpty(PetType) 
                || string.IsNullOrEmpty(BreedText)
                || Gender == Solvonix.DataObjects.Gender.Unknown
                || string.IsNullOrEmpty(BirthdayText))
            {
                await ShowInvalidEntriesAlert();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks for confirmation and returns without any action if the user declines.
        /// </summary>
        async Task RemoveAsync()
        {
            var result = await UserDialogs.ConfirmAsync("Are you sure you want to delete " + Parameter.Pet.Name + "'s profile from your account?  This cannot be undone.");
            if (!result)
            {
                return;
            }

            // After deleting, it requests a pet list refresh and then pops back to CompleteCare or
            // Profile, depending on IsCompleteCare.
            await GetFromApi(async () =>
            {
                await AccountService.DeletePetAsync(Parameter.Pet.Id);
                Messenger.Publish(new MyPetListNeedsRefresh(this, NullParam.New));

                if (Parameter.IsCompleteCare)
                {
                    await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(typeof(CompleteCareViewModel)));
                }
                else
                {
                    await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(typeof(ProfileViewModel)));
                }
            }, RemoveAsync);
            
        }

        /// <summary>
        /// The date prompt opens on the pet's birthday, or on today when no birthday is set, and
        /// cannot go past the current time. Cancelling changes nothing.
        /// </summary>
        async Task PickDate()
        {
            var chosenDate = !Parameter.Pet.Birthday.HasValue ? DateTime.Today : Parameter.Pet.Birthday;

            var prompt = new DatePromptConfig
            {
                SelectedDate = chosenDate,
                MaximumDate = System.DateTime.Now,
                Title = "Birthday",
            };
            var result = await UserDialogs.DatePromptAsync(prompt);

            if (!result.Ok)
                return;

            // Pet stores the UTC value, while the display text is built from the date as the user
            // picked it.
            Parameter.Pet.Birthday = result.SelectedDate.ToUniversalTime();
            BirthdayText = result.SelectedDate.ToPetBirthdayString();
            BirthdayValidationIcon = string.IsNullOrEmpty(BirthdayText) ? ImageStrings.ic_error : string.Empty;
        }

        /// <summary>
        /// Only types with InRdm set are offered. The current type is preselected by a
        /// case-insensitive match on PetType text, or nothing is preselected when no type matches.
        /// </summary>
        Task DoPickPetType() =>
            NavigationService.Navigate(typeof(StaticDataSelectionListViewModel),
                new StaticDataSelectionListViewModel.StaticDataSelectionModel(StaticDataSelectionListViewModel.StaticDataSelectionType.PetType, SolvonixStaticDataService.StaticData.ListOfPetTypes.Where(t => t.InRdm), SolvonixStaticDataService.StaticData.ListOfPetTypes.FirstOrDefault(s => s.Text.Equals(PetType, StringComparison.CurrentCultureIgnoreCase))));

        /// <summary>
        /// Offers the breeds related to the current pet type, filtered by InRdm, or every InRdm
        /// breed when PetType is null. The breed whose text matches BreedText or
        /// SecondaryBreedText, ignoring case, is preselected.
        /// </summary>
        Task DoPickBreed(bool primaryBreed)
        {
            List<Solvonix.DataObjects.StaticDataObject> breeds;

            if (PetType != null)
            {
                breeds = SolvonixStaticDataService.StaticData.ListOfPetTypes.FirstOrDefault(s => s.Text.Equals(PetType, StringComparison.CurrentCultureIgnoreCase)).RelatedObjects.Where(b => b.InRdm).ToList();
            }
            else
            {
                breeds = SolvonixStaticDataService.StaticData.ListOfBreeds.Where(b => b.InRdm).ToList();
            }

            var selected = breeds.FirstOrDefault(s => s.Text.Equals(primaryBreed ? BreedText : SecondaryBreedText, StringComparison.CurrentCultureIgnoreCase));
            StaticDataSelectionListViewModel.StaticDataSelectionType type;
            
            if (primaryBreed)
            {
                type = StaticDataSelectionListViewModel.StaticDataSelectionType.PetBreed;
            }
            else
            {
                type = StaticDataSelectionListViewModel.StaticDataSelectionType.PetSecondaryBreed;
            }

            return NavigationService.Navigate(typeof(StaticDataSelectionListViewModel),
                new StaticDataSelectionListViewModel.StaticDataSelectionModel(type,breeds, selected));
        }

        /// <summary>
        /// Preselects the option whose Id equals the weight as text. A null weight gives an empty
        /// string, which typically matches no option.
        /// </summary>
        Task DoPickWeight()
        {
            var selected = WeightOptions.FirstOrDefault(w => w.Id == Parameter.Pet.WeightInLbs.ToString());
            return NavigationService.Navigate(typeof(StaticDataSelectionListViewModel),
                new StaticDataSelectionListViewModel.StaticDataSelectionModel(StaticDataSelectionListViewModel.StaticDataSelectionType.PetWeight, WeightOptions, selected));
        }

        /// <summary>
        /// FluentValidation rules handed to the entry cells. The name must be non-null and
        /// non-empty; the exact weight must also pass IsNonNegativeNonZeroInteger.
        /// </summary>
        IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg) => 
            arg.NotNull().NotEmpty();

        IRuleBuilder<EntryCellViewModel, string> ExactWeightRule(IRuleBuilder<EntryCellViewModel, string> arg) =>
            arg.NotNull().NotEmpty().IsNonNegativeNonZeroInteger();

        IRuleBuilder<EntryCellViewModel, string> PhoneNumberRule(IRuleBuilder<EntryCellViewModel, string> arg) =>
            arg.NotNull().NotEmpty().IsPhoneNumber();

        /// <summary>
        /// Applies a choice made in StaticDataSelectionListViewModel to Pet and refreshes the
        /// related display state.
        /// </summary>
        void OnSelection(StaticDataSelectionListViewModel.StaticDataSelectedMessage obj)
        {
            ViewTitle = (IsEditMode ? strings.edit_pet_info : strings.add_pet).ToTitleCase();
            
            switch (obj.Type)
            {
                case StaticDataSelectionListViewModel.StaticDataSelectionType.PetType:
                {
                    // Changing to a different type resets both breeds to "0", because breeds
                    // belong to a type. Picking the same type again keeps them.
                    if (Parameter.Pet.TypeId != obj.Parameter.Id)
                    {
                        Parameter.Pet.BreedId = 0.ToString();
                        Parameter.Pet.SecondaryBreedId = 0.ToString();
                        UpdateBreedSelection();
                    }

                    Parameter.Pet.TypeId = obj.Parameter.Id;
                    UpdatePetSelection();
                    // Checked after UpdatePetSelection has run for the new type, so the visibility
                    // flags match the type just chosen.
                    if (!(WeightSelectorVisible || WeightTextInputVisible))
                    {
                        // reset weight input for an option which doesn't require it
                        Parameter.Pet.WeightInLbs = null;
                    }
                    break;
                }
                case StaticDataSelectionListViewModel.StaticDataSelectionType.PetWeight:
                {
                    // int.Parse throws unless the chosen weight option's Id is an integer string.
                    Parameter.Pet.WeightInLbs = int.Parse(obj.Parameter.Id);
                    UpdateWeightSelection();
                    break;
                }
                case StaticDataSelectionListViewModel.StaticDataSelectionType.PetBreed:
                {
                    Parameter.Pet.BreedId = obj.Parameter.Id;
                    // Clears any red breed mark left by ValidRx.
                    PetBreedLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
                    UpdateBreedSelection();
                    break;
                }
                case StaticDataSelectionListViewModel.StaticDataSelectionType.PetSecondaryBreed:
                {
                    Parameter.Pet.SecondaryBreedId = obj.Parameter.Id;
                    UpdateBreedSelection();
                    break;
                }

            }
        }

        /// <summary>
        /// Mirrors OnSelection for the message published by StaticDataSelectionListViewXFViewModel.
        /// </summary>
        void OnXFSelection(StaticDataSelectionListViewXFViewModel.StaticDataXFSelectedMessage obj)
        {
            ViewTitle = (IsEditMode ? strings.edit_pet_info : strings.add_pet).ToTitleCase();
            
            switch (obj.Type)
            {
                case StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetType:
                {
                    if (Parameter.Pet.TypeId != obj.Parameter.Id)
                    {
                        Parameter.Pet.BreedId = 0.ToString();
                        Parameter.Pet.SecondaryBreedId = 0.ToString();
                        UpdateBreedSelection();
                    }

                    Parameter.Pet.TypeId = obj.Parameter.Id;
                    UpdatePetSelection();
                    if (!(WeightSelectorVisible || WeightTextInputVisible))
                    {
                        // reset weight input for an option which doesn't require it
                        Parameter.Pet.WeightInLbs = null;
                    }
                    break;
                }
                case StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetWeight:
                {
                    Parameter.Pet.WeightInLbs = int.Parse(obj.Parameter.Id);
                    UpdateWeightSelection();
                    break;
                }
                case StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetBreed:
                {
                    Parameter.Pet.BreedId = obj.Parameter.Id;
                    PetBreedLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
                    UpdateBreedSelection();
                    break;
                }
                case StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetSecondaryBreed:
                {
                    Parameter.Pet.SecondaryBreedId = obj.Parameter.Id;
                    UpdateBreedSelection();
                    break;
                }

            }
        }

        IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg) =>
            arg
                .NotNull()
                .NotEmpty();

        /// <summary>
        /// Opens the image step with the same Pet object and the CompleteCare button flags. The
        /// chosen image comes back through PetImageSelectedMessage.
        /// </summary>
        Task AddPetImage()
        {
            return NavigationService.Navigate<IntroStep4ViewModel, PetParameter>(
                new PetParameter()
                {
                    Pet = Parameter.Pet,
                    IsPetProfileImage = true,
                    IsCompleteCarePawPlusButton = Parameter.IsCompleteCarePawPlusButton,
                    IsCompleteCareGuestAddPetButton = Parameter.IsCompleteCareGuestAddPetButton,
                    IsCompleteCareCarouselAddPetButton = Parameter.IsCompleteCareCarouselAddPetButton
                }
            );
        }

        /// <summary>
        /// Stores the new image, then copies the typed name and weight into Pet before refreshing.
        /// This matters because RefreshViewModel rewrites both entries from Pet, and unsaved typing
        /// would otherwise be lost. async void means exceptions from the refresh are not returned
        /// to the publisher.
        /// </summary>
        async void OnRawImageDataSelection(PetImageSelectedMessage msg)
        {
            Parameter.NewPetImageData = msg.RawImageData;
            Parameter.Pet.Name = PetNameEntry.Value;
            if (Parameter.HasExactWeight && int.TryParse(ExactWeightEntry.Value, out int exactWeightInLbs) && exactWeightInLbs >= 0)
            {
                Parameter.Pet.WeightInLbs = exactWeightInLbs;
            }
            await RefreshViewModel();
        }

        /// <summary>
        /// Opens the modal checkbox picker, whose result arrives in OnOptionsSelected. The
        /// initializer runs CreateMedicalConditionsList before reading _otherMedicalConditions, so
        /// OtherValue gets the value that call just rebuilt.
        /// </summary>
        Task AddMedicalCondtions() =>
            NavigationService
                .Navigate<CheckBoxParameter>(typeof(MultiSelectCheckBoxListViewModel),
                    new CheckBoxParameter
                    {
                        CheckBoxes = CreateMedicalConditionsList(),
                        SelectionType = SelectionType.PetMedicalCondtions,
                        IsModal = true,
                        HasOtherOption = true,
                        OtherValue = _otherMedicalConditions,
                        Title = "medical conditions"
                    });

        /// <summary>
        /// Same as AddMedicalCondtions, for medications; CreateMedicationsList refreshes
        /// _otherMedications before it is read.
        /// </summary>
        Task AddMedications() =>
            NavigationService
                .Navigate<CheckBoxParameter>(typeof(MultiSelectCheckBoxListViewModel),
                    new CheckBoxParameter
                    {
                        CheckBoxes = CreateMedicationsList(),
                        SelectionType = SelectionType.PetMedications,
                        IsModal = true,
                        HasOtherOption = true,
                        OtherValue = _otherMedications,
                        Title = "medications"
                    });

        /// <summary>
        /// Same as AddMedicalCondtions, for allergies; CreateAllergiesList refreshes
        /// _otherAllergies before it is read.
        /// </summary>
        Task AddAllergies() =>
            NavigationService
                .Navigate<CheckBoxParameter>(typeof(MultiSelectCheckBoxListViewModel),
                    new CheckBoxParameter
                    {
                        CheckBoxes = CreateAllergiesList(),
                        SelectionType = SelectionType.PetAllergies,
                        IsModal = true,
                        HasOtherOption = true,
                        OtherValue = _otherAllergies,
                        Title = "allergies"
                    });

        /// <summary>
        /// Builds one checkbox per product option whose FieldId is "rxMedicinePetAllergic". A box
        /// is checked when its name equals a trimmed entry of AllergiesString, and any entries that
        /// match no option become _otherAllergies.
        /// </summary>
        List<CheckBoxModel> CreateAllergiesList()
        {
            var list = new List<CheckBoxModel>();
            IEnumerable<string> selectedFields = null;

            if (!string.IsNullOrEmpty(AllergiesString))
            {
                // Example: "Beef; POLLEN" gives ["Beef", "POLLEN"]; with options Beef and Dairy,
                // Beef is checked and "POLLEN" becomes the other value.
                selectedFields = AllergiesString.Split(';').Select(x => x.Trim());
            }

            // Null TemplateFields yields an empty checkbox list here; the other two builders
            // require TemplateFields to be non-null.
            var allFields =
                Parameter.Product.TemplateFields?.Where(x => x.FieldId == "rxMedicinePetAllergic")
                    .SelectMany(x => x.FieldOptions);
            
            if (allFields != null)
            {
                foreach (var allergy in allFields)
                {
                    bool selected = false;

                    if (selectedFields != null && selectedFields.Any())
                    {
                        selected = selectedFields.Any(x => x == allergy.Name);
                    }

                    var checkBox = new CheckBoxModel(allergy.Id, allergy.Name, selected);
                    list.Add(checkBox);
                }
            }

            _otherAllergies = GetOtherRx(selectedFields, allFields);

            return list;
        }

        /// <summary>
        /// Same matching as CreateAllergiesList, using MedicalConditionsString and the
        /// "rxMedicinePetMedicalConditions" options.
        /// </summary>
        List<CheckBoxModel> CreateMedicalConditionsList()
        {
            var list = new List<CheckBoxModel>();
            IEnumerable<string> selectedFields = null;

            if (!string.IsNullOrEmpty(MedicalConditionsString))
            {
                selectedFields = MedicalConditionsString.Split(';').Select(x => x.Trim());
            }

            string fieldId = "rxMedicinePetMedicalConditions";
            var allFields = Parameter.Product.TemplateFields.Where(x => x.FieldId == fieldId).SelectMany(x => x.FieldOptions);

            foreach (var medicalCondition in allFields)
            {
                bool selected = false;

                if (selectedFields != null && selectedFields.Any())
                {
                    selected = selectedFields.Any(x => x == medicalCondition.Name);
                }

                var checkBox = new CheckBoxModel(medicalCondition.Id, medicalCondition.Name, selected);
                list.Add(checkBox);
            }
            
            _otherMedicalConditions = GetOtherRx(selectedFields, allFields);
            return list;
        }

        /// <summary>
        /// Returns the selected entries that are not option names, joined with "; ". It returns an
        /// empty string when either input is null or empty, or when every entry is an option.
        /// </summary>
        string GetOtherRx(IEnumerable<string> selectedFields, IEnumerable<Solvonix.DataObjects.FieldOption> allFields)
        {
            if (selectedFields == null ||
                !selectedFields.Any() ||
                allFields == null ||
                !allFields.Any())
            {
                return string.Empty;
            }

            var allFieldsName = allFields.Select(x => x.Name);
            // Except is a set difference, so repeated free-text entries appear once. Example:
            // ["Beef", "POLLEN", "DUST"] against option Beef gives "POLLEN; DUST".
            var selectedValues = selectedFields.Except(allFieldsName);

            if (selectedValues != null && selectedValues.Any())
            {
                if (selectedValues.Count() > 1)
                {
                    var builder = new StringBuilder();

                    foreach (var item in selectedValues)
                    {
                        builder.Append(item);

                        if (item != selectedValues.Last())
                        {
                            builder.Append("; ");
                        }
                    }

                    return builder.ToString();
                }
                else
                {
                    return selectedValues.FirstOrDefault();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same matching as CreateAllergiesList, using MedicationsString and the
        /// "rxMedicinePetMedications" options.
        /// </summary>
        List<CheckBoxModel> CreateMedicationsList()
        {
            var list = new List<CheckBoxModel>();
            IEnumerable<string> selectedFields = null;

            if (!string.IsNullOrEmpty(MedicationsString))
            {
                selectedFields = MedicationsString.Split(';').Select(x => x.Trim());
            }
            string fieldId = "rxMedicinePetMedications";
            var allFields = Parameter.Product.TemplateFields.Where(x => x.FieldId == fieldId).SelectMany(x => x.FieldOptions);

            foreach (var medication in allFields)
            {
                bool selected = false;

                if (selectedFields != null && selectedFields.Any())
                {
                    selected = selectedFields.Any(x => x == medication.Name);
                }

                var checkBox = new CheckBoxModel(medication.Id, medication.Name, selected);
                list.Add(checkBox);
            }
            
            _otherMedications = GetOtherRx(selectedFields, allFields);

            return list;
        }

        /// <summary>
        /// Resets each flag from its list. A flag becomes true only when its list has items, so no
        /// picker opens and no list is cleared; only the flags and their notifications change. All
        /// three lists must be non-null.
        /// </summary>
        public void CheckRx()
        {
            HasAllergies = Parameter.Pet.Allergies.Any();
            HasMedications = Parameter.Pet.Medications.Any();
            HasMedicalConditions = Parameter.Pet.MedicalConditions.Any();
        }
    }
}
