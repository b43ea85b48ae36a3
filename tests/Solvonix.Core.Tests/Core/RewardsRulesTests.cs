using System;
using System.Globalization;
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    public class RewardsRulesTests
    {
        [Fact]
        public void APerkOffersUnlockUntilEnrolledAndCountsPunchesOnlyForMembers()
        {
            CoreTestHost.EnsureMessenger();
            // A guest is not enrolled and has no punch count, so the cell offers its button to
            // join.
            var guest = new RewardsInfo { SpaClubLabel = "Spa Club", SpaClubPunchesRemaining = null, FoodClubLabel = "Food Club" };
            var member = new RewardsInfo { SpaClubLabel = "Spa Club", SpaClubEnrolled = true, SpaClubPunches = 3, SpaClubPunchesRemaining = 2, FoodClubLabel = "Food Club", FoodClubEnrolled = true, FoodClubPunchesRemaining = 0, FoodClubRewardsAvailable = 1 };

            var locked = new PalsPerksGroomingCellViewModel(guest.SpaClub, null, null);
            Assert.True(locked.ShowButton);
            Assert.False(locked.HasPrefix);
            Assert.Null(locked.PunchesRemainingValue);

            // An enrolled member sees no button and sees the remaining punches as text.
            var grooming = new PalsPerksGroomingCellViewModel(member.SpaClub, null, null);
            Assert.False(grooming.ShowButton);
            Assert.True(grooming.HasPunches);
            Assert.Equal("2", grooming.PunchesRemainingValue);
            // With 0 punches remaining the food club shows no punch count. Its one available
            // reward still shows.
            var nutrition = new PalsPerksNutritionCellViewModel(member.FoodClub, null, null);
            Assert.False(nutrition.ShowButton);
            Assert.False(nutrition.HasPunches);
            Assert.True(nutrition.ShowAvailableRewards);
        }

        [Fact]
        public void AnOfferCellOffersLoadUntilTheOfferIsLoaded()
        {
            CoreTestHost.EnsureMessenger();
            var offer = new PalsRewardOfferRedeemable { Id = "PR-9", Amount = 5, IssueDate = new DateTime(2025, 3, 1), ExpirationDate = new DateTime(2025, 4, 30) };

            // The button reads Load until IsLoaded is set. The expiry date is written
            // month/day/year.
            var cell = new PalsRewardOfferCellViewModel(offer, null, null, null);
            Assert.Equal("Load", cell.ButtonText);
            Assert.Equal("Expires on: 04/30/2025", cell.ExpiresOnText);
            cell.IsLoaded = true;
            Assert.Equal("Loaded", cell.ButtonText);

            // A null offer gives no reward and no button. Running the apply command on it does
            // nothing and does not throw.
            var none = new PalsRewardOfferCellViewModel(null, null, null, null);
            Assert.False(none.PalsRewardExists);
            Assert.False(none.ShowButton);
            none.ApplyRewardCommand.Execute(null);
            Assert.False(none.IsLoaded);
        }

        [Fact]
        public void APreviousRewardRedeemsItselfAndOnlyAValidCouponOpensFromThePunchCard()
        {
            CoreTestHost.EnsureMessenger();
            var redeemed = -1;
            var reward = new SpaClubPunch { CouponCode = "SPA-7", CouponStatus = "valid", Promo = "Free bath", ExpirationDate = new DateTime(2025, 6, 30) };
            // The command receives the index the cell was built with, not a value from the reward.
            var cell = new SpaClubPreviousRewardCellViewModel(reward, 2, new MvxCommand<int>(i => redeemed = i));

            cell.RedeemCommand.Execute(null);
            Assert.Equal(2, redeemed);
            Assert.Equal("Expires 06/30/2025", cell.ExpirationText);
            Assert.True(reward.HasValidCoupon);
            // Only a coupon whose status is "valid" counts. An "earned" coupon on a punched card
            // does not.
            Assert.False(new SpaClubPunch { CouponCode = "SPA-8", CouponStatus = "earned", Status = "punched" }.HasValidCoupon);
            Assert.True(new SpaClubPunch { Status = "Punched" }.IsPunched);
        }
    }
}
