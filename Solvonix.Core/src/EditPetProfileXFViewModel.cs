/*
 * Drives an add-or-edit pet form in an MvvmCross Xamarin.Forms view. All edits go into the
 * inherited Parameter.Pet model, the one object every method shares. Init converts the stored list
 * strings into lists, then RefreshViewModel copies the pet into bindable properties. The picker
 * commands open selection, checkbox or image screens whose results come back as messenger
 * messages, and the handlers write those results back onto Parameter.Pet. SaveProfileAsync
 * validates the form, copies the remaining fields onto the pet, sends the pet and image through
 * AccountService, then publishes update messages and navigates away.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FluentValidation;
using Migration.Core.Attributes;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Acr.UserDialogs;
using static Solvonix.Core.StaticDataSelectionListViewModel;
using static Solvonix.Core.StaticDataSelectionListViewXFViewModel;

namespace Solvonix.Core
{
    /// <summary>
    /// Holds the form's bindable state. Many setters also write straight through to Parameter.Pet
    /// or open a picker as a side effect, so setting a property here can change the model or start
    /// navigation.
    /// </summary>
    [MvxViewWithXamarinForms]
    public class EditPetProfileXFViewModel : BasePetProfileViewModel
    {
        #region Properties

        /// <summary>
        /// Created on first read and then reused, so this one instance is shared by both entry
        /// cells, by SaveOrSkipCommand and by CanSaveDataChanged when it raises CanExecuteChanged.
        /// </summary>
        public IMvxCommand SaveCommand =>
            _saveCommand ?? (_saveCommand = new MvxAsyncCommand(SaveProfileAsync));

        /// <summary>
        /// Leaves the form without saving. RefreshViewModel binds it in place of SaveCommand while
        /// IsOnboarding is true.
        /// </summary>
        public IMvxCommand SkipCommand => _skipCommand ?? (_skipCommand = new MvxAsyncCommand(DoSkip));

        private IMvxCommand _saveCommand;
        private IMvxCommand _skipCommand;

        /// <summary>
        /// The command the main button runs. The constructor sets it to SaveCommand and
        /// RefreshViewModel swaps it to SkipCommand during onboarding. SetProperty raises a change,
        /// so the button rebinds after the swap.
        /// </summary>
        public IMvxCommand SaveOrSkipCommand
        {
            get => _saveOrSkipCommand;
            set => SetProperty(ref _saveOrSkipCommand, value);
        }

        private IMvxCommand _saveOrSkipCommand;

        public IMvxCommand PickDateCommand =>
            _pickDate ?? (_pickDate = new MvxAsyncCommand(PickDate));

        public IMvxCommand PickPetCommand =>
            _pickPet ?? (_pickPet = new MvxAsyncCommand(DoPickPetType));

        /// <summary>
        /// Both breed commands call DoPickBreed. The flag selects the primary breed (true) or the
        /// secondary breed (false), which sets the preselected value and the selection type sent to
        /// the list.
        /// </summary>
        public IMvxCommand PickBreedCommand => _pickBreed ?? (_pickBreed = new MvxCommand(() => DoPickBreed(true)));

        public IMvxCommand PickSecondaryBreedCommand => _pickSecondaryBreed ?? (_pickSecondaryBreed = new MvxCommand(() => DoPickBreed(false)));

        public IMvxCommand PickWeightCommand => _pickWeight ?? (_pickWeight = new MvxAsyncCommand(DoPickWeight));

        public IMvxCommand RemoveCommand => _remove ?? (_remove = new MvxAsyncCommand(RemoveAsync));

        public IMvxCommand AddPetImageCommand => _addPetImageCommand ?? (_addPetImageCommand = new MvxAsyncCommand(AddPetImage));

        public IMvxCommand AddAllergiesCommand => _addAllergiesCommand ?? (_addAllergiesCommand = new MvxAsyncCommand(AddAllergies));

        public IMvxCommand AddMedicationsCommand => _addMedicationsCommand ?? (_addMedicationsCommand = new MvxAsyncCommand(AddMedications));

        public IMvxCommand AddMedicalConditionsCommand => _addMedicalConditionsCommand ?? (_addMedicalConditionsCommand = new MvxAsyncCommand(AddMedicalCondtions));

        /// <summary>
        /// The toggle commands only flip the Has* flags. The flag setters do the real work: they
        /// open the matching checkbox picker or clear the stored list.
        /// </summary>
        public IMvxCommand AllergiesToggledCommand => _allergiesToggledCommand ?? (_allergiesToggledCommand = new MvxCommand(() => HasAllergies = !HasAllergies));

        public IMvxCommand MedicationsToggledCommand => _medicationsToggledCommend ?? (_medicationsToggledCommend = new MvxCommand(() => HasMedications = !HasMedications));

        public IMvxCommand MedicalConditionsToggledCommand => _medicalConditionsToggledCommand ?? (_medicalConditionsToggledCommand = new MvxCommand(() => HasMedicalConditions = !HasMedicalConditions));

        /// <summary>
        /// The view passes the option text. UpdateGender ignores case, so "male" and "MALE" both
        /// give Gender.Male, and any other text gives Gender.Unknown.
        /// </summary>
        public IMvxCommand UpdateGenderOption => _updateGenderOption ?? (_updateGenderOption = new MvxCommand<string>((GenderOption) =>
                                        UpdateGender(GenderOption)));

        private IMvxCommand _pickDate;
        private IMvxCommand _pickPet;
        private IMvxCommand _pickBreed;
        private IMvxCommand _pickSecondaryBreed;
        private IMvxCommand _pickWeight;
        private IMvxCommand _remove;
        private IMvxCommand _addPetImageCommand;
        private IMvxCommand _addAllergiesCommand;
        private IMvxCommand _addMedicationsCommand;
        private IMvxCommand _addMedicalConditionsCommand;
        private IMvxCommand _allergiesToggledCommand;
        private IMvxCommand _medicationsToggledCommend;
        private IMvxCommand _medicalConditionsToggledCommand;
        private IMvxCommand _updateGenderOption;

        /// <summary>
        /// The free text typed into the "other" box of each checkbox picker. OnOptionsSelected sets
        /// it, the Create*List methods recompute it from the display string, and the Add* methods
        /// pass it back so the picker reopens with that text filled in.
        /// </summary>
        private string _otherAllergies;
        private string _otherMedicalConditions;
        private string _otherMedications;

        public string PetTypeAccessibilityLabel
        {
            get => _petTypeAccessibilityLabel;
            set => SetProperty(ref _petTypeAccessibilityLabel, value);
        }

        /// <summary>
        /// Besides raising its own change, a new pet type calls CanSaveDataChanged, so the save
        /// button's enabled state is checked again.
        /// </summary>
        public string PetType
        {
            get => _petType;
            set { SetProperty(ref _petType, value); CanSaveDataChanged(); }
        }

        private string _petTypeAccessibilityLabel;
        private string _petType;

        public string ButtonTitle
        {
            get => _buttonTitle;
            set => SetProperty(ref _buttonTitle, value);
        }

        private string _buttonTitle;

        public bool ShowDeleteButton
        {
            get => _showDeleteButton;
            set => SetProperty(ref _showDeleteButton, value);
        }

        public bool BreedTypeWrapperVisible
        {
            get => _breedTypeWrapperVisible;
            set => SetProperty(ref _breedTypeWrapperVisible, value);
        }

        public bool IsOnboarding
        {
            get => _isOnboarding;
            set => SetProperty(ref _isOnboarding, value);
        }

        public bool ShowBackButton => !IsOnboarding;

        public byte[] RawPetImageData
        {
            get => _RawPetImageData;
            set => SetProperty(ref _RawPetImageData, value);
        }

        /// <summary>
        /// This flag and IsUsingUrlBoundPetImage are kept opposite. Each setter writes the other
        /// one's backing field directly and raises its change by name, which avoids the two setters
        /// calling each other forever.
        /// </summary>
        public bool IsUsingDataBoundPetImage
        {
            get => _IsUsingDataBoundPetImage;
            set
            {
                SetProperty(ref _IsUsingDataBoundPetImage, value);
                _IsUsingUrlBoundPetImage = !value;

                RaisePropertyChanged("IsUsingUrlBoundPetImage");
            }
        }

        private bool _showDeleteButton;
        private bool _breedTypeWrapperVisible;

        /// <summary>
        /// Raises a change even when the value is unchanged. ValidRx and PickDate set it to the
        /// error icon when BirthdayText is empty, and to an empty string otherwise.
        /// </summary>
        public string BirthdayValidationIcon
        {
            get => _birthdayValidationIcon;
            set
            {
                _birthdayValidationIcon = value;
                RaisePropertyChanged(() => BirthdayValidationIcon);
            }
        }


        public bool IsUsingUrlBoundPetImage
        {
            get => _IsUsingUrlBoundPetImage;
            set
            {
                SetProperty(ref _IsUsingUrlBoundPetImage, value);
                _IsUsingDataBoundPetImage = !value;

                RaisePropertyChanged("IsUsingDataBoundPetImage");
            }
        }

        public EntryCellViewModel PetNameEntry { get; set; }
        public EntryCellViewModel ExactWeightEntry { get; set; }

        private bool _isOnboarding;
        private byte[] _RawPetImageData;
        private bool _IsUsingDataBoundPetImage;
        private string _birthdayValidationIcon;
        private bool _IsUsingUrlBoundPetImage;

        private bool _isEditMode;

        public bool IsEditMode
        {
            get => _isEditMode;
            set => SetProperty(ref _isEditMode, value);
        }

        public string BirthdayTitle
        {
            get => _birthdayTitle;
            set => SetProperty(ref _birthdayTitle, value);
        }

        public string BirthdayHint
        {
            get => _birthdayHint;
            set => SetProperty(ref _birthdayHint, value);
        }
        public bool ShowRxDetail
        {
            get => _showRxDetail;
            set
            {
                _showRxDetail = value;
                RaisePropertyChanged(() => ShowRxDetail);
            }
        }

        /// <summary>
        /// Writes through to Parameter.Pet.Gender, so Parameter.Pet must exist before any
        /// assignment. It also resets the label color, which clears any red left by ValidRx, and
        /// rebuilds both radio button accessibility texts.
        /// </summary>
        public Gender Gender
        {
            get => _gender;
            set
            {
                _gender = value;
                Parameter.Pet.Gender = value;
                GenderLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
                SetGenderRadioButtonAccessibility(value);
                RaisePropertyChanged(() => Gender);
            }
        }

        /// <summary>
        /// Each read rebuilds the accessibility texts as a side effect. Writes are ignored, so the
        /// selection changes only through UpdateGenderOption or the Gender property.
        /// </summary>
        public bool IsGenderMale
        {
            get
            {
                SetGenderRadioButtonAccessibility(Gender);
                return Gender == Gender.Male;
            }
            set
            {
            }
        }

        public bool IsGenderFemale
        {
            get
            {
                SetGenderRadioButtonAccessibility(Gender);
                return Gender == Gender.Female;
            }
            set
            {
            }
        }

        /// <summary>
        /// Acts only when the value changes. Turning it on while the pet has no allergies opens the
        /// allergy picker. Turning it off while allergies exist replaces them with an empty list
        /// and clears the display string. The same pattern applies to medications and medical
        /// conditions below.
        /// </summary>
        public bool HasAllergies
        {
            get => _hasAllergies;
            set
            {
                if (_hasAllergies != value)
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
        }

        /// <summary>
        /// Allergies are listed only on the prescription form, because ShowRxDetail follows
        /// Parameter.IsRx.
        /// </summary>
        public bool ShowAlergiesList => HasAllergies && ShowRxDetail;

        public bool HasMedications
        {
            get => _hasMedications;
            set
            {
                if (_hasMedications != value)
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
        }

        public bool ShowMedicationsList => HasMedications && ShowRxDetail;

        public bool HasMedicalConditions
        {
            get => _hasMedicalConditions;
            set
            {
                if (_hasMedicalConditions != value)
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
        }

        public bool ShowMedicalConditionsList => HasMedicalConditions && ShowRxDetail;

        /// <summary>
        /// The allergies joined with "; " for display. CreateAllergiesList reads this text back by
        /// splitting on ';' and trimming, so it also acts as the record of which checkboxes are
        /// checked.
        /// </summary>
        public string AllergiesString
        {
            get => _allergiesString;
            set
            {
                _allergiesString = value;
                RaisePropertyChanged(() => AllergiesString);
            }
        }

        public string MedicationsString
        {
            get => _medicationsString;
            set
            {
                _medicationsString = value;
                RaisePropertyChanged(() => MedicationsString);
            }
        }

        public string MedicalConditionsString
        {
            get => _medicalConditionsString;
            set
            {
                _medicalConditionsString = value;
                RaisePropertyChanged(() => MedicalConditionsString);
            }
        }

        /// <summary>
        /// The four label colors are charcoal on Android and dark gray on other platforms. ValidRx
        /// sets a label to red when its field is missing, and later selections set it back.
        /// </summary>
        public Color GenderLabelColor
        {
            get => _genderlabelColor;
            set
            {
                _genderlabelColor = value;
                RaisePropertyChanged(() => GenderLabelColor);
            }
        }

        public Color PetTypeLabelColor
        {
            get => _petTypeLabelColor;
            set
            {
                _petTypeLabelColor = value;
                RaisePropertyChanged(() => PetTypeLabelColor);
            }
        }

        public Color PetBreedLabelColor
        {
            get => _petBreedLabelColor;
            set
            {
                _petBreedLabelColor = value;
                RaisePropertyChanged(() => PetBreedLabelColor);
            }
        }

        public Color BirthdayLabelColor
        {
            get => _birthdayLabelColor;
            set
            {
                _birthdayLabelColor = value;
                RaisePropertyChanged(() => BirthdayLabelColor);
            }
        }

        /// <summary>
        /// Spoken text for the radio buttons. Only SetGenderRadioButtonAccessibility writes it.
        /// </summary>
        public string MaleRadioButtonAccessiblityText
        {
            get => _maleRadioButtonAccessiblityText;
            set => SetProperty(ref _maleRadioButtonAccessiblityText, value);
        }

        public string FemaleRadioButtonAccessiblityText
        {
            get => _femaleRadioButtonAccessiblityText;
            set => SetProperty(ref _femaleRadioButtonAccessiblityText, value);
        }

        private string _birthdayTitle;
        private string _birthdayHint;

        private bool _showRxDetail;

        private Gender _gender;
        private bool _hasAllergies;
        private bool _hasMedications;
        private bool _hasMedicalConditions;
        private string _allergiesString;
        private string _medicationsString;
        private string _medicalConditionsString;
        private Color _genderlabelColor;
        private Color _petTypeLabelColor;
        private Color _petBreedLabelColor;
        private Color _birthdayLabelColor;
        private string _maleRadioButtonAccessiblityText;
        private string _femaleRadioButtonAccessiblityText;
        /// <summary>
        /// Read once in the constructor, before the first color is assigned, because every label
        /// color choice depends on it.
        /// </summary>
        private readonly Platform _platform;

        #endregion

        #region ClassMethods

        /// <summary>
        /// The order matters here: the platform must be known before the colors are set, and
        /// SaveCommand must exist before the entry cells are given it. The subscriptions are made
        /// here, so results from pickers opened later reach this instance.
        /// </summary>
        public EditPetProfileXFViewModel(IAggregatedServices aggregatedServices)
            : base(aggregatedServices)
        {
            _platform = PlatformService.GetDeviceInfo().Platform;

            // The pet name is required: NotNullRule rejects null and empty text. The cell accepts
            // at most 50 characters.
            PetNameEntry = new EntryCellViewModel(strings.PET_NAME, NotNullRule, SaveCommand)
            {
                MaxLength = 50,
                ValidationFailureText = "Please enter valid Pet name"
            };


            // Numeric entry of up to 4 characters, checked by ExactWeightRule. SaveProfileAsync
            // copies its value onto the pet only when Parameter.HasExactWeight is set.
            ExactWeightEntry =
                new EntryCellViewModel("WEIGHT (LBS)", ExactWeightRule, SaveCommand)
                {
                    InputType = TextInputType.Numeric,
                    MaxLength = 4
                };


            SaveOrSkipCommand = SaveCommand;
            // Two selection message types are handled because both the plain list and the
            // Xamarin.Forms list can send results. Image and multi-select results come back
            // through the other two subscriptions.
            SubscribeForMessage<StaticDataSelectedMessage>(OnSelection);
            SubscribeForMessage<StaticDataXFSelectedMessage>(OnXFSelection);
            SubscribeForMessage<PetImageSelectedMessage>(OnRawImageDataSelection);
            SubscribeForMessage<MultiSelectOptionsChangedMessage>(OnOptionsSelected);

            BirthdayTitle = strings.Birthday_Adpoted_Day.ToUpper();
            BirthdayHint = strings.birthday_hint;
            // IsEditMode is still false at construction, so this always sets the add-pet title.
            // Init and RefreshViewModel set the real title later.
            ViewTitle = (IsEditMode
                ? strings.edit_pet_info
                : strings.add_pet).ToTitleCase();
            GenderLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            PetTypeLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            PetBreedLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            BirthdayLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            SetEditBoxAccessibility();
        }

        /// <summary>
        /// Called from the PetType setter, so the save command's CanExecute is checked again
        /// whenever the pet type changes.
        /// </summary>
        public override void CanSaveDataChanged()
        {
            SaveCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Receives the checkbox picker's result. The checked texts arrive as Ids, and any "other"
        /// text is upper-cased and appended. For example, Ids ["Beef","Chicken"] with other
        /// "pollen" give the list ["Beef","Chicken","POLLEN"] and the display text "Beef; Chicken;
        /// POLLEN".
        /// </summary>
        private void OnOptionsSelected(MultiSelectOptionsChangedMessage selectOptionsChangedMessage)
        {
            var listOfTexts = selectOptionsChangedMessage.Parameter.Ids;

            var otherChecked = selectOptionsChangedMessage.Parameter.OtherValue.ToUpper();

            if (!string.IsNullOrEmpty(otherChecked))
            {
                // This adds to the message's own Ids list. For allergies and medical conditions,
                // that same list instance is then stored on the pet.
                listOfTexts.Add(otherChecked);
            }

            switch (selectOptionsChangedMessage.Parameter.SelectionType)
            {
                case SelectionType.PetAllergies:
                    // The list is stored before the Has* flag is set. The flag setter therefore
                    // sees the new list and does not reopen the picker. An empty selection turns
                    // the flag off, and the setter finds nothing left to clear.
                    Parameter.Pet.Allergies = listOfTexts;
                    AllergiesString = ConcatList(listOfTexts.ToList());
                    _otherAllergies = otherChecked;
                    HasAllergies = listOfTexts.Any();
                    break;
                case SelectionType.PetMedicalCondtions:
                    Parameter.Pet.MedicalConditions = listOfTexts;
                    MedicalConditionsString = ConcatList(listOfTexts.ToList());
                    _otherMedicalConditions = otherChecked;
                    HasMedicalConditions = listOfTexts.Any();
                    break;
                case SelectionType.PetMedications:
                    // Medications get a copy of the list through ToList, while the other two cases
                    // store the list itself.
                    Parameter.Pet.Medications = listOfTexts.ToList();
                    MedicationsString = ConcatList(listOfTexts.ToList());
                    _otherMedications = otherChecked;
                    HasMedications = listOfTexts.Any();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds every bindable property from Parameter and Parameter.Pet. Init calls it, and so
        /// does OnRawImageDataSelection after a new image is chosen.
        /// </summary>
        protected override async Task RefreshViewModel()
        {
            await base.RefreshViewModel();

            // Image stuff
            RawPetImageData = Parameter.NewPetImageData;
            ImagePath = string.IsNullOrEmpty(Parameter.Pet?.ImageUrl)
                ? ImageStrings.img_no_image
                : Parameter.Pet.ImageUrl;
            // Once true, this stays true for the life of the view model. A later refresh without
            // image bytes does not switch the view back to the URL image.
            IsUsingDataBoundPetImage = IsUsingDataBoundPetImage || RawPetImageData != null;

            // translated titles
            ButtonTitle = IsOnboarding ? (strings.skip).ToTitleCase() : (strings.save).ToTitleCase();
            // During onboarding the button reads "Skip" and runs SkipCommand. Otherwise it reads
            // "Save" and runs SaveCommand.
            SaveOrSkipCommand = IsOnboarding ? SkipCommand : SaveCommand;

            // A pet counts as being edited only when it already has an id. A new pet gets its id
            // from PutPetAsync during save.
            IsEditMode = (!string.IsNullOrEmpty(Parameter.Pet?.Id));
            ShowDeleteButton = IsEditMode;

            PetNameEntry.Value = Parameter.Pet?.Name;

            BreedTypeWrapperVisible = PetTypeStaticData != null;

            // The prescription title comes first. Only for non-prescription forms does the
            // edit-versus-add choice apply.
            ViewTitle = (Parameter.IsRx
                    ? "pet information"
                    : IsEditMode
                        ? strings.edit_pet_info
                        : strings.add_pet)
                .ToTitleCase();

            // For a new non-prescription pet, BirthdayText is left as it was, so a date picked
            // before an image refresh survives.
            if ((IsEditMode || Parameter.IsRx) && Parameter.Pet != null)
            {
                BirthdayText = Parameter.Pet.Birthday.HasValue
                    ? Parameter.Pet.Birthday.Value.ToPetBirthdayString()
                    : string.Empty;
            }

            ShowRxDetail = Parameter.IsRx;
            // Going through the Gender setter also writes the value back to Parameter.Pet and
            // refreshes the label color and accessibility texts. A missing pet falls back to
            // Unknown.
            Gender = Parameter.Pet?.Gender ?? Gender.Unknown;
            ExactWeightEntry.Value = Parameter?.Pet?.WeightInLbs?.ToString();
            AllergiesString = CreateAllergiesString();
            MedicationsString = CreateMedicationsString();
            MedicalConditionsString = CreateMedicalConditionsString();
            // The flags are set after the display strings. A null list counts as empty through "==
            // true". Because each flag equals "list is non-empty", none of these assignments opens
            // a picker or clears a list.
            HasAllergies = Parameter.Pet.Allergies?.Any() == true;
            HasMedications = Parameter.Pet.Medications?.Any() == true;
            HasMedicalConditions = Parameter.Pet.MedicalConditions?.Any() == true;
        }

        /// <summary>
        /// Returns an empty string when there are no conditions. Otherwise it returns the ";
        /// "-joined text from ConcatList. CreateMedicationsString and CreateAllergiesString below
        /// work the same way.
        /// </summary>
        private string CreateMedicalConditionsString()
        {
            if (!Parameter.Pet.MedicalConditions.Any())
            {
                return string.Empty;
            }

            return ConcatList(Parameter.Pet.MedicalConditions);
        }

        /// <summary>
        /// Joins the items with "; " between them. For example, ["Beef","Chicken"] gives "Beef;
        /// Chicken". A null or empty list gives an empty string.
        /// </summary>
        private string ConcatList(IEnumerable<string> list)
        {
            if (list == null || !list.Any())
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();
            foreach (var item in list)
            {
                stringBuilder.Append(item);
                // The separator is skipped by comparing each item's value with the last item, not
                // its position, so any item equal to the last one gets no "; " after it.
                if (list.Last() != item)
                    stringBuilder.Append("; ");
            }
            return stringBuilder.ToString();
        }

        private string CreateMedicationsString()
        {
            if (!Parameter.Pet.Medications.Any())
            {
                return string.Empty;
            }

            return ConcatList(Parameter.Pet.Medications);
        }

        private string CreateAllergiesString()
        {
            if (!Parameter.Pet.Allergies.Any())
            {
                return string.Empty;
            }

            return ConcatList(Parameter.Pet.Allergies);
        }

        private void DoPresentAppReview()
        {
        }

        /// <summary>
        /// Runs the base update first, then refreshes the local pet type text, placeholder color,
        /// label colors and accessibility label. It also records the selection as
        /// LastSelectedPetTypeStaticData.
        /// </summary>
        protected override void UpdatePetSelection()
        {
            base.UpdatePetSelection();

            // With no type selected, PetType shows the localized placeholder text. That text is
            // not null, so it passes the null check in SaveProfileAsync.
            PetType = PetTypeStaticData?.Text ?? strings.select_pet_type;
            PetTypePlaceHolderColor = string.IsNullOrEmpty(PetTypeStaticData?.Text)
                ? Colors.SolvonixNewCharcoal
                : Colors.DarkGray;
            PetTypeLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            BirthdayLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;

            // Read aloud by screen readers, so it includes the current selection, for example
            // "Selected pet type: Dog".
            PetTypeAccessibilityLabel = "Select pet type drop down, Selected pet type: " + PetType + ", Double tap to activate";


            LastSelectedPetTypeStaticData = PetTypeStaticData;
            BreedTypeWrapperVisible = PetTypeStaticData != null;
        }

        /// <summary>
        /// Runs the base Init first. It then fills each empty list from its stored string form,
        /// sets the title and onboarding flag, and finally refreshes the view.
        /// </summary>
        protected override async Task Init(PetParameter parameter)
        {
            await base.Init(parameter);

            // Lists that already hold items are not overwritten by the stored string, so lists
            // edited in memory take priority.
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

            ViewTitle =
                (!string.IsNullOrEmpty(parameter.Pet.Id)
                    ? strings.edit_pet_info
                    : strings.add_pet)
                .ToTitleCase();

            // This must be set before RefreshViewModel, which uses IsOnboarding to choose the
            // button title and the command behind it.
            IsOnboarding = parameter.IsOnBoarding;

            await RefreshViewModel();

        }

        /// <summary>
        /// When the main view model should be shown, navigates there with the CompleteCare or
        /// Account tab. Otherwise it switches the presentation to the profile tab.
        /// </summary>
        private Task DoSkip()
        {
            return Parameter.ShouldShowMainViewModel
                ? NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Parameter.IsCompleteCare ? Tab.CompleteCare : Tab.Account))
                : NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel)));
        }

        /// <summary>
        /// Starts a timing event, captures the weight, validates the form, copies the form fields
        /// onto Parameter.Pet, then saves through the API. Prescription and non-prescription forms
        /// follow separate paths from there.
        /// </summary>
        private async Task SaveProfileAsync()
        {
            var eventTitle = GetTimingEventTitle();

            EventTimingService.StartTimingEvent(eventTitle);

            // For example, the text "12" stores 12. Text such as "abc", or a negative number,
            // fails this check and leaves the pet's weight unchanged.
            if (Parameter.HasExactWeight &&
              int.TryParse(ExactWeightEntry.Value, out var exactWeight) &&
                exactWeight >= 0)
            {
                Parameter.Pet.WeightInLbs = exactWeight;
            }

            // On the prescription form, ValidRx runs first. It colors the missing fields red and
            // shows the alert itself before this method returns.
            if (Parameter.IsRx && !await ValidRx()) return;

            // Every form passes through this check. It compares PetType with the literal "Select
            // Animal" and rejects an unknown gender, an empty breed or an empty birthday before
            // any API call is made.
            if (!ViewModelExtensions.HasValidEntries(this, new List<EntryCellViewModel> { ExactWeightEntry })
                || PetType == "Select Animal"
                || PetType == null
                || string.IsNullOrEmpty(BreedText)
                || (Gender == Gender.Unknown)
                || (string.IsNullOrEmpty(BirthdayText)))
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            // Parses the displayed birthday text. If parsing fails, the pet keeps the Birthday
            // that PickDate stored.
            if (DateTime.TryParse(BirthdayText, out var resultDate))
            {
                Parameter.Pet.Birthday = resultDate;

            }

            Parameter.Pet.Name = PetNameEntry.Value;
            // The vet name and phone are always reset to empty values on save.
            Parameter.Pet.VetName = "";
            Parameter.Pet.VetPhone = new PhoneNumber()
            {
                Number = ""
            };

            Parameter.Pet.Gender = Gender;
            Parameter.Pet.PetRawImage = RawPetImageData;
            // Only dogs keep a secondary breed. For every other type it is set to "0", the same
            // value OnSelection writes when the pet type changes.
            if (!IsDog)
            {
                Parameter.Pet.SecondaryBreedId = "0";
            }

            // A prescription form whose user is logged out makes no API call. It closes and
            // publishes an Edited message for the in-memory pet.
            if (Parameter.IsRx)
            {
                if (AccountService.IsUserLoggedIn)
                {
                    // Passes SaveProfileAsync itself as the second argument to GetFromApi, the
                    // same pattern RemoveAsync uses with itself.
                    await GetFromApi(async () =>
                    {
                        // The rx path copies the id returned by PutPetAsync onto Parameter.Pet,
                        // as the plain path does.
                        var pet = await AccountService.PutPetAsync(Parameter.Pet, Parameter.CameFromParameter);
                        if (pet != null)
                        {
                            Parameter.Pet.Id = pet.Id;
                        }
                        if (Parameter.Pet != null)
                        {
                            if (RawPetImageData != null)
                            {
                                var petImage =
                                    await AccountService.PutPetImageAsync(Parameter.Pet.Id, RawPetImageData);
                                if (petImage != null && !string.IsNullOrEmpty(petImage.Image))
                                {
                                    Parameter.Pet.ImageUrl = petImage.Image;
                                }
                            }

                            // Considered only for newly added pets, and only while the review
                            // prompt has not yet been shown.
                            if (!IsEditMode && !Settings.HasPresentedAppReview)
                            {
                                var petCount = (await AccountService.GetPetsAsync())?.Count ?? 0;
                                // Present only after second pet added.
                                PresentAppReviewDialog(() => petCount == 2);
                            }
                            var user = await AccountService.GetUserAccountAsync();

                            var message = new PetUpdatedMessage(this, Parameter.Pet, IsEditMode ? UpdateType.Edited : UpdateType.Added);

                            // There are three exits. Each publishes the pet update, then either
                            // opens the main view, switches to the profile tab during onboarding,
                            // or closes after also asking the pet list and profile to refresh.
                            if (Parameter.ShouldShowMainViewModel)
                            {
                                Messenger.Publish(message);
                                await NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Parameter.IsCompleteCare ? Tab.CompleteCare : Tab.Account));
                            }
                            else if (IsOnboarding)
                            {
                                Messenger.Publish(message);
                                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel)));
                            }
                            else
                            {
                                Messenger.Publish(message);
                                Messenger.Publish(new MyPetListNeedsRefresh(this, NullParam.New));
                                await CloseAndPublish(new PetProfileNeedsRefresh(this, Parameter.Pet));
                            }
                            EventTimingService.StopTimingEvent(eventTitle);
                        }
                    }, SaveProfileAsync);
                }
                else
                {
                    await CloseAndPublish(new PetUpdatedMessage(this, Parameter.Pet, UpdateType.Edited));
                }
            }
            else
            {
                // On non-prescription forms the image is uploaded, and the view closed, only when
                // PutPetAsync returns a pet, because the upload needs that pet's id.
                await GetFromApi(async () =>
                {
                    var pet = await AccountService.PutPetAsync(Parameter.Pet, Parameter.CameFromParameter);

                    if (pet != null)
                    {
                        Parameter.Pet.Id = pet.Id;

                        if (RawPetImageData != null)
                        {
                            var petImage =
                                await AccountService.PutPetImageAsync(Parameter.Pet.Id, RawPetImageData);
                            if (petImage != null && !string.IsNullOrEmpty(petImage.Image))
                            {
                                Parameter.Pet.ImageUrl = petImage.Image;
                            }
                        }
                        var user = await AccountService.GetUserAccountAsync();

                        // IsEditMode was set before saving, so a newly created pet is reported as
                        // Added even though it now has an id.
                        await CloseAndPublish(new PetUpdatedMessage(this, Parameter.Pet, IsEditMode ? UpdateType.Edited : UpdateType.Added));
                    }

                    EventTimingService.StopTimingEvent(eventTitle);
                }, SaveProfileAsync);
            }


        }

        /// <summary>
        /// Picks one of four timing event titles from whether the pet has an id and whether image
        /// bytes are pending. It is called before saving, so a new pet always gets a "Create"
        /// title.
        /// </summary>
        private string GetTimingEventTitle()
        {
            if (!string.IsNullOrEmpty(Parameter.Pet.Id))
            {
                return RawPetImageData == null
                    ? "Edit Pet Without Image API Call"
                    : "Edit Pet With Image API Calls";
            }

            return RawPetImageData == null
                ? "Create Pet Without Image API Call"
                : "Create Pet With Image API Calls";
        }

        /// <summary>
        /// Sets each label's color before checking anything, so every missing field turns red in
        /// one pass. For example, an unknown gender turns the gender label red, shows the alert and
        /// returns false.
        /// </summary>
        private async Task<bool> ValidRx()
        {
            GenderLabelColor = (Gender == Gender.Unknown) ? Colors.Red : _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;

            // On this path a pet type id of "-1" counts as no type selected.
            PetTypeLabelColor = Parameter.Pet?.TypeId == "-1" ? Colors.Red : _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;

            // The breed counts as missing while BreedText still equals the title-cased "select
            // breed" placeholder.
            PetBreedLabelColor = BreedText == strings.select_breed.ToTitleCase() ? Colors.Red : _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            BirthdayLabelColor = string.IsNullOrEmpty(BirthdayText) ? Colors.Red : _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
            BirthdayValidationIcon = string.IsNullOrEmpty(BirthdayText) ? ImageStrings.ic_error : string.Empty;



            // Checks the view model's entries with a null extra list, then requires a pet type,
            // breed, gender and birthday.
            if (!ViewModelExtensions.HasValidEntries(this, null)
                || string.IsNullOrEmpty(PetType)
                || string.IsNullOrEmpty(BreedText)
                || (Gender == Gender.Unknown)
                || string.IsNullOrEmpty(BirthdayText))
            {
                await ShowInvalidEntriesAlert();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks for confirmation first, and does nothing if the user declines. After deleting, it
        /// asks the pet list to refresh and pops back to the CompleteCare view or the profile view.
        /// </summary>
        private async Task RemoveAsync()
        {
            var result =
                await UserDialogs.ConfirmAsync(
                    $"Are you sure you want to delete {Parameter.Pet.Name}'s profile from your account?  This cannot be undone.");

            if (result)
            {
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
        }

        private async Task PickDate()
        {
            // Opens on today's date when the pet has no birthday, and the maximum date stops
            // future dates from being picked.
            var selectedDate = Parameter.Pet.Birthday == null ? DateTime.Today : Parameter.Pet.Birthday;
            var prompt = new DatePromptConfig
            {
                SelectedDate = selectedDate,
                MaximumDate = DateTime.Now,
                Title = "Birthday",
            };

            var result = await UserDialogs.DatePromptAsync(prompt);

            if (!result.Ok)
            {
                return;
            }
            // Cancelling the dialog changes nothing. A confirmed date is stored on the pet in UTC,
            // while the displayed text is built from the local date.
            Parameter.Pet.Birthday = result.SelectedDate.ToUniversalTime();
            BirthdayText = result.SelectedDate.ToPetBirthdayString();
            BirthdayValidationIcon = string.IsNullOrEmpty(BirthdayText) ? ImageStrings.ic_error : string.Empty;
        }

        /// <summary>
        /// Opens the pet type list with only types flagged InRdm. The current type, matched by text
        /// ignoring case, is preselected. The result comes back as a selection message.
        /// </summary>
        private Task DoPickPetType()
        {
            var defaultValue = SolvonixStaticDataService.StaticData.ListOfPetTypes.FirstOrDefault(s =>
                s.Text.Equals(PetType, StringComparison.CurrentCultureIgnoreCase));

            return NavigationService.Navigate<StaticDataSelectionListViewModel.StaticDataSelectionModel>(typeof(StaticDataSelectionListViewModel),
                    new StaticDataSelectionListViewModel.StaticDataSelectionModel(
                        StaticDataSelectionListViewModel.StaticDataSelectionType.PetType,
                        SolvonixStaticDataService.StaticData.ListOfPetTypes.Where(t => t.InRdm),
                        defaultValue, false));
        }

        /// <summary>
        /// Builds the list of breeds to offer, then opens the selection list for either the primary
        /// or the secondary breed.
        /// </summary>
        private Task DoPickBreed(bool primaryBreed)
        {
            List<StaticDataObject> listOfBreeds;

            // With a pet type chosen, only that type's related breeds are offered. Otherwise every
            // breed flagged InRdm is offered.
            if (PetType != null)
            {
                var currentPetType = SolvonixStaticDataService.StaticData.ListOfPetTypes.FirstOrDefault(s =>
                    s.Text.Equals(PetType, StringComparison.CurrentCultureIgnoreCase));

                listOfBreeds = currentPetType.RelatedObjects.Where(b => b.InRdm).ToList();
            }
            else
            {
                listOfBreeds = SolvonixStaticDataService.StaticData.ListOfBreeds.Where(b => b.InRdm).ToList();
            }

            // Preselects the breed whose text matches the current primary or secondary breed text,
            // ignoring case.
            var defaultValue = listOfBreeds.FirstOrDefault(s =>
                s.Text.Equals(primaryBreed ? BreedText : SecondaryBreedText, StringComparison.CurrentCultureIgnoreCase));

            var listType = primaryBreed ? StaticDataSelectionListViewModel.StaticDataSelectionType.PetBreed : StaticDataSelectionListViewModel.StaticDataSelectionType.PetSecondaryBreed;

            return NavigationService.Navigate<StaticDataSelectionListViewModel.StaticDataSelectionModel>(typeof(StaticDataSelectionListViewModel),
                    new StaticDataSelectionListViewModel.StaticDataSelectionModel(listType, listOfBreeds, defaultValue, false)
                    );
        }

        private Task DoPickWeight()
        {
            // Preselects the weight option whose id equals the pet's weight as text. For example,
            // a weight of 20 matches the option with id "20".
            var defaultValue = WeightOptions.FirstOrDefault(w => w.Id == Parameter.Pet.WeightInLbs.ToString());

            return NavigationService.Navigate<StaticDataSelectionListViewModel.StaticDataSelectionModel>(typeof(StaticDataSelectionListViewModel),
               new StaticDataSelectionListViewModel.StaticDataSelectionModel(StaticDataSelectionListViewModel.StaticDataSelectionType.PetWeight,
                   WeightOptions, defaultValue, false));
        }

        /// <summary>
        /// Used for the pet name: the text must be non-null and non-empty.
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                .NotNull()
                .NotEmpty();
        }

        /// <summary>
        /// Used for the exact weight: besides being non-empty, the value must pass
        /// IsNonNegativeNonZeroInteger.
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> ExactWeightRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                .NotNull()
                .NotEmpty()
                .IsNonNegativeNonZeroInteger();
        }

        private IRuleBuilder<EntryCellViewModel, string> PhoneNumberRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                .NotNull()
                .NotEmpty()
                .IsPhoneNumber();
        }

        /// <summary>
        /// Handles results from the plain selection list and writes each one onto Parameter.Pet,
        /// then calls the matching Update* method to refresh the displayed values.
        /// </summary>
        private void OnSelection(StaticDataSelectedMessage obj)
        {
            ViewTitle = (IsEditMode
                ? strings.edit_pet_info
                : strings.add_pet).ToTitleCase();
            switch (obj.Type)
            {
                case StaticDataSelectionListViewModel.StaticDataSelectionType.PetType:
                    // Changing the pet type resets both breeds to "0", because breeds belong to a
                    // pet type. Picking the same type again keeps them.
                    if (Parameter.Pet.TypeId != obj.Parameter.Id)
                    {
                        Parameter.Pet.BreedId = "0";
                        Parameter.Pet.SecondaryBreedId = "0";
                        UpdateBreedSelection();
                    }

                    Parameter.Pet.TypeId = obj.Parameter.Id;
                    UpdatePetSelection();
                    // When the new type shows neither weight control, the stored weight is cleared
                    // so a weight that no longer applies is not saved.
                    if (!WeightSelectorVisible && !WeightTextInputVisible)
                    {
                        Parameter.Pet.WeightInLbs = null;
                    }

                    break;
                case StaticDataSelectionListViewModel.StaticDataSelectionType.PetWeight:
                    {
                        // Weight option ids are parsed as integers here.
                        Parameter.Pet.WeightInLbs = int.Parse(obj.Parameter.Id);
                        UpdateWeightSelection();
                        break;
                    }

                case StaticDataSelectionListViewModel.StaticDataSelectionType.PetBreed:
                    Parameter.Pet.BreedId = obj.Parameter.Id;
                    // Resets the breed label color, clearing any red left by ValidRx.
                    PetBreedLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
                    UpdateBreedSelection();
                    break;
                case StaticDataSelectionListViewModel.StaticDataSelectionType.PetSecondaryBreed:
                    Parameter.Pet.SecondaryBreedId = obj.Parameter.Id;
                    UpdateBreedSelection();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Does the same as OnSelection for the message sent by the Xamarin.Forms selection list,
        /// which uses that class's own selection type enum.
        /// </summary>
        private void OnXFSelection(StaticDataSelectionListViewXFViewModel.StaticDataXFSelectedMessage obj)
        {
            ViewTitle = (IsEditMode
                ? strings.edit_pet_info
                : strings.add_pet).ToTitleCase();
            switch (obj.Type)
            {
                case StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetType:
                    if (Parameter.Pet.TypeId != obj.Parameter.Id)
                    {
                        Parameter.Pet.BreedId = "0";
                        Parameter.Pet.SecondaryBreedId = "0";
                        UpdateBreedSelection();
                    }

                    Parameter.Pet.TypeId = obj.Parameter.Id;
                    UpdatePetSelection();
                    if (!WeightSelectorVisible && !WeightTextInputVisible)
                    {
                        Parameter.Pet.WeightInLbs = null;
                    }

                    break;
                case StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetWeight:
                    {
                        Parameter.Pet.WeightInLbs = int.Parse(obj.Parameter.Id);
                        UpdateWeightSelection();
                        break;
                    }

                case StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetBreed:
                    Parameter.Pet.BreedId = obj.Parameter.Id;
                    PetBreedLabelColor = _platform == Platform.Android ? Colors.SolvonixNewCharcoal : Colors.DarkGray;
                    UpdateBreedSelection();
                    break;
                case StaticDataSelectionListViewXFViewModel.StaticDataSelectionType.PetSecondaryBreed:
                    Parameter.Pet.SecondaryBreedId = obj.Parameter.Id;
                    UpdateBreedSelection();
                    break;
                default:
                    break;
            }
        }

        private IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg
                .NotNull()
                .NotEmpty();
        }

        /// <summary>
        /// Opens the image step with the same Pet object and this form's CompleteCare flags. The
        /// chosen bytes come back as a PetImageSelectedMessage.
        /// </summary>
        private Task AddPetImage()
        {
            return NavigationService.Navigate<IntroStep4ViewModel, PetParameter>(new PetParameter
            {
                Pet = this.Parameter.Pet,
                IsPetProfileImage = true,
                IsCompleteCarePawPlusButton = this.Parameter.IsCompleteCarePawPlusButton,
                IsCompleteCareGuestAddPetButton = this.Parameter.IsCompleteCareGuestAddPetButton,
                IsCompleteCareCarouselAddPetButton = this.Parameter.IsCompleteCareCarouselAddPetButton
            });
        }


        private async void OnRawImageDataSelection(PetImageSelectedMessage msg)
        {

            Parameter.NewPetImageData = msg.RawImageData;
            // Copies the typed name and weight onto the pet before refreshing. RefreshViewModel
            // rewrites both entry values from Parameter.Pet, so text typed but not yet saved would
            // otherwise be lost.
            Parameter.Pet.Name = PetNameEntry.Value;

            if (Parameter.HasExactWeight &&
               int.TryParse(ExactWeightEntry.Value, out var exactWeight) &&
                exactWeight >= 0)
            {
                Parameter.Pet.WeightInLbs = exactWeight;
            }

            // The refresh reads Parameter.NewPetImageData, which turns on the data-bound image.
            await RefreshViewModel();
        }

        /// <summary>
        /// Opens the modal checkbox picker with an "other" option. The result comes back through
        /// OnOptionsSelected. AddMedications and AddAllergies below work the same way.
        /// </summary>
        private Task AddMedicalCondtions()
        {
            // CheckBoxes is assigned before OtherValue, and building the list recomputes
            // _otherMedicalConditions, so the picker receives the freshly computed "other" text.
            return NavigationService.Navigate<CheckBoxParameter>(typeof(MultiSelectCheckBoxListViewModel), new CheckBoxParameter
            {
                CheckBoxes = CreateMedicalConditionsList(),
                SelectionType = SelectionType.PetMedicalCondtions,
                IsModal = true,
                HasOtherOption = true,
                OtherValue = _otherMedicalConditions,
                Title = "medical conditions"
            });
        }

        private Task AddMedications()
        {
            return NavigationService.Navigate<CheckBoxParameter>(typeof(MultiSelectCheckBoxListViewModel), new CheckBoxParameter
            {
                CheckBoxes = CreateMedicationsList(),
                SelectionType = SelectionType.PetMedications,
                IsModal = true,
                HasOtherOption = true,
                OtherValue = _otherMedications,
                Title = "medications"
            });
        }

        private Task AddAllergies()
        {
            return NavigationService.Navigate<CheckBoxParameter>(typeof(MultiSelectCheckBoxListViewModel), new CheckBoxParameter
            {
                CheckBoxes = CreateAllergiesList(),
                SelectionType = SelectionType.PetAllergies,
                IsModal = true,
                HasOtherOption = true,
                OtherValue = _otherAllergies,
                Title = "allergies"
            });
        }

        /// <summary>
        /// Builds one checkbox per allergy option from the product template, and checks the ones
        /// named in AllergiesString. For example, "Beef; POLLEN" with options Beef and Chicken
        /// checks Beef, leaves Chicken unchecked and sets the other text to "POLLEN".
        /// </summary>
        private List<CheckBoxModel> CreateAllergiesList()
        {
            var checkboxes = new List<CheckBoxModel>();

            IEnumerable<string> selectedFields = null;
            if (!string.IsNullOrEmpty(AllergiesString))
            {
                // Splits on ';' and trims, reversing the "; " joining done by ConcatList.
                selectedFields = AllergiesString.Split(';').Select(x => x.Trim());
            }

            // TemplateFields may be null here, which gives no options and an empty checkbox list.
            var allergies =
                Parameter.Product.TemplateFields?.Where(x => x.FieldId == "rxMedicinePetAllergic")
                    .SelectMany(x => x.FieldOptions);

            if (allergies != null)
            {
                foreach (var allergy in allergies)
                {
                    var isChecked = false;
                    if (selectedFields != null && selectedFields.Any())
                    {
                        // Matching is exact and case-sensitive, so an upper-cased "other" entry
                        // only matches an option with the same spelling.
                        isChecked = selectedFields.Any(x => x == allergy.Name);
                    }
                    var checkbox = new CheckBoxModel(allergy.Id, allergy.Name, isChecked);
                    checkboxes.Add(checkbox);
                }
            }

            // Any selected text that is not an option name becomes the "other" text.
            _otherAllergies = GetOtherRx(selectedFields, allergies);

            return checkboxes;
        }

        /// <summary>
        /// Builds the medical condition checkboxes the same way as CreateAllergiesList, using the
        /// template field with the id "rxMedicinePetMedicalConditions".
        /// </summary>
        private List<CheckBoxModel> CreateMedicalConditionsList()
        {
            var checkboxes = new List<CheckBoxModel>();

            IEnumerable<string> selectedFields = null;
            if (!string.IsNullOrEmpty(MedicalConditionsString))
            {
                selectedFields = MedicalConditionsString.Split(';').Select(x => x.Trim());
            }

            const string id = "rxMedicinePetMedicalConditions";

            var medicalConditions = Parameter.Product.TemplateFields.Where(x => x.FieldId == id)
                .SelectMany(x => x.FieldOptions);

            foreach (var medicalCondition in medicalConditions)
            {
                var isChecked = false;
                if (selectedFields != null && selectedFields.Any())
                {
                    isChecked = selectedFields.Any(x => x == medicalCondition.Name);
                }
                var checkbox = new CheckBoxModel(medicalCondition.Id, medicalCondition.Name, isChecked);
                checkboxes.Add(checkbox);
            }

            _otherMedicalConditions = GetOtherRx(selectedFields, medicalConditions);

            return checkboxes;
        }

        /// <summary>
        /// Returns the selected texts that match no option name, joined with "; ". It returns an
        /// empty string when either input is null or empty, or when nothing is left over.
        /// </summary>
        private string GetOtherRx(IEnumerable<string> selectedFields, IEnumerable<FieldOption> allFields)
        {
            if (selectedFields == null || !selectedFields.Any() || allFields == null || !allFields.Any())
            {
                return string.Empty;
            }

            var alldFieldsSelectedText = allFields.Select(x => x.Name);
            // Except is a set difference, so repeated leftover texts appear only once. For
            // example, selected ["Beef","POLLEN"] against option names ["Beef","Chicken"] leaves
            // ["POLLEN"].
            var otherFields = selectedFields.Except(alldFieldsSelectedText);
            if (otherFields != null && otherFields.Any())
            {
                // A single leftover text is returned unchanged. Two or more are joined, for
                // example "POLLEN; DUST".
                if (otherFields.Count() > 1)
                {
                    var stringBuilder = new StringBuilder();
                    foreach (var rx in otherFields)
                    {
                        stringBuilder.Append(rx);
                        if (rx != otherFields.Last())
                            stringBuilder.Append("; ");
                    }

                    return stringBuilder.ToString();
                }
                else
                {
                    return otherFields.FirstOrDefault();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the medication checkboxes the same way as CreateAllergiesList, using the template
        /// field with the id "rxMedicinePetMedications".
        /// </summary>
        private List<CheckBoxModel> CreateMedicationsList()
        {
            var checkboxes = new List<CheckBoxModel>();

            IEnumerable<string> selectedFields = null;
            if (!string.IsNullOrEmpty(MedicationsString))
            {
                selectedFields = MedicationsString.Split(';').Select(x => x.Trim());
            }

            var medications =
                Parameter.Product.TemplateFields.Where(x => x.FieldId == "rxMedicinePetMedications")
                    .SelectMany(x => x.FieldOptions);


            foreach (var medication in medications)
            {
                var isChecked = false;
                if (selectedFields != null && selectedFields.Any())
                {
                    isChecked = selectedFields.Any(x => x == medication.Name);
                }
                var checkbox = new CheckBoxModel(medication.Id, medication.Name, isChecked);
                checkboxes.Add(checkbox);
            }

            _otherMedications = GetOtherRx(selectedFields, medications);

            return checkboxes;
        }

        /// <summary>
        /// Sets each flag to whether its list has items. Since the flag then matches its list, the
        /// setters neither open a picker nor clear a list.
        /// </summary>
        public void CheckRx()
        {
            HasAllergies = Parameter.Pet.Allergies.Any();
            HasMedications = Parameter.Pet.Medications.Any();
            HasMedicalConditions = Parameter.Pet.MedicalConditions.Any();
        }

        /// <summary>
        /// Sets the gender from the option text, ignoring case, and announces "Checked" to screen
        /// readers in every branch, including the Unknown fallback.
        /// </summary>
        public void UpdateGender(string GenderOption)
        {
            switch (GenderOption.ToUpper())
            {
                case "MALE":
                    Gender = Gender.Male;
                    SpeakOutActions("Checked");
                    break;
                case "FEMALE":
                    Gender = Gender.Female;
                    SpeakOutActions("Checked");
                    break;
                default:
                    Gender = Gender.Unknown;
                    SpeakOutActions("Checked");
                    break;
            }
        }

        private void SetEditBoxAccessibility()
        {
            PetNameEntry.IsFromXFView = true;
            ExactWeightEntry.IsFromXFView = true;
        }

        /// <summary>
        /// Resets both texts to unchecked, then marks only the selected gender. Unknown leaves both
        /// unchecked.
        /// </summary>
        private void SetGenderRadioButtonAccessibility(Gender gender)
        {
            MaleRadioButtonAccessiblityText = "Unchecked,Male ,Radio button, Double tap to toggle";
            FemaleRadioButtonAccessiblityText = "Unchecked, Female ,Radio button, Double tap to toggle";
            if (gender == Gender.Male)
            {
                MaleRadioButtonAccessiblityText = "Checked,Male ,Radio button, Double tap to toggle";
            }
            else if (gender == Gender.Female)
            {
                FemaleRadioButtonAccessiblityText = "Checked, Female ,Radio button, Double tap to toggle";
            }
        }

        /// <summary>
        /// Waits requiredTimeout milliseconds, 0 by default, before sending the text to the
        /// platform's accessibility announcement.
        /// </summary>
        private async void SpeakOutActions(string text = "", int requiredTimeout = 0)
        {
                await Task.Delay(requiredTimeout);
                PlatformService.AccessibilityAnnouncement(text);
        }
        #endregion
    }
}
