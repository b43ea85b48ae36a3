/*
 * Shows a pet's name and picture in a thumbnail collection, and keeps the Pet object on the cell.
 * Everything is set once, in the constructor.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class PetThumbnailCollectionCellViewModel : BaseCellViewModel
    {
        private string _name;
        private string _imagePath;

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public string ImagePath
        {
            get { return _imagePath; }
            set { SetProperty(ref _imagePath, value); }
        }

        public Solvonix.DataObjects.Pet Pet { get; set; }

        public PetThumbnailCollectionCellViewModel(Solvonix.DataObjects.Pet pet)
        {
            Pet = pet;

            // The name is lowercased; a null name stays null.
            Name = pet.Name?.ToLower();
            // Picks the image source in order: the pet's ImageUrl, then a locally stored thumbnail
            // for its Id, then the no-image placeholder.
            if (string.IsNullOrEmpty(pet.ImageUrl))
            {
                var path = PathUtility.PetThumbnailPath(pet.Id);
                if (PathUtility.PetThumbnailExists(pet.Id))
                {
                    ImagePath = path;
                }
                else
                {
                    ImagePath = ImageStrings.img_no_image;
                }
            }
            else
            {
                ImagePath = pet.ImageUrl;
            }
        }
    }
}
