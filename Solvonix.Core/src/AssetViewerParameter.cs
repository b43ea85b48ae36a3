/*
 * Passes a set of assets to an asset viewer, along with the one to show first; both are fixed at
 * construction, while ChangePresentation can still be set afterwards.
 */
using System.Collections.Generic;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
namespace Solvonix.Core
{
    public class AssetViewerParameter
    {
        public Asset SelectedAsset { get; private set; }
        public IEnumerable<Asset> Assets { get; private set; }
        public bool ChangePresentation { get; set; }
        public AssetViewerParameter(IEnumerable<Asset> assets, Asset selectedAsset)
        {
            SelectedAsset = selectedAsset;
            Assets = assets;
        }
    }
}
