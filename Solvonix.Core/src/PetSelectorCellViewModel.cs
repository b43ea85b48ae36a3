/*
 * Represents one selectable pet row in the pet selector, with its name, image, circular image crop
 * and spoken accessibility label. The constructor stores the pet, and ParameterValue returns it;
 * PetSelectorListViewModel reads it back when the row is tapped. Whether the row shows as the
 * current pet depends on the showPetSelection flag. It also depends on comparing the pet's Id with
 * Settings.CurrentPetId each time IsCurrentPet is read.
 */
using FFImageLoading.Work;
using FFImageLoading.Transformations;
using System.Collections.Generic;
using System;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PetSelectorCellViewModel : BaseCellViewModel
    {
        #region Fields

        private Pet _pet;
        private string _name;
        private string _imageUrl;
        private string _AccessibilityText;
        private List<ITransformation> _circleTransform;
        private bool _showPetSelection;

        #endregion

        #region Properties
        /// <summary>
        /// These navigation hints are fixed: navigation is on, the target is ShopViewModel, and the
        /// parameter is the pet itself.
        /// </summary>
        public bool ShouldNavigate => true;
        public Type ViewModelDestination => typeof(ShopViewModel);
        public object ParameterValue => _pet;

        public List<ITransformation> CircleTransform
        {
            get { return _circleTransform; }
            set { SetProperty(ref _circleTransform, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public string ImageUrl
        {
            get { return _imageUrl; }
            set { SetProperty(ref _imageUrl, value); }
        }
        public string AccessibilityText
        {
            get { return _AccessibilityText; }
            set { SetProperty(ref _AccessibilityText, value); }
        }

        public bool IsCurrentPet
        {
            get
            {
                // When selection display is off, as in the list's navigate-to-pet mode, no row is
                // ever marked current.
                if (_showPetSelection)
                {
                    // current pet id fetched in vm using local settings file to save db calls
                    return(_pet?.Id == Settings.CurrentPetId);
                }

                return false;
            }
        }

        public bool IsNotCurrentPet
        {
            get
            {
                return !IsCurrentPet;
            }
        }

        #endregion

        public PetSelectorCellViewModel(Pet pet, bool showPetSelection = true, int petIndex = -1, int totalPets = -1)
        {

            // Strips "#" so the border colour reaches CircleTransformation as bare hex digits.
            string borderColor = Colors.ToHexString(Colors.LightGray).Replace("#", "");
            int imageBorderSize = 24;

            _circleTransform = new List<ITransformation>
            {
                new CircleTransformation(imageBorderSize, borderColor)
            };

            _pet = pet;
            Name = _pet.Name;
            ImageUrl = !string.IsNullOrEmpty(_pet.ImageUrl) ? _pet.ImageUrl : ImageStrings.img_no_image;
            _showPetSelection = showPetSelection;
            // Both position values must be supplied. With the default of -1 for either,
            // AccessibilityText stays null. Example: "Rex" with petIndex 2 and totalPets 3 gives
            // "Rex. 2 out of 3 pets."
            if (petIndex != -1 && totalPets != -1)
            {
                AccessibilityText = $"{_pet.Name}. {petIndex} out of {totalPets} pets.";
            }
        }
    }
}
