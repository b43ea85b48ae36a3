/*
 * Shows a stored pet profile. RefreshViewModel copies fields from Parameter.Pet into bindable
 * properties, then builds screen-reader strings from those values and from the breed, birthday and
 * weight text. A PetProfileNeedsRefresh message replaces the pet and reruns that refresh, so the
 * screen follows edits made elsewhere. EditPetCommand opens the edit screen with the current pet
 * and flags. BackCommand closes this view model and logs any failure instead of throwing.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using MvvmCross;
using MvvmCross.Commands;
using Localization = Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class PetDetailViewModel : BasePetProfileViewModel
    {
        private double _profileCompleteness;
        private string _profileCompletenessText;
        private string _vetName;
        private string _vetPhone;
        private string _petName;
        IMvxCommand _editPetCommand;

        string _petNameAccessibilityText;
        string _breedLabelAccessibilityText;
        string _secondaryBreedLabelAccessibilityText;
        string _dateLabelAccessibilityText;
        string _progressBarCompletenessAccessibilityText;
        string _weightLabelAccessibilityText;

        public double ProfileCompleteness
        {
            get => _profileCompleteness;
            set => SetProperty(ref _profileCompleteness, value);
        }

        public string ProfileCompletenessText
        {
            get => _profileCompletenessText;
            set => SetProperty(ref _profileCompletenessText, value);
        }

        public string VetName
        {
            get => _vetName;
            set => SetProperty(ref _vetName, value);
        }

        public string VetPhone
        {
            get => _vetPhone;
            set => SetProperty(ref _vetPhone, value);
        }

        public string PetName
        {
            get => _petName;
            set => SetProperty(ref _petName, value);
        }
        
        public IMvxCommand EditPetCommand => _editPetCommand ?? (_editPetCommand = new MvxAsyncCommand(DoEditPet));

        public string PetNameAccessibilityText
        {
            get => _petNameAccessibilityText;
            set => SetProperty(ref _petNameAccessibilityText , value);
        }

        public string BreedLabelAccessibilityText
        {
            get => _breedLabelAccessibilityText;
            set => SetProperty(ref _breedLabelAccessibilityText, value);
        }

        public string SecondaryBreedLabelAccessibilityText 
        {
            get => _secondaryBreedLabelAccessibilityText;
            set => SetProperty(ref _secondaryBreedLabelAccessibilityText, value);
        }
        public string DateLabelAccessibilityText 
        {
            get => _dateLabelAccessibilityText;
            set => SetProperty(ref _dateLabelAccessibilityText, value);
        }

        public string ProgressBarCompletenessAccessibilityText
        {
            get => _progressBarCompletenessAccessibilityText;
            set => SetProperty(ref _progressBarCompletenessAccessibilityText, value);
        }

        public string WeightLabelAccessibilityText
        {
            get => _weightLabelAccessibilityText;
            set => SetProperty(ref _weightLabelAccessibilityText, value);
        }
   

        public IMvxCommand _backCommand;
        public IMvxCommand BackCommand => _backCommand ?? (_backCommand = new MvxAsyncCommand(DoNavigateBack));
        private async Task DoNavigateBack()
        {
            // A failure while closing is logged and swallowed, so the command never rethrows.
            try
            {
                await NavigationService.Close(this);
            }
            catch (System.Exception ex)
            {
                // If the IoC container is unavailable or no ILogger is registered, the exception
                // is dropped with no record: Logger stays null and the null-conditional call does
                // nothing.
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger Logger);
                    var properties = new System.Collections.Generic.Dictionary<string, string>()
                            {
                                {"file_name", "PetDetailViewModel"},
                                {"method_name", "DoNavigateBack"},
                                { "ExceptionMessage", ex.StackTrace}
                            };
                    Logger?.Error(ex, properties);
                }
            }
        }

        public PetDetailViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = Localization.strings.pet_profile.ToTitleCase();

            // The subscription is made at construction, so profile updates published while this
            // view model exists trigger OnPetProfileUpdated.
            SubscribeForMessage<PetProfileNeedsRefresh>(OnPetProfileUpdated, false);
        }

        protected override async Task RefreshViewModel()
        {
            // The base refresh runs first because UpdateAccessibilityText reads BreedText,
            // SecondaryBreedText and WeightLevelText, and this method does not set them.
            await base.RefreshViewModel();

            // A missing birthday gives an empty string. Otherwise the date is written as the full
            // month name, a comma and the four-digit year, using the current culture's month
            // names.
            BirthdayText = Parameter.Pet.Birthday != null ? "Birthdate: " + Parameter.Pet.Birthday.Value.ToString("MMMMM, yyyy") : string.Empty;
            VetName = Parameter.Pet.VetName;
            // VetPhone may be null, in which case no number is shown.
            VetPhone = Parameter.Pet.VetPhone?.Number;

            PetName = Parameter.Pet.Name;
            
            // Completeness is treated as a 0–100 percentage. The text shows it as a whole number
            // with a percent sign, for example 87 gives "87%", and the value divided by 100 goes
            // to ProfileCompleteness.
            var completeness = Parameter.Pet.Status.Completeness;
            ProfileCompleteness = completeness / 100;
            ProfileCompletenessText = completeness.ToString("F0") + "%";

            ImagePath = Parameter.Pet.ImageUrl;

            // A secondary breed counts as present only when its id is non-empty and not "0", so an
            // id of "0" is treated the same as no id.
            SecondaryBreedTypeVisible = !string.IsNullOrEmpty(Parameter.Pet.SecondaryBreedId) && Parameter.Pet.SecondaryBreedId != "0";
            WeightTextInputVisible = false;
            // Must run last, after every source string above has been set.
            UpdateAccessibilityText();
        }

        /// <summary>
        /// Each label gets a spoken prefix plus its visible text, or an empty string when that text
        /// is null or empty. Weight ranges written with hyphens are read as words: WeightLevelText
        /// "10-20" becomes "Pet weight ,10 to 20".
        /// </summary>
        private void UpdateAccessibilityText()
        {
            PetNameAccessibilityText = !string.IsNullOrEmpty(PetName) ? "Pet Name, " + PetName : "";
            BreedLabelAccessibilityText = !string.IsNullOrEmpty(BreedText) ? "Pet Breed, " + BreedText : "";
            SecondaryBreedLabelAccessibilityText = !string.IsNullOrEmpty(SecondaryBreedText) ? "Second Breed," + SecondaryBreedText : "";
            DateLabelAccessibilityText = !string.IsNullOrEmpty(BirthdayText) ? "Pet ," + BirthdayText : "";
            ProgressBarCompletenessAccessibilityText = !string.IsNullOrEmpty(ProfileCompletenessText) ? $"Profile completeness, {ProfileCompletenessText} complete": "";
            var weightText = !string.IsNullOrEmpty(WeightLevelText) ? "Pet weight ," + (WeightLevelText.Contains('-') ? WeightLevelText.Replace("-", " to ") : WeightLevelText) : "";
            WeightLabelAccessibilityText = weightText;
        }

        /// <summary>
        /// Runs as async void from the messenger, so the caller does not wait for the refresh. A
        /// null message keeps the current pet but still refreshes the display.
        /// </summary>
        private async void OnPetProfileUpdated(PetProfileNeedsRefresh msg)
        {
            if (msg != null)
                Parameter.Pet = msg.PetProfile;

            await RefreshViewModel();
        }

        private Task DoEditPet()
        {
            // Builds a new parameter for the edit screen with IsOnBoarding forced to false. The
            // current pet and all four complete-care flags are carried over from this screen's
            // parameter.
            return NavigationService.Navigate<EditPetProfileViewModel,PetParameter>(new PetParameter 
            { 
                Pet = Parameter.Pet, 
                IsOnBoarding = false, 
                IsCompleteCare = Parameter.IsCompleteCare,
                IsCompleteCarePawPlusButton = Parameter.IsCompleteCarePawPlusButton,
                IsCompleteCareGuestAddPetButton = Parameter.IsCompleteCareGuestAddPetButton,
                IsCompleteCareCarouselAddPetButton = Parameter.IsCompleteCareCarouselAddPetButton
            });
        }
    }
}
