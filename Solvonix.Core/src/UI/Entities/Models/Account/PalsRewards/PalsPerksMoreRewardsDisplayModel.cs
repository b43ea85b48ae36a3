/*
 * Presents one food-club coupon as an expandable cell: a title, issue and expiry lines, and
 * qualifying products shown on demand. The constructor fills the text from the coupon and builds
 * two commands. ShowHide fills PalsOffers from the coupon's products, flips ShouldShowProducts,
 * then rebuilds the spoken cell text to match. RedeemCoupon hands the held coupon to the delegate
 * the caller supplied.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using ClubProduct = Solvonix.DataObjects.FoodClubProduct;
using PerksCoupon = Solvonix.DataObjects.FoodClubCoupon;

namespace Solvonix.Core.UI.Entities.Models.Account.PalsRewards
{
#pragma warning disable CA1416
    public class PalsPerksMoreRewardsDisplayModel : ObservableObject
    {
        private ObservableRangeCollection<PalsPerksQualifyingProductsDisplayModel> _qualifyingProducts;
        private ObservableRangeCollection<PalsPerksQualifyingProductsDisplayModel> _palsOffers;
        private bool _shouldShowProducts;
        /// <summary>
        /// Held for the object's lifetime so both commands act on the coupon given at construction.
        /// </summary>
        private readonly PerksCoupon _perksCoupon;
        private readonly Func<PerksCoupon, Task> _redeemTask;
        private string _issuedOnText;
        private string _expiresOnText;
        private string _cellAccessibilityText;
        private string _couponTitle;
        
        public bool ShouldShowProducts
        {
            get => _shouldShowProducts;
            set => SetProperty(ref _shouldShowProducts, value);
        }

        public string CouponTitle
        {
            get => _couponTitle;
            set => SetProperty(ref _couponTitle, value);
        }

        public string ExpiresOnText
        {
            get => _expiresOnText;
            set => SetProperty(ref _expiresOnText, value);
        }

        public string IssuedOnText
        {
            get => _issuedOnText;
            set => SetProperty(ref _issuedOnText, value);
        }

        public string CellAccessibilityText
        {
            get => _cellAccessibilityText;
            set => SetProperty(ref _cellAccessibilityText, value);
        }

        public ObservableRangeCollection<PalsPerksQualifyingProductsDisplayModel> QualifyingProducts
        {
            get => _qualifyingProducts;
            set => SetProperty(ref _qualifyingProducts, value);
        }

        public ObservableRangeCollection<PalsPerksQualifyingProductsDisplayModel> PalsOffers
        {
            get => _palsOffers;
            set => SetProperty(ref _palsOffers, value);
        }
        
        public AsyncCommand RedeemCoupon { get; }

        public AsyncCommand ShowHide { get; }

        public PalsPerksMoreRewardsDisplayModel(PerksCoupon coupon, Func<PerksCoupon, Task> redeemTask)
        {
            _perksCoupon = coupon;
            _redeemTask = redeemTask;

            // The coupon must not be null, since its members are read directly. The dates are
            // appended in their default string form after a colon and a space.
            CouponTitle = coupon.CouponTitle;
            IssuedOnText = AppResources.IssuedOn + ": " + coupon.IssueDate;
            ExpiresOnText = AppResources.ExpiresOn + ": " + coupon.ExpirationDate;
            // Runs while ShouldShowProducts is still false, so a new cell announces the
            // view-qualifying-purchases text with the collapsed suffix.
            SetAccessibilityText();
            ShowHide = new AsyncCommand(ShowHideAsync);
            RedeemCoupon = new AsyncCommand(RedeemCouponAsync);
        }

        private void SetAccessibilityText()
        {
            // Both parts follow ShouldShowProducts, joined by a comma. Expanded gives the
            // qualified-purchases text plus the expanded phrase; collapsed gives the
            // view-qualifying-purchases text plus the collapsed phrase.
            string cellAccessibilityText = ShouldShowProducts ? AppResources.QualifiedPurchasesText : AppResources.ViewQualifyingPurchasesText;
            CellAccessibilityText = cellAccessibilityText + "," + (ShouldShowProducts ? AppResources.CurrentlyExpandedText : AppResources.CurrentlyCollapsedText);
        }

        private Task RedeemCouponAsync()
        {
            // Passes the stored coupon to the caller's redeem function; no state on this model
            // changes.
            return _redeemTask?.Invoke(_perksCoupon);
        }

        private Task ShowHideAsync()
        {
            // Created on first use so that ReplaceRange below has a collection to fill.
            if (PalsOffers == null) PalsOffers = new ObservableRangeCollection<PalsPerksQualifyingProductsDisplayModel>();
            // Without qualifying products the cell never toggles, so it stays collapsed and its
            // accessibility text is unchanged.
            if (!_perksCoupon.HasQualifyingProducts) return Task.CompletedTask;

            var offers = new System.Collections.Generic.List<PalsPerksQualifyingProductsDisplayModel>();
            // Positions are 1-based and paired with the total: three products give (1,3), (2,3)
            // and (3,3).
            int i = 1;
            foreach (ClubProduct item in _perksCoupon.QualifyingProducts)
            {
                offers.Add(new PalsPerksQualifyingProductsDisplayModel(item, i, _perksCoupon.QualifyingProducts.Count));
                i++;
            }

            // The list is rebuilt and replaced on every tap, both when expanding and when
            // collapsing.
            PalsOffers.ReplaceRange(offers);
            // Must come before SetAccessibilityText, which reads the toggled flag.
            ShouldShowProducts = !ShouldShowProducts;
            SetAccessibilityText();

            return Task.CompletedTask;
        }
    }
}
