/*
 * Extends PetDisplayModel with list-row state: selection, screen-reader text and hint, a
 * placeholder image and the source Pet. Each added property raises change notifications through
 * the inherited SetProperty.
 */
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.Models.Pets
{
    public class PetListDisplayModel : PetDisplayModel
    {
        private string _accessibilityText;

        private string _accessibilityHint;

        private bool _isSelected;

        private string _defaultPlaceHolderImage;

        private Pet _petInfo;

        public string AccessibilityText
        {
            get => _accessibilityText;
            set => SetProperty(ref _accessibilityText, value);
        }

        public string AccessibilityHint
        {
            get => _accessibilityHint;
            set => SetProperty(ref _accessibilityHint, value);
        }

        /// <summary>
        /// The setter only records this row's state and leaves other rows untouched.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public string DefaultPlaceHolderImage
        {
            get => _defaultPlaceHolderImage;
            set => SetProperty(ref _defaultPlaceHolderImage, value);
        }

        /// <summary>
        /// Assigning PetInfo does not refresh inherited display fields such as Name or Breed; those
        /// are set separately.
        /// </summary>
        public Pet PetInfo
        {
            get => _petInfo;
            set => SetProperty(ref _petInfo, value);
        }
    }
}
