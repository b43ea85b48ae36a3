/*
 * Bindable cell holding one GalleryPhoto, with change notification through SetProperty.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PhotoGalleryCollectionCellViewModel : BaseCellViewModel
    {
        GalleryPhoto _GalleryPhoto;
        public GalleryPhoto GalleryPhoto { get { return _GalleryPhoto; } set { SetProperty(ref _GalleryPhoto, value); } }
    }
   
}
