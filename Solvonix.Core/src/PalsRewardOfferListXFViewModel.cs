/*
 * Builds the cell list for a Pals rewards screen from one rewards fetch: a points progress cell,
 * then reward offers (two at first, plus a "view more" cell, or all once expanded), then perk
 * cells for grooming and, when offered, nutrition. The latest fetched RewardsInfo is kept in
 * _rewards and read by the tooltip and by the food club command's can-execute check. The
 * enrollment commands do nothing unless the user is logged in; otherwise they enroll, log tracking
 * events, fetch the rewards again and rebuild the list. Initialize starts the first load.
 */
#pragma warning disable CS4014
using System;
using MvvmCross.ViewModels;
using Acr.UserDialogs;
using Migration.Core.Attributes;
using System.Collections.Generic;
using Solvonix.DataObjects;
using System.Threading.Tasks;
using Solvonix.Core.Resources.Localization;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class PalsRewardOfferListXFViewModel : BaseListViewModel
    {
        /// <summary>
        /// Latest rewards from the account service; null until the first load completes.
        /// </summary>
        private RewardsInfo _rewards;
        /// <summary>
        /// Once set to true it is never reset here, so every later reload shows all offers.
        /// </summary>
        private bool _showAllRewards;
        private const int _numRewardsInitiallyVisible = 2;

        private IMvxAsyncCommand _palsToolTipCommand;
        public IMvxAsyncCommand PalsToolTipCommand => _palsToolTipCommand ??= new MvxAsyncCommand(DoShowPalsToolTip);

        private IMvxAsyncCommand _showAllOffersCommand;
        public IMvxAsyncCommand ShowAllOffersCommand => _showAllOffersCommand ??= new MvxAsyncCommand(DoShowAllOffersCommand);

        private IMvxCommand _unlockFoodClubCommand;
        public IMvxCommand UnlockFoodClubCommand => _unlockFoodClubCommand ??= new MvxAsyncCommand(DoUnlockFoodClub);

        private IMvxCommand _unlockSpaClubCommand;
        public IMvxCommand UnlockSpaClubCommand => _unlockSpaClubCommand ??= new MvxAsyncCommand(UnLockSpaClubAsync);

        private IMvxCommand _showFoodClubCommand;
        /// <summary>
        /// Can execute only when the last fetched rewards report food club enrollment.
        /// </summary>
        public IMvxCommand ShowFoodClubCommand => _showFoodClubCommand ??= new MvxAsyncCommand(DoShowFoodClub, () => _rewards.FoodClubEnrolled);

        private IMvxCommand _showSpaClubCommand;
        public IMvxCommand ShowSpaClubCommand => _showSpaClubCommand ??= new MvxAsyncCommand(DoShowSpaClubAsync);

        public override bool SupportPullRefresh => true;

        public PalsRewardOfferListXFViewModel(IAggregatedServices aggregatedServices)
            : base(aggregatedServices) => ViewTitle = strings.Pals_Rewards;

        private async Task DoSelectItemAsync(BaseCellViewModel item) => await ItemSelectedAsync(item);

        /// <summary>
        /// Each reload fetches the rewards again and rebuilds every cell; the second callback
        /// passed to GetFromApi calls ReloadDataAsync again.
        /// </summary>
        protected override async Task ReloadDataAsync() => await GetFromApi(async () =>
        {
            _rewards = await AccountService.GetPalsRewardsOffersRedeemableAsync();
            await LoadViewModels(_rewards);
        }, () => ReloadDataAsync(), true, "", true, true);

        private async Task LoadViewModels(RewardsInfo rewardsInfo)
        {
            var items = new List<BaseCellViewModel>();

            var palsPointsCell = new PalsRewardsProgressCellViewModel(rewardsInfo.PalsNumber, rewardsInfo.PalsPointsEarned,
                                    rewardsInfo.PalsPointsRemaining, rewardsInfo.PalsPointsMax, PalsToolTipCommand);
            items.Add(palsPointsCell);

            // A null offer list counts as zero offers, leading to the placeholder branch below.
            var numOffers = rewardsInfo.PalsRewards?.Count ?? 0;

            if (numOffers > 0)
            {
                var palsOffersList = new List<BaseCellViewModel>();

                var numDisplayed = 0;
                // With 1 or 2 offers all are shown and the flag is set, so no "view more" cell
                // appears. With 5 offers and no expansion, 2 are shown and the "view more" cell
                // reports 5 - 2 = 3 remaining.
                if (numOffers <= _numRewardsInitiallyVisible)
                {
                    numDisplayed = numOffers;
                    _showAllRewards = true;
                }
                else
                {
                    numDisplayed = _showAllRewards ? numOffers : _numRewardsInitiallyVisible;
                }

                // Takes the first numDisplayed offers in the order the service returned them.
                for (var i = 0; i < numDisplayed; i++)
                {
                    var palsRewardOfferCellViewModel = new PalsRewardOfferCellXFViewModel(rewardsInfo.PalsRewards[i], this,
                        AccountService, Messenger);
                    palsOffersList.Add(palsRewardOfferCellViewModel);
                }

                items.AddRange(palsOffersList);

                // Reached only in the collapsed case, where numOffers is above the limit, so
                // countRemains is always positive.
                if (!_showAllRewards)
                {
                    var countRemains = numOffers - _numRewardsInitiallyVisible;
                    var viewMoreItem = new ViewMoreViewModel(countRemains, ShowAllOffersCommand);
                    items.Add(viewMoreItem);
                }
            }
            else
            {
                // With no offers, a single offer cell built with a null offer stands in the
                // offers' place.
                items.Add(new PalsRewardOfferCellXFViewModel(null, this, AccountService, Messenger));
            }

            items.Add(new PalsPerksHeaderCellViewModel("Perks"));

            items.Add(new PalsPerksMessageCellViewModel(rewardsInfo.FoodClubValuePropositionMessage));

            // The grooming cell is always added; the nutrition cell below needs both a FoodClub
            // object and DisplayFoodClubBonus.
            items.Add(new PalsPerksGroomingCellViewModel(rewardsInfo.SpaClub, UnlockSpaClubCommand, ShowSpaClubCommand));

            if (rewardsInfo.FoodClub != null && rewardsInfo.DisplayFoodClubBonus)
                items.Add(new PalsPerksNutritionCellViewModel(rewardsInfo.FoodClub, UnlockFoodClubCommand, ShowFoodClubCommand));

            // Replaces the whole collection rather than changing the existing one, so the view is
            // rebound to the new cells.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(items);

            // The method contains no other await; this line only keeps it asynchronous.
            await Task.CompletedTask;
        }

        private async Task DoShowPalsToolTip()
        {
            // Falls back to a fixed message before the first load or when the service sends no
            // tooltip.
            var message = _rewards?.PalsRewardsTooltip ?? "Manage your pet's health & wellness needs";
            var title = "Pals Rewards";

            await UserDialogs.AlertAsync(message, title);
        }

        private async Task DoShowAllOffersCommand()
        {
            // Sets the flag before reloading so the rebuilt list shows every offer; this also
            // fetches the rewards from the service again.
            _showAllRewards = true;
            await ReloadDataAsync();
        }

        private async Task GoToShop()
        {
            await Close();
            await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
        }

        private async Task DoShowSpaClubAsync()
        {
            await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter() { TileToSelect = ServicesParameter.Tile.Grooming }));
        }

        private async Task DoShowFoodClub()
        {
            await TrackEventAsync("nutrition-bonus");
            await NavigationService.Navigate<FoodClubNutritionRewardsViewModel>();
        }

        /// <summary>
        /// When no user is logged in, a completed task is returned and nothing is enrolled. The
        /// finally block clears IsBusy even if enrollment or a fetch throws.
        /// </summary>
        private Task UnLockSpaClubAsync() => AccountService.IsUserLoggedIn ? GetFromApi(async () =>
        {
            try
            {
                IsBusy = true;
                await SpaClubService.EnrollAsync();
                await TrackEventAsync("spa-club-enrollment");
                var user = await AccountService.GetUserAccountAsync(true);
                // The fresh user account supplies the customer id sent with the enrollment event.
                this.BranchEventTrackingService.TrackEvent("Spa Club Enrolled", user, new Dictionary<string, string>()
                {
                    { "customerId",  user.UserId },
                });
                IsBusy = false;

                var title = "You're In!";
                var message = "Book an appointment and get your 8th groom free.";
                UserDialogs.AlertAsync(message, title);

                IsBusy = true;
                _rewards = await AccountService.GetPalsRewardsOffersRedeemableAsync();
                await LoadViewModels(_rewards);
                IsBusy = false;
            }
            finally
            {
                IsBusy = false;
            }

        }, null, false, "", false, true) : Task.CompletedTask;

        /// <summary>
        /// Same guard and busy handling as the spa club command, but it navigates to the nutrition
        /// rewards screen after rebuilding the list. The alert is awaited, so it appears only after
        /// that navigation has finished.
        /// </summary>
        private Task DoUnlockFoodClub() => AccountService.IsUserLoggedIn ? GetFromApi(async () =>
        {
            try
            {
                IsBusy = true;
                await AccountService.FoodClubEnrollAsync();
                await TrackEventAsync("nutrition-bonus-enrollment");
                var user = await AccountService.GetUserAccountAsync(true);
                this.BranchEventTrackingService.TrackEvent("Nutrition Perk Enrolled", user, new Dictionary<string, string>()
                {
                    { "customerId",  user.UserId },
                });

                _rewards = await AccountService.GetPalsRewardsOffersRedeemableAsync();
                await LoadViewModels(_rewards);
                await NavigationService.Navigate<FoodClubNutritionRewardsViewModel>();
                IsBusy = false;

                var title = "Way to go!";
                var message = "Keep buying your pet high-quality nutrition so they can thrive.";
                await UserDialogs.AlertAsync(message, title);
            }
            finally
            {
                IsBusy = false;
            }
        }, null, false, "", false, true) : Task.CompletedTask;

        /// <summary>
        /// Every event from this screen carries "Came From" = "PalsRewards" so it can be traced
        /// back to this screen.
        /// </summary>
        private Task TrackEventAsync(string eventName)
        {
            var dic = new Dictionary<string, string>()
            {
                ["Came From"] = "PalsRewards"
            };

            return TrackingService.PostTrackingEventAsync(eventName, dic);
        }

        public override Task Initialize() => ReloadDataAsync();
    }
}
