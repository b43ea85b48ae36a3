using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// One image of the asset viewer.
    /// </summary>
    public class AssetCellViewModel : BaseCellViewModel
    {
        public AssetCellViewModel(Asset asset)
        {
            Asset = asset;
        }

        public Asset Asset { get; }

        public string ImageUrl => Asset?.ImageUrl;
    }
}
