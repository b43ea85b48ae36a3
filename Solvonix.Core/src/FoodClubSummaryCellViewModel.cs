/*
 * Turns one FoodClubSummary into a bindable list cell and handles the tap on its link. The
 * constructor copies the summary's display fields into change-notifying properties and keeps the
 * summary itself, because the link command reads it again when tapped. On a tap, the handler picks
 * a destination from the summary's LinkAction and reward count, posts a tracking event, then
 * navigates. Tracking is always awaited before navigation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    /// <summary>
    /// Summary card whose link action decides where a tap goes; it is tracked before navigating.
    /// </summary>
    public class FoodClubSummaryCellViewModel : CompleteCareItemsBaseCellViewModel
    {
        /// <summary>
        /// Kept so the command reads LinkAction, RewardsAvailable and RedeemCouponNumber when
        /// tapped, not only at construction.
        /// </summary>
        private Solvonix.DataObjects.FoodClubSummary _summary;
        private string _title;
        private string _subTitle;
        private string _linkText;
        private bool _showAvailableRewards;
        private string _rewardsAvailableValue;

        public FoodClubSummaryCellViewModel(Solvonix.DataObjects.FoodClubSummary summary)
        {
            Tag = "SubCategoryDependentItemTag";

            _summary = summary;
            // When rewards are available, the rewards text replaces the title; for example, 2
            // rewards shows RewardsAvailableText.
            Title = summary.RewardsAvailable > 0 ? summary.RewardsAvailableText : summary.Title;
            SubTitle = summary.SubTitle;
            LinkText = summary.LinkText;
            // Any count at or below zero hides the badge and keeps the plain title, so negative
            // counts behave like zero.
            ShowAvailableRewards = summary.RewardsAvailable > 0;
            // The badge text is just the count as a string, for example 3 becomes "3".
            RewardsAvailableValue = summary.RewardsAvailable.ToString();
            CellHeightTarget = 88;
            // The async command awaits the handler, so tracking and navigation run in sequence
            // inside one execution.
            LinkSelectedCommand = new MvxAsyncCommand(HandleLinkSelectedAsync);
        }

        public string Title
        {
            get => _title;
            // SetProperty stores the value and raises PropertyChanged only when the new value
            // differs from the stored one.
            set => SetProperty(ref _title, value);
        }

        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value);
        }

        public string LinkText
        {
            get => _linkText;
            set => SetProperty(ref _linkText, value);
        }

        public bool ShowAvailableRewards
        {
            get => _showAvailableRewards;
            set => SetProperty(ref _showAvailableRewards, value);
        }

        public string RewardsAvailableValue
        {
            get => _rewardsAvailableValue;
            set => SetProperty(ref _rewardsAvailableValue, value);
        }

        public IMvxCommand LinkSelectedCommand { get; private set; }

        /// <summary>
        /// NavigateToRedeem goes straight to redemption for exactly one reward, to the rewards list
        /// for more than one, and does nothing for zero.
        /// </summary>
        private async Task HandleLinkSelectedAsync()
        {
            // Any other LinkAction value matches no case, so the tap neither tracks nor navigates.
            switch (_summary.LinkAction)
            {
                case Solvonix.DataObjects.FoodClubLinkAction.LEARN_MORE:

                    // If the tracking call throws, the exception propagates and the navigation
                    // below is skipped.
                    await TrackFoodclubEventAsync("learn-more");

                    await NavigationService.Navigate<FoodClubLearnMoreViewModel>();
                    break;
                case Solvonix.DataObjects.FoodClubLinkAction.NUTRITION_BONUS:

                    await TrackFoodclubEventAsync("nutrition-bonus");

                    await NavigationService.Navigate<FoodClubNutritionRewardsViewModel>();
                    break;
                case Solvonix.DataObjects.FoodClubLinkAction.REDEEM_COUPON:
                    // The single available coupon is identified by RedeemCouponNumber from the
                    // summary.
                    if (_summary.RewardsAvailable == 1)
                    {
                        await TrackFoodclubEventAsync("nutrition-perk-redeem");

                        // The parameter carries the coupon number and the parent view name on to
                        // the redemption screen.
                        var parameters = new FoodClubCouponRedemptionParameter(_summary.RedeemCouponNumber, ParentViewName);
                        await NavigationService.Navigate<FoodClubCouponRedemptionViewModel, FoodClubCouponRedemptionParameter>(parameters);
                    }
                    else if (_summary.RewardsAvailable > 1)
                    {
                        // More than one reward leads to the same screen and event name as
                        // NUTRITION_BONUS.
                        await TrackFoodclubEventAsync("nutrition-bonus");

                        await NavigationService.Navigate<FoodClubNutritionRewardsViewModel>();
                    }

                    // A negative count also reaches this break with nothing done.
                    break;
            }
        }

        /// <summary>
        /// Every event records the parent view under "Came From".
        /// </summary>
        private Task TrackFoodclubEventAsync(string eventName)
        {
            var eventParams = new Dictionary<string, string>
            {
                { "Came From", ParentViewName }
            };

            // The tracking service is looked up in the MvvmCross container on every call, and
            // Resolve throws if none is registered.
            return Mvx.IoCProvider.Resolve<ITrackingService>().PostTrackingEventAsync(eventName, eventParams);
        }
    }
}
