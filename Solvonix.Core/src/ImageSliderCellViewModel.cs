/*
 * Builds a horizontal slider's cells from one of four inputs: plain URLs, a URL-to-click-action
 * map, slider info records, or assets with a selection callback. Each constructor fills ListItems
 * with nested ImageCollectionCellViewModel cells, whose alt text announces the cell's position and
 * the swipe directions. The slider-info constructor assigns ListItems through the main-thread
 * dispatcher. On selection, ItemSelectedAsync runs the click action stored under the cell's URL,
 * then passes the matching asset to the asset callback if one was supplied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Xamarin.Forms;
using SolvonixResources = Solvonix.Core.Resources.Localization.strings;

namespace Solvonix.Core
{
    public class ImageSliderCellViewModel : BaseSliderCellViewModel
    {
        private Dictionary<string, Action> _imageToClickHandlers;
        private IEnumerable<Asset> _assets;
        private Func<Asset, Task> _assetSelected;
        private Dictionary<string, string> _imageAltItems;

        public ImageSliderCellViewModel(IEnumerable<string> imageUrls)
        {
            // These cells get no position, so their AltText ends up null, and with no handlers or
            // callback a selection does nothing.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(imageUrls.Select(c => new ImageCollectionCellViewModel(c, null)));
        }
        public override bool HandleSelection => true;

        public ImageSliderCellViewModel(Dictionary<string, Action> imageToClickHandlers)
        {
            _imageToClickHandlers = imageToClickHandlers;
            // Dictionary keys become the cell URLs, in the dictionary's enumeration order.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(imageToClickHandlers.Select(c => new ImageCollectionCellViewModel(c.Key)));
        }

        public ImageSliderCellViewModel(List<ImageSliderInfo> sliders)
        {
            _imageToClickHandlers = new Dictionary<string, Action>();
            _imageAltItems = new Dictionary<string, string>();
            foreach(var slider in sliders)
            {
                // Dictionary.Add throws ArgumentException for a repeated ImageUrl and
                // ArgumentNullException for a null one, so every slider needs a distinct, non-null
                // URL.
                _imageToClickHandlers.Add(slider.ImageUrl, slider.ClickAction);
                _imageAltItems.Add(slider.ImageUrl, slider.ImageAltText);
            }

            var cells = new List<ImageCollectionCellViewModel>();
            var ordinal = 1;
            // Equals sliders.Count, because each slider added exactly one key.
            var maxCount = _imageToClickHandlers.Count();
            foreach (var ic in _imageToClickHandlers)
            {
                var imgUrl = ic.Key;
                var clickAction = ic.Value;
                // Every URL was added to both dictionaries, so this lookup always finds an entry,
                // and a missing alt text stays null.
                var altItem = _imageAltItems.FirstOrDefault(i => i.Key == imgUrl);
                var imgAltText = altItem.Key != null ? altItem.Value : null;

                // append navigation instructions to alt text
                if (ordinal != -1 && maxCount != -1)
                {

                    string nextMsg = "left for next image";
                    string prevMsg = "right for previous image";
                    string navAppend = "";
                    // Three sliders give "…to left for next image" on 1, "…to either right for
                    // previous image or left for next image" on 2, and "…to right for previous
                    // image" on 3; a lone slider gets nothing. The text is appended to the alt
                    // text with no separator, and a null alt text becomes just the instruction.
                    if (ordinal == 1 && maxCount == 1)
                    {
                        navAppend = "";
                    }
                    else if (ordinal <= 1)
                    {
                        navAppend += "Swipe with two fingers to " + nextMsg;
                    }
                    else if (ordinal >= maxCount)
                    {
                        navAppend += "Swipe with two fingers to " + prevMsg;
                    }
                    else
                    {
                        navAppend += "Swipe with two fingers to either " + prevMsg + " or " + nextMsg;
                    }

                    imgAltText += navAppend;
                }

                // Passing the position makes the cell also build a "Product Offer n of m" text; it
                // goes to Description when the alt text is non-empty, and otherwise it becomes the
                // AltText.
                var ccell = new ImageCollectionCellViewModel(imgUrl, imgAltText, ordinal, maxCount)
                {
                    ScaleType = ScaleType.Fill
                };
                cells.Add(ccell);
                ordinal++;

            }

            Mvx.IoCProvider.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
            {
                ListItems = new MvxObservableCollection<BaseCellViewModel>(cells);
            });
        }

        public ImageSliderCellViewModel(IEnumerable<Asset> assets, Func<Asset, Task> assetSelected)
        {
            _assets = assets;
            _assetSelected = assetSelected;
            var cells = new List<ImageCollectionCellViewModel>();
            // Images and videos are numbered separately, so image, video, image gives Image 1,
            // Video 1, Image 2.
            int imageOrdinal = 0;
            int videoOrdinal = 0;
            for (int i = 0; i < assets.Count(); i++)
            {
                var asset = assets.ElementAt(i);
                var isVideo = asset.IsVideoAsset();
                var ordinal = isVideo ? ++videoOrdinal : ++imageOrdinal;
                var isFirst = i == 0;
                var isLast = i == assets.Count() - 1;
                cells.Add(new ImageCollectionCellViewModel(asset, ordinal, isFirst, isLast, isVideo));
            }
            ListItems = new MvxObservableCollection<BaseCellViewModel>(cells);
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Any other cell type throws InvalidCastException; a null item passes the cast and is
            // caught below.
            var itemModel = (ImageCollectionCellViewModel)item;
            var url = itemModel?.ImageUrl;

            if (itemModel == null || string.IsNullOrWhiteSpace(url))
            {
                // A blank URL skips both the click action and the asset callback. Video cells
                // still pass, because their URL is the play icon.
                return Task.FromResult(0);
            }

            if (_imageToClickHandlers?.ContainsKey(url) ?? false)
            {
                try
                {
                    _imageToClickHandlers[url].Invoke();
                }
                catch (Exception e)
                {
                    Mvx.IoCProvider.Resolve<ILogger>().Error(e);
                }
            }

            // Only the asset constructor sets the callback, and it also sets _assets; every other
            // form returns a completed task here.
            return _assetSelected?.Invoke(_assets.FirstOrDefault(x => x == itemModel?.Asset)) ?? Task.CompletedTask;
        }

        public class ImageCollectionCellViewModel : BaseCellViewModel
        {
            private string _imageUrl;
            private string _altText;
            private string _description;
            private ScaleType _scaleType;

            public string ImageUrl
            {
                get => _imageUrl;
                set => SetProperty(ref _imageUrl, value);
            }

            public string AltText
            {
                get => _altText;
                set => SetProperty(ref _altText, value);
            }

            public string Description
            {
                get => _description;
                set => SetProperty(ref _description, value);
            }

            public ScaleType ScaleType
            {
                get => _scaleType;
                set => SetProperty(ref _scaleType, value);
            }

            public Asset Asset { get; set; }

            public ImageCollectionCellViewModel(Asset asset, int ordinal, bool isFirst, bool isLast, bool isVideo, string imageAltText = null)
            {
                // Video cells show the play icon instead of the asset's own image.
                ImageUrl = isVideo ? ImageStrings.ic_play : asset.ImageUrl;
                if(!string.IsNullOrEmpty(imageAltText))
                {
                    AltText = imageAltText;
                }
                else
                {
                    // The third of five images gives "Product Image 3; Swipe left for next; Swipe
                    // right for previous"; a single asset gives just "Product Image 1".
                    AltText = $"Product {(isVideo ? "Video" : "Image")} {ordinal}{(isLast ? "" : "; Swipe left for next")}{(isFirst ? "" : "; Swipe right for previous")}";
                }
                Asset = asset;
            }

            public ImageCollectionCellViewModel(string imageUrl, string imageAltText = null, int itemNum = -1, int maxItems = -1)
            {
                string imageDescription = null;
                ImageUrl = imageUrl;

                // The -1 defaults mean no position was given, which leaves imageDescription null.
                if (itemNum != -1 && maxItems != -1)
                {
                    string leftRightMsg = $"Swipe right for previous; Swipe left for next";
                    if (maxItems == 1)
                    {
                        leftRightMsg = string.Empty;
                    }
                    else if (itemNum == 1)
                    {
                        leftRightMsg = $"Swipe left for next";
                    }
                    else if (itemNum == maxItems)
                    {
                        leftRightMsg = $"Swipe right for previous";
                    }
                    
                    // Position 2 of 4 keeps both directions; with one item the text becomes
                    // "Product Offer 1 of 1; " with an empty tail.
                    imageDescription = $"Product Offer {itemNum} of {maxItems}; {leftRightMsg}";
                }

                if (!string.IsNullOrEmpty(imageAltText))
                {
                    AltText = imageAltText;
                    Description = imageDescription;
                }
                else
                {
                    AltText = imageDescription;
                }
            }
        }
    }
}
