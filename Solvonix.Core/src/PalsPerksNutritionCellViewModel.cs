/*
 * Nutrition reward row: like the grooming row, it shows an Unlock button bound to btnAction only
 * when the account is not enrolled, with a "Disabled" hint in that case. It also exposes the
 * reward's available and redeemed coupon lists as the same list references.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PalsPerksNutritionCellViewModel : PalsPerksBaseCellViewModel
    {
        public List<FoodClubCoupon> AvailableCoupons { get; private set; }
        public List<FoodClubCoupon> RedeemedCoupons { get; private set; }

        public PalsPerksNutritionCellViewModel(FoodClubRewards foodClub, IMvxCommand btnAction, IMvxCommand showFeatureAction) 
            : base(foodClub, showFeatureAction, foodClub.Title, ImageStrings.ic_foodclub)
        {
            ShowButton = !foodClub.IsEnrolled;
            ButtonText = "Unlock";
            BtnCommand = btnAction;
            AvailableCoupons = foodClub.AvailableCoupons;
            RedeemedCoupons = foodClub.RedeemedCoupons;
            IsEnrolled = foodClub.IsEnrolled;
            HintAccessibilityText = ShowButton ? "Disabled" : ",Double tap to Activate";
        }
    }
}
