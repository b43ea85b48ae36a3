/*
 * Represents one pet type choice in a selection list: an id, a title, an image, screen-reader text
 * and a selected flag. Every property goes through SetProperty, so a bound view redraws when, for
 * example, TypeSelected flips. No property is derived from another, and no instance knows about
 * the other choices in the list.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Pets
{
    public class PetTypeSelectionDisplayModel : ObservableObject
    {
        private string _petTypeId;

        private string _petTypeTitle;

        /// <summary>
        /// This holds a Xamarin.Forms ImageSource rather than a path, so the image can come from a
        /// file, a URI or a stream.
        /// </summary>
        private ImageSource _imageLocation;

        private string _accessibilityText;

        private bool _typeSelected;


        public string AccessibilityText
        {
            get => _accessibilityText;
            set => SetProperty(ref _accessibilityText, value);
        }

        public ImageSource ImageLocation
        {
            get { return _imageLocation; }
            set          
            {
                SetProperty(ref _imageLocation, value);
            }
        }

        public string PetTypeTitle
        {
            get
            {
                return _petTypeTitle;
            }
            set
            {
                SetProperty(ref _petTypeTitle, value);
            }
        }

        public string PetTypeId
        {
            get
            {
                return _petTypeId;
            }
            set
            {
                SetProperty(ref _petTypeId, value);
            }
        }

        /// <summary>
        /// Setting one item to true does not clear the others; the list's owner has to handle that.
        /// </summary>
        public bool TypeSelected
        {
            get
            {
                return _typeSelected;
            }
            set
            {
                SetProperty(ref _typeSelected, value);
            }
        }
    }
}
