/*
 * Builds the bindable display state for one pet: a shop title made from its name, an image URL
 * with a fallback, and a circular crop for the image loader. The constructor sets every value once
 * from the given Pet. Each setter goes through SetProperty, so bound views are notified of
 * changes.
 */
using FFImageLoading.Work;
using FFImageLoading.Transformations;
using System.Collections.Generic;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class MyPetCellViewModel : BaseCellViewModel
    {
        #region Fields

        private string _petName;
        private string _petImageUrl;
        private List<ITransformation> _circleTransform;
        #endregion

        #region Properties

        public List<ITransformation> CircleTransform
        {
            get { return _circleTransform; }
            set { SetProperty(ref _circleTransform, value); }
        }
        public string PetName
        {
            // Adds "'s Shop", or only an apostrophe when the name ends in lowercase "s": "Rex"
            // gives "Rex's Shop", "Boots" gives "Boots' Shop". An empty or null name gives "'s Shop".
            get { return _petName + "\'" + ((_petName != null && _petName.EndsWith("s", System.StringComparison.Ordinal)) ? "" : "s") + " Shop"; }
            set { SetProperty(ref _petName, value); }
        }
        /// <summary>
        /// Read-only alias that returns PetImageUrl unchanged.
        /// </summary>
        public string ImagePath
        {
            get { return PetImageUrl; }
        }
        public string PetImageUrl
        {
            get { return _petImageUrl; }
            set { SetProperty(ref _petImageUrl, value); }
        }

        #endregion

        public MyPetCellViewModel( Pet pet)
        {
            // The border colour keeps its "#" prefix here, while the other pet cells strip it
            // before passing it to CircleTransformation.
            string borderColor = Colors.ToHexString(Colors.LightGray);
            int imageBorderSize = 24;

            this.BackgroundColor = Colors.HomePageGrey;
            PetName = pet.Name;
            // Falls back to the no-image key when the pet has no URL, so the image view never gets
            // a null or empty path.
            PetImageUrl = !string.IsNullOrEmpty(pet.ImageUrl) ? pet.ImageUrl : ImageStrings.img_no_image;
            this.CircleTransform = new List<ITransformation>
            {
                new CircleTransformation(imageBorderSize, borderColor)
            };
        }
    }
}
