/*
 * Shows one food club coupon as a list row. The constructor copies the coupon's number, title and
 * dates into bindable properties. The two dates are shown only through prefixed text properties.
 * RedeemCommand posts a tracking event tagged with the parent view, then navigates to the
 * redemption screen with the coupon number.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public class FoodClubCouponCellViewModel : BaseCellViewModel
    {
        /// <summary>
        /// The coupon number is kept only to build the redemption parameter and is not exposed for
        /// binding.
        /// </summary>
        private string _couponNumber;
        private string _title;
        private string _issuedOn;
        private string _expiresOn;
        private bool _showingQualifyingProducts;
        private IMvxCommand _redeemCommand;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// Private, so views read the date only through IssuedOnText. It is assigned only in the
        /// constructor.
        /// </summary>
        private string IssuedOn
        {
            get => _issuedOn;
            set => SetProperty(ref _issuedOn, value);
        }

        public string IssuedOnText => "Issued on: " + IssuedOn;

        private string ExpiresOn
        {
            get => _expiresOn;
            set => SetProperty(ref _expiresOn, value);
        }

        public string ExpiresOnText => "Expires on: " + ExpiresOn;

        public bool ShowingQualifyingProducts
        {
            get => _showingQualifyingProducts;
            set => SetProperty(ref _showingQualifyingProducts, value);
        }

        /// <summary>
        /// Created on first read and cached, so every later read returns the same command.
        /// </summary>
        public IMvxCommand RedeemCommand => _redeemCommand ?? (_redeemCommand = new MvxAsyncCommand(DoRedeemAsync));

        public FoodClubCouponCellViewModel(Solvonix.DataObjects.FoodClubCoupon coupon)
        {
            _couponNumber = coupon.CouponNumber;
            Title = coupon.CouponTitle;
            IssuedOn = coupon.IssueDate;
            ExpiresOn = coupon.ExpirationDate;
            ShowingQualifyingProducts = false;
        }

        private async Task DoRedeemAsync()
        {
            // The "Came From" entry records which parent view the redeem tap came from.
            var eventParams = new Dictionary<string, string>
            {
                { "Came From", ParentViewName }
            };

            // The tracking post is awaited, so navigation starts only after it completes.
            await Mvx.IoCProvider.Resolve<ITrackingService>().PostTrackingEventAsync("nutrition-perk-redeem", eventParams);

            var parameters = new FoodClubCouponRedemptionParameter(_couponNumber, ParentViewName);
            await NavigationService.Navigate<FoodClubCouponRedemptionViewModel, FoodClubCouponRedemptionParameter>(parameters);
        }
    }
}
