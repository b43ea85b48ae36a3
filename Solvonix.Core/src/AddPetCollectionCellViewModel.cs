/*
 * Cell view model for the add-pet entry in a collection, holding an image name and accessibility
 * text that bound views are notified about through SetProperty.
 */
namespace Solvonix.Core
{
    public class AddPetCollectionCellViewModel : BaseCellViewModel
    {
        private string _staticImageName;
        private string _addPetAccessibilityText;
        
        public string StaticImageName
        {
            get => _staticImageName;
            set => SetProperty(ref _staticImageName, value);
        }
        
        public string AddPetAccessibilityText
        {
            get => _addPetAccessibilityText;
            set => SetProperty(ref _addPetAccessibilityText, value);
        }

        public AddPetCollectionCellViewModel()
        {
            // Only the image name gets a default, and the accessibility text stays null until a
            // caller assigns it.
            StaticImageName = ImageStrings.btn_add_pet_all;
        }

    }
}
