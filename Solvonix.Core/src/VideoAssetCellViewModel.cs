/*
 * An asset cell that, once the base constructor has run, sets its Asset's image URL to the play
 * icon.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class VideoAssetCellViewModel : AssetCellViewModel
    {
        public VideoAssetCellViewModel(Asset asset)
            : base(asset) 
        {
             Asset.ImageUrl = ImageStrings.ic_play;
        }
    }
}
