/*
 * Holds a pet's profile as display strings and flags for data binding, and is the base class of
 * PetListDisplayModel. Every property except Id and Gender goes through SetProperty, so a bound
 * view updates when one changes. Id and Gender are plain auto-properties and raise nothing. No
 * property is derived from another: the visibility flags and the completeness text are each set
 * separately by the code that fills the model.
 */
using Solvonix.Core.Entities.Enums.Shared;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;

namespace Solvonix.Core.UI.Entities.Models.Pets
{
    public class PetDisplayModel : ObservableObject
    {
        /// <summary>
        /// Backs Birthday, even though the casing differs from the property name.
        /// </summary>
        private string _birthDay;

        private string _breed;

        private string _imageUrl;

        private bool _isSecondaryBreedTypeVisible;

        private string _name;

        private string _petType;

        /// <summary>
        /// This numeric value is kept apart from ProfileCompletenessText. Setting one leaves the
        /// other unchanged, so callers must update both.
        /// </summary>
        private double _profileCompleteness;

        private string _profileCompletenessText;

        private string _secondaryBreed;

        private string _weightText;

        private bool _isWeightLevelVisible;

        private string _exactWeightInLbs;

        private bool _isRxPet;

        /// <summary>
        /// This is not observable, so a change after binding does not reach the view.
        /// </summary>
        public string Id { get; set; }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public string Breed
        {
            get => _breed;
            set => SetProperty(ref _breed, value);
        }

        public string SecondaryBreed
        {
            get => _secondaryBreed;
            set => SetProperty(ref _secondaryBreed, value);
        }

        public string Birthday
        {
            get => _birthDay;
            set => SetProperty(ref _birthDay, value);
        }

        public string WeightText
        {
            get => _weightText;
            set => SetProperty(ref _weightText, value);
        }

        /// <summary>
        /// This is not observable; changing Gender after binding raises no notification.
        /// </summary>
        public Gender Gender { get; set; }

        public string PetType
        {
            get => _petType;
            set => SetProperty(ref _petType, value);
        }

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

        /// <summary>
        /// This is set independently of SecondaryBreed. An empty SecondaryBreed does not hide
        /// anything by itself.
        /// </summary>
        public bool IsSecondaryBreedTypeVisible
        {
            get => _isSecondaryBreedTypeVisible;
            set => SetProperty(ref _isSecondaryBreedTypeVisible, value);
        }

        /// <summary>
        /// This is set independently of WeightText and ExactWeightInLbs; neither one changes it.
        /// </summary>
        public bool IsWeightLevelVisible
        {
            get => _isWeightLevelVisible;
            set => SetProperty(ref _isWeightLevelVisible, value);
        }

        public string ExactWeightInLbs
        {
            get => _exactWeightInLbs;
            set => SetProperty(ref _exactWeightInLbs, value);
        }

        public bool IsRxPet
        {
            get => _isRxPet;
            set => SetProperty(ref _isRxPet, value);
        }
    }
}
