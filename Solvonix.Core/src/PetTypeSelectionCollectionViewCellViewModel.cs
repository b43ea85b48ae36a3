/*
 * Bindable cell state for one pet-type choice: id, title, image location and accessibility text.
 * Each setter goes through SetProperty, so bound views are notified when a value changes.
 */
using Solvonix.DataObjects;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public class PetTypeSelectionCollectionViewCellViewModel : BaseCellViewModel
    {
        string _PetTypeId;
        public string PetTypeId { get { return _PetTypeId; } set { SetProperty(ref _PetTypeId, value); } }

        string _PetTypeTitle;
        public string PetTypeTitle { get { return _PetTypeTitle; } set { SetProperty(ref _PetTypeTitle, value); } }

        string _ImageLocation;
        public string ImageLocation { get { return _ImageLocation; } set { SetProperty(ref _ImageLocation, value); } }

        string _AccessibilityText;
        public string AccessibilityText { get { return _AccessibilityText; } set { SetProperty(ref _AccessibilityText, value); } }
    }
   
}
