/*
 * Represents one selectable condition in a list by id, title and selected state. Each property
 * raises change notifications, so bound rows update when an item is toggled.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Pets
{
    public class PetRxConditionsDisplayModel : ObservableObject
    {
        private string _itemId;

        private string _itemTitle;

        private bool _isSelected;
        public string ItemId
        {
            get => _itemId;
            set => SetProperty(ref _itemId, value);
        }

        public string ItemTitle
        {
            get => _itemTitle;
            set => SetProperty(ref _itemTitle, value);
        }

        /// <summary>
        /// Toggling one item leaves every other instance unchanged.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
