/*
 * Builds one redeemed-coupon cell per coupon, from each coupon's RedeemedProduct and in input
 * order, and exposes them as RedeemedCells.
 */
using System.Collections.Generic;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class FoodClubRedeemedListCellViewModel : BaseCellViewModel
    {
        private List<FoodClubRedeemedCouponCellViewModel> _redeemedCells;

        public List<FoodClubRedeemedCouponCellViewModel> RedeemedCells 
        {
            get => _redeemedCells;
            set => SetProperty(ref _redeemedCells, value);
        }

        public FoodClubRedeemedListCellViewModel(List<FoodClubCoupon> redeemedCoupons)
        {
            var cells = new List<FoodClubRedeemedCouponCellViewModel>();
            // An empty input list gives an empty RedeemedCells list.
            foreach (var coupon in redeemedCoupons)
            {
                cells.Add(new FoodClubRedeemedCouponCellViewModel(coupon.RedeemedProduct));
            }
            // The list is assigned once, after it is fully built, so bindings get a single change
            // notification.
            RedeemedCells = cells;
        }
    }
}
