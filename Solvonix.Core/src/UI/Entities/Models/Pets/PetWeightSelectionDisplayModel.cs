/*
 * Represents one weight choice by id, label and image, with each property raising change
 * notifications for binding.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Pets
{
    public class PetWeightSelectionDisplayModel : ObservableObject
    {
        private string _weightId;
        private string _weightText;
        private string _imageName;
        private ImageSource _imageLocation;

        public string WeightId
        {
           get => _weightId;
            set => SetProperty(ref _weightId, value);
        }

        public string WeightText
        {
            get => _weightText;
            set => SetProperty(ref _weightText, value);
        }

        /// <summary>
        /// ImageName and ImageLocation are independent. Setting the name does not load or change
        /// ImageLocation.
        /// </summary>
        public string ImageName
        {
            get => _imageName;
            set => SetProperty(ref _imageName, value);
        }

        public ImageSource ImageLocation
        {
            get { return _imageLocation; }
            set
            {
                SetProperty(ref _imageLocation, value);
            }
        }
    }
}
