/*
 * Shows one redeemed product as an expandable row. The constructor formats the product's date and
 * price, sets a fixed title and starts collapsed with the plus image. ToggleExpandedCommand flips
 * IsExpanded and swaps StateImage between the plus and minus images.
 */
using Acr.UserDialogs;
using FFImageLoading.Transformations;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class FoodClubRedeemedCouponCellViewModel : BaseCellViewModel
    {
        private bool _isExpanded;
        private string _redeemedDate;
        private string _redeemedTitle;
        private string _redeemedFullName;
        private string _redeemedPrice;

        private string _stateImage;

        public FoodClubRedeemedCouponCellViewModel(Solvonix.DataObjects.FoodClubProduct redeemedProduct)
        {
            ToggleExpandedCommand = new MvxCommand(DoToggleExpanded);
            IsExpanded = false;
            StateImage = ImageStrings.ic_plus_expand;
            // "MM/dd/yyyy" pads month and day to two digits. The qualifying product cell uses
            // unpadded "M/d/yyyy".
            RedeemedDate = redeemedProduct.Date.ToString("MM/dd/yyyy");
            RedeemedTitle = "REDEEMED PRODUCT";
            RedeemedFullName = redeemedProduct.Name;
            RedeemedPrice = redeemedProduct.Price.AsUSDollars();
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public string RedeemedDate
        {
            get => _redeemedDate;
            set => SetProperty(ref _redeemedDate, value);
        }

        public string RedeemedTitle
        {
            get => _redeemedTitle;
            set => SetProperty(ref _redeemedTitle, value);
        }

        public string RedeemedFullName
        {
            get => _redeemedFullName;
            set => SetProperty(ref _redeemedFullName, value);
        }

        public string RedeemedPrice
        {
            get => _redeemedPrice;
            set => SetProperty(ref _redeemedPrice, value);
        }

        public string StateImage
        {
            get => _stateImage;
            set => SetProperty(ref _stateImage, value);
        }

        public IMvxCommand ToggleExpandedCommand { get; private set; }

        /// <summary>
        /// Each branch sets both IsExpanded and StateImage so the image matches the state. Setting
        /// IsExpanded directly through its public setter skips this and leaves StateImage
        /// unchanged.
        /// </summary>
        private void DoToggleExpanded()
        {
            if (IsExpanded)
            {
                IsExpanded = false;
                StateImage = ImageStrings.ic_plus_expand;
            }
            else
            {
                IsExpanded = true;
                StateImage = ImageStrings.ic_minus_collapse;
            }
        }
    }
}
