/*
 * Abstract view model behind a pet profile form that turns the pet in `Parameter.Pet` and the
 * shared static lists into display text, placeholder colors, visibility flags and screen-reader
 * labels. `Init` calls `RefreshViewModel`, which runs pet type, breed and weight updates in that
 * order. `PetTypeStaticData`, set by the first step, is the shared state behind `IsDog`, `IsCat`,
 * `WeightOptions` and the breed list. Setters for breed, secondary breed and birthday text also
 * call `CanSaveDataChanged`, and weight and birthday setters rebuild their own accessibility
 * labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
namespace Solvonix.Core
{
    public abstract class BasePetProfileViewModel : BaseViewModel<PetParameter>
    {   
        private string _imagePath;
        public string ImagePath
        {
            get { return _imagePath; }
            set { SetProperty(ref _imagePath, value); }
        }

        private string _breedText;
        public string BreedText
        {
            get { return _breedText; }
            set
            {
                SetProperty(ref _breedText, value);
                // Runs on every assignment, after `SetProperty`, so save availability is
                // re-evaluated whenever the breed text is written.
                CanSaveDataChanged();
            }
        }
        private string _secondaryBreedText;
        public string SecondaryBreedText
        {
            get { return _secondaryBreedText; }
            set
            {
                SetProperty(ref _secondaryBreedText, value);
                CanSaveDataChanged();
            }
        }

        private string _PetBreedAccessibilityLabel;
        public string PetBreedAccessibilityLabel
        {
            get { return _PetBreedAccessibilityLabel; }
            set { SetProperty(ref _PetBreedAccessibilityLabel, value); }
        }
        private string _PetSecondaryBreedAccessibilityLabel;
        public string PetSecondaryBreedAccessibilityLabel
        {
            get { return _PetSecondaryBreedAccessibilityLabel; }
            set { SetProperty(ref _PetSecondaryBreedAccessibilityLabel, value); }
        }

        private bool _secondaryBreedTypeVisible;
        public bool SecondaryBreedTypeVisible { 
            get { return _secondaryBreedTypeVisible; } 
            set { SetProperty(ref _secondaryBreedTypeVisible, value); }
        }

        private string _birthdayText;
        public string BirthdayText
        {
            get { return _birthdayText; }
            set
            {
                SetProperty(ref _birthdayText, value);
                CanSaveDataChanged();
                // The placeholder shows exactly when the birthday text is null or empty; the label
                // then ends after "Pet birthday field, " with nothing appended.
                IsBirthdayPlaceholderVisible = string.IsNullOrEmpty(value);
                BirthdayAccessibilityLabel = " Pet birthday field, " + (string.IsNullOrEmpty(value)? "" : "Current birthday date is " + value);
            }
        }
        private string _BirthdayAccessibilityLabel;
        public string BirthdayAccessibilityLabel
        {
            get { return _BirthdayAccessibilityLabel; }
            set { SetProperty(ref _BirthdayAccessibilityLabel, value); }
        }

        private string _weightLevelText;
        public string WeightLevelText
        {
            get { return _weightLevelText; }
            set
            {
                SetProperty(ref _weightLevelText, value);
                // Built from the value just stored: when it is empty or equals "enter weight
                // level" ignoring case, no selection is announced. For "Small (11-25 LBS)" the
                // result is "Select pet weight range drop down, Selected weight range is Small (11
                // to 25 LBS), Double tap to activate", because `getRedableWeightText` turns each
                // hyphen into " to ".
                PetWeightAccessibilityLabel = getRedableWeightText("Select pet weight range drop down, " + (string.IsNullOrEmpty(WeightLevelText) || WeightLevelText?.ToLower() == "enter weight level".ToLower()? "": ("Selected weight range is " + WeightLevelText)) + ", Double tap to activate");
            }
        }

        private string _PetWeightAccessibilityLabel;
        public string PetWeightAccessibilityLabel
        {
            get { return _PetWeightAccessibilityLabel; }
            set { SetProperty(ref _PetWeightAccessibilityLabel, value); }
        }
       

        /// <summary>
        /// Dogs get `DogWeightOptions`, cats get `CatWeightOptions`, and any other pet type gets
        /// null. Reading this requires `PetTypeStaticData` to be set, because `IsDog` and `IsCat`
        /// dereference it.
        /// </summary>
        public List<StaticDataObject> WeightOptions
        {
            get {
                List<StaticDataObject> options = null;
                if (IsDog || IsCat)
                    options = IsDog ? DogWeightOptions : CatWeightOptions;
                
                return options;
            }
        }

        /// <summary>
        /// Each `Id` is the range's lower bound in pounds, stored as a string.
        /// `UpdateWeightSelection` matches it against `WeightInLbs.ToString()`, so a stored 26
        /// selects "Medium (26-50 LBS)" while 30 matches nothing.
        /// </summary>
        public List<StaticDataObject> DogWeightOptions = new List<StaticDataObject>()
        {
            new StaticDataObject() { Text = "Extra Small (0-10 LBS)",  Id="0"},
            new StaticDataObject() { Text = "Small (11-25 LBS)", Id="11"},
            new StaticDataObject() { Text = "Medium (26-50 LBS)", Id="26"},
            new StaticDataObject() { Text = "Large (51-80 LBS)", Id="51"},
            new StaticDataObject() { Text = "Extra Large (81+ LBS)", Id="81"},

        };
        /// <summary>
        /// The same `Id` means a different band per species: "11" is Small for a dog but Medium for
        /// a cat, so the list must follow the pet type.
        /// </summary>
        public List<StaticDataObject> CatWeightOptions = new List<StaticDataObject>()
        {
            new StaticDataObject() { Text = "Extra Small (0-5 LBS)", Id="0"},
            new StaticDataObject() { Text = "Small (6-10 LBS)", Id="6"},
            new StaticDataObject() { Text = "Medium (11-15 LBS)", Id="11"},
            new StaticDataObject() { Text = "Large (16-19 LBS)", Id="16"},
            new StaticDataObject() { Text = "Extra Large (20+ LBS)", Id="20"},
        };

       

        private bool _weightSelectorVisible;
        public bool WeightSelectorVisible
        {
            get { return _weightSelectorVisible; }
            set { SetProperty(ref _weightSelectorVisible, value); }
        }

        private bool _weightTextInputVisible;
        public bool WeightTextInputVisible
        {
            get { return _weightTextInputVisible; }
            set { SetProperty(ref _weightTextInputVisible, value); }
        }

        /// <summary>
        /// Starts true so the birthday placeholder shows before any birthday text has been
        /// assigned.
        /// </summary>
        private bool _isBirthdayPlaceholderVisible = true;
        public bool IsBirthdayPlaceholderVisible
        {
            get { return _isBirthdayPlaceholderVisible; }
            set { SetProperty(ref _isBirthdayPlaceholderVisible, value); }
        }

        #region ColorProperties

        private Color _petTypePlaceHolderColor;
        public Color PetTypePlaceHolderColor
        {
            get { return _petTypePlaceHolderColor; }
            set { SetProperty(ref _petTypePlaceHolderColor, value); }
        }

        private Color _breedTypePlaceholderColor;
        public Color BreedTypePlaceholderColor
        {
            get { return _breedTypePlaceholderColor; }
            set { SetProperty(ref _breedTypePlaceholderColor, value); }
        }

        private Color _secondaryBreedTypePlaceholderColor;
        public Color SecondaryBreedTypePlaceholderColor
        {
            get { return _secondaryBreedTypePlaceholderColor; }
            set { SetProperty(ref _secondaryBreedTypePlaceholderColor, value); }
        }

        private Color _weightLevelColor;
        public Color WeightLevelColor
        {
            get { return _weightLevelColor; }
            set { SetProperty(ref _weightLevelColor, value); }
        }

        #endregion

        public BasePetProfileViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        { }

        /// <summary>
        /// The parameter is not used directly; `RefreshViewModel` reads it through `Parameter`, and
        /// its task is not awaited.
        /// </summary>
        protected override Task Init(PetParameter parameter)
        {     
            RefreshViewModel();
            return Task.FromResult(0);
        }
        public bool IsDog
        {
            get
            {
                // Compares the type's display text with "dog" ignoring case under the current
                // culture; throws if `PetTypeStaticData` is still null.
                return PetTypeStaticData.Text.Equals("dog", StringComparison.CurrentCultureIgnoreCase);
            }
        }
        public bool IsCat
        {
            get
            {
                return PetTypeStaticData.Text.Equals("cat", StringComparison.CurrentCultureIgnoreCase);
            }
        }        

        /// <summary>
        /// When non-null and its `Id` differs from `PetTypeStaticData`, `UpdatePetSelection` treats
        /// the pet type as changed and clears the type-dependent choices.
        /// </summary>
        protected StaticDataObject LastSelectedPetTypeStaticData;
        protected StaticDataObject PetTypeStaticData;

        protected virtual Task RefreshViewModel()
        {
            try
            {
                var item = Parameter.Pet;
                if (string.IsNullOrEmpty(item.Id))
                {
                    if (item.Birthday.HasValue)
                        item.Birthday = item.Birthday.Value;
                }

                // Order matters: the breed step reads `PetTypeStaticData`, and the weight step
                // reads `WeightSelectorVisible`, both set here first.
                UpdatePetSelection();
                UpdateBreedSelection();
                UpdateWeightSelection();
            }
            catch (Exception ex)
            {
                // An exception in any step skips the remaining steps and is logged, then shown to
                // the user as an alert with its message.
                Logger.Error(ex);
                UserDialogs.Alert(ex.Message);
            }
            return Task.FromResult(0);
        }

        protected virtual void UpdatePetSelection()
        {
            // Matches the pet's `TypeId` against the static pet types. With no match the method
            // returns early, leaving the visibility flags at their previous values.
            PetTypeStaticData = SolvonixStaticDataService.StaticData.ListOfPetTypes.FirstOrDefault(p => p.Id == Parameter.Pet.TypeId);
            if (PetTypeStaticData == null)
                return;

            // The range selector appears only for cats and dogs without an exact weight. The text
            // input depends only on `HasExactWeight`, and the secondary breed is offered for dogs
            // only.
            WeightSelectorVisible = (IsCat || IsDog) && !Parameter.HasExactWeight;
            WeightTextInputVisible = Parameter.HasExactWeight;
            SecondaryBreedTypeVisible = IsDog;

            // On a switch between types, a cat or dog clears its breeds and weight and shows the
            // weight placeholder in gray. Other types keep the old values.
            if (LastSelectedPetTypeStaticData != null && LastSelectedPetTypeStaticData.Id != PetTypeStaticData.Id)
            {
                if (IsCat || IsDog)
                {
                 
                    WeightLevelText = Localization.strings.enter_weight_level;
                    WeightLevelColor = Colors.MediumGray;
                    Parameter.Pet.BreedId = null;
                    Parameter.Pet.SecondaryBreedId = null;
                    Parameter.Pet.WeightInLbs = null;
                }
            }
        }

        protected virtual void UpdateBreedSelection()
        {
            var doWeHaveRelatedBreeds = PetTypeStaticData != null;
            // Uses the type's related breeds when it has any, and otherwise the full breed list.
            // The full list also applies when no pet type was found.
            var breeds = doWeHaveRelatedBreeds ? (PetTypeStaticData.HasRelatedObjects ? PetTypeStaticData.RelatedObjects : SolvonixStaticDataService.StaticData.ListOfBreeds) : SolvonixStaticDataService.StaticData.ListOfBreeds;
            StaticDataObject selectedBreedTypeItem = breeds.FirstOrDefault(p => p.Id == Parameter.Pet.BreedId);
            // A found breed is shown upper-cased in dark gray. With no match, including a null
            // `BreedId`, the localized placeholder is title-cased and shown in medium gray.
            BreedText = selectedBreedTypeItem?.Text.ToUpper() ?? Localization.strings.select_breed.ToTitleCase();
            BreedTypePlaceholderColor = string.IsNullOrEmpty(selectedBreedTypeItem?.Text)? Colors.MediumGray : Colors.DarkGray;
            // The placeholder check compares with "Select Breed" ignoring case, so the label adds
            // "Selected pet breed is …" only for a real breed.
            PetBreedAccessibilityLabel = "Select pet breed type drop down, " + (string.IsNullOrEmpty(BreedText) || BreedText?.ToLower() == "Select Breed".ToLower()? "" : ("Selected pet breed is " + BreedText)) + ", Double tap to activate";

            // The secondary breed is looked up in the same list chosen for the primary breed.
            StaticDataObject selectedSecondaryBreedTypeItem = breeds.FirstOrDefault(p => p.Id == Parameter.Pet.SecondaryBreedId);
            SecondaryBreedText = selectedSecondaryBreedTypeItem?.Text.ToUpper() ?? Localization.strings.select_breed.ToTitleCase();
            SecondaryBreedTypePlaceholderColor = string.IsNullOrEmpty(selectedSecondaryBreedTypeItem?.Text)? Colors.MediumGray : Colors.DarkGray;
            PetSecondaryBreedAccessibilityLabel = "Select pet secondary breed type drop down, " + (string.IsNullOrEmpty(SecondaryBreedText) || SecondaryBreedText?.ToLower() == "Select Breed".ToLower() ? "" : ("Selected pet secondary breed is " + SecondaryBreedText)) + ", Double tap to activate";
        }

        protected virtual void UpdateWeightSelection()
        {
            StaticDataObject weightTypeItem = null;

            // A range is looked up only when the selector is shown and a weight is stored;
            // otherwise the fallback below is used.
            if (WeightSelectorVisible)
            {   
                if (Parameter.Pet.WeightInLbs.HasValue)
                {
                    weightTypeItem = WeightOptions.FirstOrDefault(w => w.Id == Parameter.Pet.WeightInLbs.ToString());
                }
            }
            if (weightTypeItem != null)
            {
                WeightLevelText = weightTypeItem.Text ?? "N/A";
                WeightLevelColor = Colors.DarkGray;
            }
            else
            {
                // Fallback when no option matched: a stored 30 gives "30 lbs.", and a null weight
                // gives " lbs.". Exact weights always end up here, in medium gray.
                WeightLevelText = $"{Parameter.Pet.WeightInLbs} lbs.";
                WeightLevelColor = Colors.MediumGray;
            }
     
            
        }
          /// <summary>
          /// Returns "" for null or empty input; otherwise it replaces every hyphen with " to ", so
          /// a range such as "0-10" is read aloud as "0 to 10".
          /// </summary>
          private string getRedableWeightText(string _currentText="")
        {
            string _newText = _currentText;
            if (!string.IsNullOrEmpty (_newText))
            {
                _newText = _newText.Replace("-"," to ");
            }
            else
            {
                _newText = "";
            }
            return _newText;
        }
          }
}
