/*
 * Lets the user rate a pet's body condition as too thin, ideal or too heavy, and optionally type
 * an exact weight in whole pounds. Init picks the dog or cat weight list from static data,
 * prefills the entry and highlights the stored level. Each selection method turns one of three
 * image URLs green and the other two grey, and records the matching list item's id in _currentId.
 * DoSave publishes that id with the parsed weight in a PetWeightSelectedMessage and then closes
 * the screen.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;
using System.Linq;
using FluentValidation;
using Localization = Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class PetWeightSelectionViewModel : BaseViewModel<Pet>
    {
        /// <summary>
        /// Id of the weight level last selected. It stays null until a selection is made or a
        /// stored level is matched, and it is sent as-is on save.
        /// </summary>
        private string _currentId;
        /// <summary>
        /// The selection methods look up ids by these texts, so they must match the Text values in
        /// the static weight lists, ignoring case.
        /// </summary>
        private const string Too_Thin = "too thin";
        private const string Ideal = "ideal";
        private const string Too_Heavy = "too fat";
        private const string Dog = "dog";

        private IMvxCommand _tooThinSelectedCommmand;
        private IMvxCommand _idealSelectedCommand;
        private IMvxCommand _tooFatSelectedCommmand;
        private IMvxCommand _doSaveCommand;

        private string _tooThinImage;
        private string _idealImage;
        private string _tooFatImage;

        private bool _isDog;
        /// <summary>
        /// Holds the dog or cat weight levels chosen in Init. The selection methods search it for
        /// their id, so Init must assign it before SetImages is called.
        /// </summary>
        private List<StaticDataObject> weightItems;

        public IMvxCommand TooThinSelectedCommand => _tooThinSelectedCommmand ?? (_tooThinSelectedCommmand = new MvxCommand(() => DoSelectTooThin()));

        public IMvxCommand IdealSelectedCommand => _idealSelectedCommand ?? (_idealSelectedCommand = new MvxCommand(() => DoSelectIdeal()));

        public IMvxCommand TooFatSelectedCommand => _tooFatSelectedCommmand ?? (_tooFatSelectedCommmand = new MvxCommand(() => DoSelectTooFat()));

        public IMvxCommand DoSaveCommand => _doSaveCommand ?? (_doSaveCommand = new MvxAsyncCommand(DoSave));

        public string TooThinImage
        {
            get => _tooThinImage;
            set => SetProperty(ref _tooThinImage, value);
        }

        public string IdealImage
        {
            get => _idealImage;
            set => SetProperty(ref _idealImage, value);
        }

        public string TooFatImage
        {
            get => _tooFatImage;
            set => SetProperty(ref _tooFatImage, value);
        }

        // exact weight entry
        public EntryCellViewModel ExactWeightEntry { get; set; }

        public PetWeightSelectionViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ExactWeightEntry = new EntryCellViewModel("EXACT WEIGHT (lbs)", NonNegativeIntegerRule) { InputType = TextInputType.Weight };
            ViewTitle = Localization.strings.select_pet_weight;
        }

        /// <summary>
        /// Joins the asset base URL, the image name and ".png" with no separator added, so
        /// AssetBucketUrl must already end with any slash it needs.
        /// </summary>
        private string GetUrlToS3BucketImage(string imageName)
        {
            return $"{ContentService.AssetBucketUrl}{imageName}.png";
            
        }

        protected override Task Init(Pet parameter)
        {
            // The pet counts as a dog when the matching pet type's Text equals "dog", ignoring
            // case. Every other type uses the cat images and the cat list.
            _isDog = SolvonixStaticDataService.StaticData.ListOfPetTypes.FirstOrDefault(p => p.Id == parameter.TypeId).Text.Equals(Dog, System.StringComparison.CurrentCultureIgnoreCase);

            // Only a positive stored weight prefills the entry, written with no decimal places. A
            // zero, negative or missing weight leaves the entry unchanged.
            if (parameter.WeightInLbs.HasValue)
            {
                if (parameter.WeightInLbs.Value > 0)
                {
                    ExactWeightEntry.Value = parameter.WeightInLbs.Value.ToString("F0");
                }
            }

            weightItems = _isDog ? SolvonixStaticDataService.StaticData.ListOfDogWeightLevels : SolvonixStaticDataService.StaticData.ListOfCatWeightLevels;

            // Looks up the stored level's text by WeightId. An unknown or missing id gives null,
            // which SetImages turns into all-grey images.
            var weightString = weightItems.FirstOrDefault(p => p.Id == parameter.WeightId)?.Text;
            SetImages(weightString);
            // Init does no asynchronous work, so it returns an already completed task.
            return Task.FromResult(0);
        }

        /// <summary>
        /// Empty text greys all three images. Text that matches none of the three constants leaves
        /// the images and _currentId unchanged.
        /// </summary>
        private void SetImages(string weightString)
        {
            if (string.IsNullOrEmpty(weightString))
            {
                UnSelectAll();
                return;
            }

            if (weightString.Equals(Too_Thin, System.StringComparison.CurrentCultureIgnoreCase))
                DoSelectTooThin();
            else if (weightString.Equals(Ideal, System.StringComparison.CurrentCultureIgnoreCase))
                DoSelectIdeal();
            else if (weightString.Equals(Too_Heavy, System.StringComparison.CurrentCultureIgnoreCase))
                DoSelectTooFat();
        }

        /// <summary>
        /// Leaves _currentId untouched, unlike the selection methods.
        /// </summary>
        private void UnSelectAll()
        {
            TooThinImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_tooThin_LGmark_dog_grey : ImageStrings.ic_weight_tooThin_LGmark_cat_grey);
            IdealImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_ideal_LGmark_dog_grey : ImageStrings.ic_weight_ideal_LGmark_cat_grey);
            TooFatImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_tooFat_LGmark_dog_grey : ImageStrings.ic_weight_tooFat_LGmark_cat_grey);
        }

        private void DoSelectTooThin()
        {
            TooThinImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_tooThin_LGmark_dog_green : ImageStrings.ic_weight_tooThin_LGmark_cat_green);
            IdealImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_ideal_LGmark_dog_grey : ImageStrings.ic_weight_ideal_LGmark_cat_grey);
            TooFatImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_tooFat_LGmark_dog_grey : ImageStrings.ic_weight_tooFat_LGmark_cat_grey);
            _currentId = weightItems.FirstOrDefault(x => x.Text.Equals(Too_Thin, System.StringComparison.CurrentCultureIgnoreCase)).Id;
        }

        /// <summary>
        /// Parses the typed text as an int: "12" gives 12, while empty text or "12.5" gives null,
        /// so no exact weight is sent.
        /// </summary>
        private int? GetExactWeight()
        {
            if (int.TryParse(ExactWeightEntry.Value, out var result))
            {
                return result;
            }
            return null;
        }

        private void DoSelectIdeal()
        {
            TooThinImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_tooThin_LGmark_dog_grey : ImageStrings.ic_weight_tooThin_LGmark_cat_grey);
            IdealImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_ideal_LGmark_dog_green : ImageStrings.ic_weight_ideal_LGmark_cat_green);
            TooFatImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_tooFat_LGmark_dog_grey : ImageStrings.ic_weight_tooFat_LGmark_cat_grey);
            _currentId = weightItems.FirstOrDefault(x => x.Text.Equals(Ideal, System.StringComparison.CurrentCultureIgnoreCase)).Id;
        }

        private void DoSelectTooFat()
        {
            TooThinImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_tooThin_LGmark_dog_grey : ImageStrings.ic_weight_tooThin_LGmark_cat_grey);
            IdealImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_ideal_LGmark_dog_grey : ImageStrings.ic_weight_ideal_LGmark_cat_grey);
            TooFatImage = GetUrlToS3BucketImage(_isDog ? ImageStrings.ic_weight_tooFat_LGmark_dog_green : ImageStrings.ic_weight_tooFat_LGmark_cat_green);
            _currentId = weightItems.FirstOrDefault(x => x.Text.Equals(Too_Heavy, System.StringComparison.CurrentCultureIgnoreCase)).Id;
        }

        /// <summary>
        /// Publishes first, then returns Close's task. A null exact weight or a null _currentId is
        /// sent unchanged when nothing was entered or selected.
        /// </summary>
        private Task DoSave()
        {
            Messenger.Publish(new PetWeightSelectedMessage(this, GetExactWeight(), _currentId));
            return Close();
        }
        /// <summary>
        /// Passed to EntryCellViewModel in the constructor as the validation rule for the
        /// exact-weight text, and applies IsNonNegativeInteger to it.
        /// </summary>
        private IRuleBuilder<EntryCellViewModel, string> NonNegativeIntegerRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.IsNonNegativeInteger();
        }
    }
}
