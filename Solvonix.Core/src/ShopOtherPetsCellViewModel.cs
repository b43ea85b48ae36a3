/*
 * Holds a title, a title color and a shadow background color for a shop cell. The constructor
 * title-cases the given title, and both colors keep their default until set.
 */
using System.Drawing;

namespace Solvonix.Core
{
    public class ShopOtherPetsCellViewModel : BaseCellViewModel
    {
        private string _Title;
        private Color _TitleColor;
        private Color _ShadowViewColor;

        public string Title
        {
            get => _Title;
            set => SetProperty(ref _Title, value);
        }

        public Color TitleColor
        {
            get => _TitleColor;
            set => SetProperty(ref _TitleColor, value);
        }

        public Color ShadowViewBackgroundColor
        { 
            get => _ShadowViewColor; 
            set => SetProperty(ref _ShadowViewColor, value); 
        }

        public ShopOtherPetsCellViewModel(string title)
        {
            // Writes the field directly, so no change notification is raised during construction.
            _Title = title.ToTitleCase();
        }
    }
}
