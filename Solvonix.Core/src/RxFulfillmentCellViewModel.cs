/*
 * Cell view model that holds one image URL, set at construction and raising change notification
 * through SetProperty.
 */
namespace Solvonix.Core
{
    public class RxFulfillmentCellViewModel : BaseCellViewModel
    {
        private string _imageUrl;

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public RxFulfillmentCellViewModel(string imageUrl)
        {
            ImageUrl = imageUrl;
        }
    }
}
