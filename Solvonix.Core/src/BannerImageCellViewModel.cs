/*
 * Cell view model holding one image URL, given at construction and raised through SetProperty so a
 * bound view can show it.
 */
namespace Solvonix.Core
{
    public class BannerImageCellViewModel : BaseCellViewModel
    {
        private string _imageUrl;

        public string ImageUrl
        {
            get { return _imageUrl; }
            set { SetProperty(ref _imageUrl, value); }
        }

        public BannerImageCellViewModel(string imageUrl)
        {
            ImageUrl = imageUrl;
        }
    }
}
