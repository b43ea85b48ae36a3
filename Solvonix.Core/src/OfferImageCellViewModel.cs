/*
 * Holds one image URL and raises change notification when it is replaced.
 */
namespace Solvonix.Core
{
    public class OfferImageCellViewModel : BaseCellViewModel
    {
        private string _imageUrl;

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public OfferImageCellViewModel(string imageUrl)
        {
            ImageUrl = imageUrl;
        }
    }
}
