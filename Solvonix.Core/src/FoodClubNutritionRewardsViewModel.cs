/*
 * Builds the scrollable cell list for a nutrition rewards screen from a rewards response fetched
 * through AccountService, and exposes commands for shopping, redeeming and explaining missing
 * purchases. Initialize and RefreshViewAsync both lead to ReloadDataAsync, which fetches the
 * response only for a logged-in user and then calls LoadViewModels to rebuild ListItems from
 * scratch. LoadViewModels also stores the top coupon's number, which DoRedeemReward later reads.
 * Toggling a coupon's qualifying products changes that coupon inside the held response and
 * rebuilds the whole list, so the toggle lasts until the next fetch replaces the response.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class FoodClubNutritionRewardsViewModel : BaseListViewModel
    {
        private FoodClubResponse _rewards;
        private IMvxCommand _shopCommand;
        private IMvxCommand _redeemCommand;
        private IMvxCommand _findOutWhyCommand;
        private User _userInfo;

        private string TopCouponNumber { get; set; }

        /// <summary>
        /// Each command is created on first access and cached, so every rebuild of the list hands
        /// the same command instances to its cells.
        /// </summary>
        public IMvxCommand ShopCommand => _shopCommand = _shopCommand ?? new MvxAsyncCommand(DoNavigateToShop);
        public IMvxCommand RedeemCommand => _redeemCommand = _redeemCommand ?? new MvxAsyncCommand(DoRedeemReward);
        public IMvxCommand FindOutWhyCommand => _findOutWhyCommand = _findOutWhyCommand ?? new MvxAsyncCommand(DoFindOutWhy);

        private bool _isSigninCreateAccountVisible;
        public bool IsSigninCreateAccountVisible
        {
            get => _isSigninCreateAccountVisible;
            set => SetProperty(ref _isSigninCreateAccountVisible, value);
        }

        private bool _IsPalsInfoAvailable;

        public bool IsPalsInfoAvailable
        {
            get { return this._IsPalsInfoAvailable; }
            set { this.SetProperty(ref this._IsPalsInfoAvailable, value); }
        }

        private string _viewTitle;
        public override string ViewTitle
        {
            get => this._viewTitle;
            set => this._viewTitle = value;
        }

        public FoodClubNutritionRewardsViewModel(IAggregatedServices aggregatedServices)
            : base(aggregatedServices)
        {
            ViewTitle = "Nutrition Perk";
        }

        public override Task Initialize()
        {
            return RefreshViewAsync();
        }

        public Task RefreshViewAsync()
        {
            return ReloadDataAsync();
        }

        protected override Task ReloadDataAsync()
        {
            // When logged out nothing is fetched and ListItems keeps whatever it held before.
            if (AccountService.IsUserLoggedIn)
            {
                return GetFromApi(async () =>
                {
                    _rewards = await AccountService.GetFoodClubRewardsAsync();
                    LoadViewModels();
                }, ReloadDataAsync, true, "", true, true, null, null, 0);
            }
            return Task.CompletedTask;
        }

        private void LoadViewModels()
        {
            // A null TopCoupon leaves TopCouponNumber null, which makes the redeem command do
            // nothing.
            TopCouponNumber = _rewards.TopCoupon?.CouponNumber;

            var cellItems = new List<BaseCellViewModel>();

            cellItems.Add(new FoodClubHeaderCellViewModel("Nutrition") { AccessibilityText = "Nutrition header" });

            cellItems.Add(new FoodClubProgressTrackingCellViewModel(_rewards, ShopCommand, RedeemCommand));

            // The threshold is more than one because the first available coupon is skipped below;
            // a null list counts as zero. For example, 3 coupons add the header and 2 coupon
            // cells, while 1 coupon adds no coupon section at all.
            if ((_rewards.AvailableCoupons?.Count ?? 0) > 1)
            {
                cellItems.Add(new FoodClubCouponsHeaderCellViewModel());

                var availableCoupons = _rewards.AvailableCoupons.Skip(1);

                foreach (var coupon in availableCoupons)
                {
                    cellItems.Add(new FoodClubCouponCellViewModel(coupon) { ParentViewName = "NutritionBonus" });

                    // Coupons with qualifying products get a show/hide row; the product rows
                    // themselves appear only while the coupon's flag is on.
                    if (coupon.HasQualifyingProducts)
                    {
                        if (coupon.QualifyingProductsVisible)
                        {
                            cellItems.Add(new TextCellViewModel("QUALIFIED PURCHASES",
                                                                Colors.White, Colors.SolvonixNewDarkGray,
                                                                13, true));

                            foreach (FoodClubProduct product in coupon.QualifyingProducts)
                            {
                                cellItems.Add(new FoodClubQualifyingProductCellViewModel(product));
                            }
                        }

                        // The second argument is the inverse of the visibility flag. The command
                        // flips the flag and rebuilds the list, so the row's state always matches
                        // the last rebuild.
                        cellItems.Add(new ViewMoreLessViewModel(new MvxCommand(() => ToggleQualifyingProducts(coupon)), !coupon.QualifyingProductsVisible, "VIEW QUALIFYING PURCHASES"));
                    }
                }
            }

            cellItems.Add(new FoodClubFindQualifyingPurchasesCellViewModel(FindOutWhyCommand) { AccessibilityText = "Find Out Why, link" });

            if (_rewards?.RedeemedCoupons?.Any() == true)
            {
                cellItems.Add(new FoodClubRedeemedListCellViewModel(_rewards.RedeemedCoupons));
            }

            cellItems.Add(new FoodClubRewardsTermsAndConditionsCellViewModel { AccessibilityText = "Terms and conditions, link" });

            // A new collection replaces the old one instead of being modified in place, so bound
            // views see the whole list swapped at once.
            ListItems  = new MvxObservableCollection<BaseCellViewModel>(cellItems);
        }

        private void ToggleQualifyingProducts(FoodClubCoupon coupon)
        {
            // The flag lives on the coupon object inside _rewards, so the rebuild that follows
            // reads the new value.
            coupon.QualifyingProductsVisible = !coupon.QualifyingProductsVisible;
            LoadViewModels();
        }

        private Task DoCancel()
        {
            return Task.CompletedTask;
        }

        private Task DoEditProfile()
        {
            return NavigationService.Navigate<EditProfileViewModel>();
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            return Task.CompletedTask;
        }

        private async Task DoRedeemReward()
        {
            // A null or empty top coupon number means neither tracking nor navigation happens.
            if (!string.IsNullOrEmpty(TopCouponNumber))
            {
                // The tracking event is awaited before navigation starts, so it is posted before
                // the redemption screen opens.
                await TrackRedeemEventAsync();
                var param = new FoodClubCouponRedemptionParameter(TopCouponNumber, "NutritionBonus");
                await NavigationService.Navigate<FoodClubCouponRedemptionViewModel, FoodClubCouponRedemptionParameter>(param);
            }
            else
            {
                await Task.CompletedTask;
            }
        }

        private Task TrackRedeemEventAsync()
        {
            var dictTrackingParams = new Dictionary<string, string>()
            {
                { "Came From", "NutritionBonus" }
            };

            return TrackingService.PostTrackingEventAsync("nutrition-perk-redeem", dictTrackingParams);
        }

        private Task DoFindOutWhy()
        {
            var reason = FoodClubReason.GetStaticData();
            // The static reason data is given the PalsNumber from the most recently fetched
            // rewards before it is passed to the next screen.
            reason.PalsNumber = _rewards.PalsNumber;

            return NavigationService.Navigate<FoodClubNotSeeingPurchasesViewModel, FoodClubNotSeeingPurchasesParameter>(new FoodClubNotSeeingPurchasesParameter(reason));
        }

        private Task DoNavigateToShop()
        {
            // Switches to the Shop tab through a presentation hint rather than pushing a new
            // screen.
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
        }
    }
}
