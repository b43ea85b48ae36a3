/*
 * Backs a modal carousel of product images. Transfer data carries an asset list and a selected
 * asset. LoadData copies the list, gives each asset a spoken "n out of count" label, and sets
 * Position to the selected asset's index. Position is the one piece of shared state: the
 * carousel's scroll callback and the previous/next commands all write it. The scroll callback
 * ignores events until LoadData sets LoadCompleted, and previous/next wrap around both ends of the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop
{
    public class AssetViewerPageViewModel : NavigatingViewModel
    {
        private int _position;
        private List<Asset> _assets;
        private bool _isRightButtonVisible = true;
        private bool _isLeftButtonVisible = false;
        private Asset _selectedAsset;
        private string _accessibilityText;
        /// <summary>
        /// Assigned only through the TransferredData setter; LoadData dereferences it without a
        /// check, so transfer data must be set before Load runs.
        /// </summary>
        private AssetViewerTransferData _transferData;



        public AssetViewerPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper)
            : base(navigatingViewModelHelper)
        {
            IsModal = true;
            // allowsMultipleExecutions lets Load start again while an earlier run is still
            // pending; each run rebuilds labels and Position from the transfer data.
            Load = new AsyncCommand(LoadData, allowsMultipleExecutions: true);
        }
        public override object TransferredData
        {
            set
            {
                base.TransferredData = value;

                // Every value reaches the base setter, but only AssetViewerTransferData replaces
                // _transferData; any other value leaves the previous one in place.
                if (value is AssetViewerTransferData assetViewerTransferData)
                {
                    _transferData = assetViewerTransferData;
                }
            }
        }

        public List<Asset> Assets
        {
            get => _assets;
            set => SetProperty(ref _assets, value);
        }

        public int Position
        {
            get => _position;
            set => SetProperty(ref _position, value);
        }

        public string AccessibilityText
        {
            get => _accessibilityText;
            set => SetProperty(ref _accessibilityText, value);
        }

        public bool IsRightButtonVisible
        {
            get => _isRightButtonVisible;
            set => SetProperty(ref _isRightButtonVisible, value);
        }

        public bool IsLeftButtonVisible
        {
            get => _isLeftButtonVisible;
            set => SetProperty(ref _isLeftButtonVisible, value);
        }


        /// <summary>
        /// Each read of these command properties builds a new command instance.
        /// </summary>
        public Xamarin.Forms.Command PositionChangedCommand =>
            new Xamarin.Forms.Command(CarousalViewPositionChanged);

        public IAsyncCommand<Asset> ImageSelectedCommand =>
            new AsyncCommand<Asset>(DoSelectImageAsync);

        public System.Windows.Input.ICommand ScrollToPreviousImageCommand =>
                   new Xamarin.Forms.Command(DoScrollToPreviousImage);
        public System.Windows.Input.ICommand ScrollToNextImageCommand =>
                   new Xamarin.Forms.Command(DoScrollToNextImage);


        #region Protected Functions

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }

        #endregion

        #region Private Functions

        private Task LoadData()
        {

            // ToList gives the carousel its own list; a null Assets in the transfer data ends the
            // load at the next check, leaving IsBusy and LoadCompleted untouched.
            this.Assets = _transferData.Assets?.ToList();
            _selectedAsset = _transferData.SelectedAsset;
            if (Assets == null)
                return Task.FromResult(0);

            int index = 0;
            int count = Assets?.Count() ?? 0;

            IsBusy = true;
            //set accessibility text at run time
            if (Assets != null)
            {
                foreach (var asset in Assets)
                {
                    // index is incremented before use, so labels are 1-based: with three assets
                    // the second label holds ProductText, ImageText, "2", OutOfText and "3".
                    index++;

                    if (index != -1 && count != -1)
                    {
                        string text = AppResources.ProductText + " " + AppResources.ImageText + " " + index + " " + AppResources.OutOfText + " " + count + ". ";
                        // A single image gets no swipe hints, because there is no other image to
                        // swipe to.
                        if (count == 1)
                        {
                            text += string.Empty;
                        }
                        else
                        {
                            text += AppResources.SwipeRightForNextImageText + ". " + AppResources.SwipeLeftForPreviousImageText + ".";
                        }
                        asset.AccessibilityText = text;
                    }
                }
            }
            // IndexOf returns -1 when the selected asset is not in the list, so Position can start
            // at -1.
            var index1 = Assets.IndexOf(_selectedAsset);
            Position = index1;

            // Both arrow buttons appear together for two or more assets, since previous and next
            // wrap at each end.
            IsRightButtonVisible = Assets.Count > 1;
            IsLeftButtonVisible = Assets.Count > 1;

            IsBusy = false;
            // LoadCompleted gates CarousalViewPositionChanged, so scroll events raised before this
            // point do not overwrite the Position taken from the selected asset.
            LoadCompleted = true;

            return Task.CompletedTask;

        }
        private void CarousalViewPositionChanged(object obj)
        {
            if (!LoadCompleted) return;
            // The cast throws if the command parameter is not ItemsViewScrolledEventArgs, so the
            // view must pass the scrolled event's args to this command.
            Xamarin.Forms.ItemsViewScrolledEventArgs scrolledArgs = (Xamarin.Forms.ItemsViewScrolledEventArgs)obj;
            Position = scrolledArgs.CenterItemIndex;
        }
        private void DoScrollToPreviousImage()
        {
            // Wraps backward: with 4 assets, Position 2 becomes 1, and Position 0 becomes 3.
            if (Assets != null && Position > 0)
                Position = Position - 1;
            else if (Position == 0)
                Position = Assets.Count() - 1;
        }

        private void DoScrollToNextImage()
        {
            if (Assets != null)
            {
                // Wraps forward: with 4 assets, Position 3 fails the 4 > 4 check and returns to 0.
                if (Assets.Count() > (Position + 1))
                    Position = Position + 1;
                else
                    Position = 0;
            }
        }

        /// <summary>
        /// Selecting an image completes at once with no other effect.
        /// </summary>
        private Task DoSelectImageAsync(Asset asset)
        {
            return Task.CompletedTask;
        }

        #endregion
    }
}
