using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Pages through images and videos (AssetViewerParameter), starting at the selected one: a video
    /// shows as a VideoAssetCellViewModel, any other asset as an AssetCellViewModel.
    /// </summary>
    public class AssetViewerViewModel : BaseListViewModel<AssetViewerParameter>
    {
        int _initialIndex;

        public AssetViewerViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        /// <summary>
        /// Position of the selected asset; the first page when it is not among the assets.
        /// </summary>
        public int InitialIndex
        {
            get => _initialIndex;
            set => SetProperty(ref _initialIndex, value);
        }

        protected override Task Init(AssetViewerParameter parameter)
        {
            var assets = parameter?.Assets?.ToList() ?? new List<Asset>();
            // Found before the cells are built: a video cell changes its asset's image.
            InitialIndex = Math.Max(0, assets.IndexOf(parameter?.SelectedAsset));
            ListItems = new MvxObservableCollection<BaseCellViewModel>(
                assets.Select(a => a.IsVideoAsset() ? new VideoAssetCellViewModel(a) : new AssetCellViewModel(a)));
            return Task.CompletedTask;
        }
    }
}
