/*
 * Builds the scrollable rewards screen from one rewards record fetched through AccountService, and
 * runs the commands its cells trigger. ReloadDataAsync fetches the record into _rewards and
 * LoadViewModels turns it into cells: a points progress cell, some or all reward offers, a
 * view-more cell when offers are hidden, and the perks cells. _showAllRewards is shared between
 * building the list and the view-more command, which sets it and reloads. The spa and food club
 * enroll commands each enroll the user, post tracking events, then fetch the record again and
 * rebuild the list so the perks cells reflect the new enrollment.
 */
using Acr.UserDialogs;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public class PalsRewardOfferListViewModel : BaseListViewModel
    {
        /// <summary>
        /// Last rewards record fetched; null until the first load finishes.
        /// </summary>
        private RewardsInfo _rewards;
        private const int _numRewardsInitiallyVisible = 2;
        /// <summary>
        /// Once true it stays true, since nothing here sets it back to false, so later reloads keep
        /// listing every offer.
        /// </summary>
        private bool _showAllRewards;
        public IMvxAsyncCommand PalsToolTipCommand => _palsToolTipCommand ?? (_palsToolTipCommand = new MvxAsyncCommand(DoShowPalsToolTip));
        private IMvxAsyncCommand _palsToolTipCommand;
        public IMvxAsyncCommand ShowAllOffersCommand => _showAllOffersCommand ?? (_showAllOffersCommand = new MvxAsyncCommand(DoShowAllOffersCommand));
        private IMvxAsyncCommand _showAllOffersCommand;
        public IMvxCommand UnlockFoodClubCommand => _unlockFoodClubCommand ?? (_unlockFoodClubCommand = new MvxAsyncCommand(DoUnlockFoodClub));
        private IMvxCommand _unlockFoodClubCommand;
        public IMvxCommand UnlockSpaClubCommand => _unlockSpaClubCommand ?? (_unlockSpaClubCommand = new MvxAsyncCommand(UnLockSpaClubAsync));
        private IMvxCommand _unlockSpaClubCommand;
        /// <summary>
        /// Can run only while the loaded rewards say the user is enrolled in the food club.
        /// </summary>
        public IMvxCommand ShowFoodClubCommand => _showFoodClubCommand ?? (_showFoodClubCommand = new MvxAsyncCommand(DoShowFoodClub, () => _rewards.FoodClubEnrolled));
        private IMvxCommand _showFoodClubCommand;


        public IMvxCommand ShowSpaClubCommand => _showSpaClubCommand ?? (_showSpaClubCommand = new MvxAsyncCommand(DoShowSpaClubAsync));
        private IMvxCommand _showSpaClubCommand;
        public override bool SupportPullRefresh => true;

        public PalsRewardOfferListViewModel(IAggregatedServices aggregatedServices) :
            base(aggregatedServices)
        {
            ViewTitle = strings.Pals_Rewards;
        }

        private async Task DoSelectItemAsync(BaseCellViewModel item) => await ItemSelectedAsync(item);

        protected override async Task ReloadDataAsync()
        {
            // ReloadDataAsync itself is passed as the second argument, so a retry repeats the
            // whole fetch and rebuild.
            await GetFromApi(async () =>
            {
                _rewards = await AccountService.GetPalsRewardsOffersRedeemableAsync();
                await LoadViewModels(_rewards);
            }, ReloadDataAsync);
        }
        /// <summary>
        /// Rebuilds ListItems from scratch in a fixed order, which is the order the cells appear on
        /// screen.
        /// </summary>
        private async Task LoadViewModels(RewardsInfo rewardsInfo)
        {
            var items = new List<BaseCellViewModel>();
            PalsRewardsProgressCellViewModel progress = new PalsRewardsProgressCellViewModel(rewardsInfo.PalsNumber,
                                                                                             rewardsInfo.PalsPointsEarned,
                                                                                             rewardsInfo.PalsPointsRemaining,
                                                                                             rewardsInfo.PalsPointsMax,
                                                                                             PalsToolTipCommand);
            items.Add(progress);

            // A null offer list counts as zero offers.
            int numTotalRewards = rewardsInfo.PalsRewards?.Count ?? 0;
            if (numTotalRewards > 0)
            {
                var rewardsToAdd = new List<BaseCellViewModel>();
                int numRewardsToShow;
                // With 2 or fewer offers, every offer is listed and the flag is set so no
                // view-more cell is added.
                if (numTotalRewards <= _numRewardsInitiallyVisible)
                {
                    numRewardsToShow = numTotalRewards;
                    _showAllRewards = true;
                }
                else
                {
                    // For example, 5 offers with the flag unset lists offers 0 and 1 only.
                    numRewardsToShow = _showAllRewards ? numTotalRewards : _numRewardsInitiallyVisible;
                }

                for (int i = 0; i < numRewardsToShow; i++)
                {
                    PalsRewardOfferCellViewModel offer = new PalsRewardOfferCellViewModel(rewardsInfo.PalsRewards[i], this, AccountService, Messenger);
                    rewardsToAdd.Add(offer);
                }

                items.AddRange(rewardsToAdd);

                if (!_showAllRewards)
                {
                    // Carries the hidden count, 5 - 2 = 3 in that example, and the command that
                    // reveals the rest.
                    items.Add(new ViewMoreViewModel(numTotalRewards - _numRewardsInitiallyVisible, ShowAllOffersCommand));
                }
            }
            else
            {
                // With no offers, one offer cell built from null stands in for the offers section.
                items.Add(new PalsRewardOfferCellViewModel(null, this, AccountService, Messenger));
            }

            items.Add(new PalsPerksHeaderCellViewModel("Perks"));
            items.Add(new PalsPerksMessageCellViewModel(rewardsInfo.FoodClubValuePropositionMessage));
            items.Add(new PalsPerksGroomingCellViewModel(rewardsInfo.SpaClub, UnlockSpaClubCommand, ShowSpaClubCommand));
            // The nutrition perk cell needs both a food club record and the flag allowing the
            // bonus to show.
            if (rewardsInfo.FoodClub != null && rewardsInfo.DisplayFoodClubBonus)
            {
                items.Add(new PalsPerksNutritionCellViewModel(rewardsInfo.FoodClub, UnlockFoodClubCommand, ShowFoodClubCommand));
            }
                
            // Assigning a new collection replaces every cell at once instead of editing the old
            // list.
            ListItems = new MvvmCross.ViewModels.MvxObservableCollection<BaseCellViewModel>(items);
            await Task.CompletedTask;
        }
        private async Task DoShowPalsToolTip()
        {
            // Uses a fixed fallback text when no record is loaded or it carries no tooltip.
            string message = _rewards?.PalsRewardsTooltip ?? "Manage your pet's health & wellness needs";
            string title = "Pals Rewards";


            await UserDialogs.AlertAsync(message, title);
        }
        /// <summary>
        /// Sets the flag before reloading, so the rebuilt list skips the two-offer cap and the
        /// view-more cell.
        /// </summary>
        private async Task DoShowAllOffersCommand()
        {
            _showAllRewards = true;
            await ReloadDataAsync();
        }

        private async Task GoToShop()
        {
            await Close();
            await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel), null));
        }

        private async Task DoShowSpaClubAsync()
        {
            await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter { TileToSelect = ServicesParameter.Tile.Grooming }));
        }

        private async Task DoShowFoodClub()
        {
            await TrackEventAsync("nutrition-bonus");
            await NavigationService.Navigate<FoodClubNutritionRewardsViewModel>();
        }

        /// <summary>
        /// Does nothing and returns a completed task when no user is logged in.
        /// </summary>
        private Task UnLockSpaClubAsync()
        {
            if (AccountService.IsUserLoggedIn)
            {
                return GetFromApi(async () =>
                {
                    try
                    {
                        IsBusy = true;
                        await SpaClubService.EnrollAsync();
                        await TrackEventAsync("spa-club-enrollment");
                        // The account is fetched so the enrollment event can be tied to the user's
                        // id.
                        var user = await AccountService.GetUserAccountAsync();
                        BranchEventTrackingService.TrackEvent("Spa Club Enrolled", user, new Dictionary<string, string>
                        {
                            { "customerId", user.UserId }
                        });
                        IsBusy = false;
                        string title = "You're In!";
                        string message = "Book an appointment and get your 8th groom free.";
                        UserDialogs.AlertAsync(message, title);

                        IsBusy = true;

                        // A fresh fetch lets the grooming cell show the new spa club state.
                        _rewards = await AccountService.GetPalsRewardsOffersRedeemableAsync();
                        await LoadViewModels(_rewards);
                        IsBusy = false;
                    }
                    finally
                    {
                        // Clears the busy flag even when enrollment or the refetch throws.
                        IsBusy = false;
                    }                
                });
            }

            return Task.CompletedTask;
        }

        private Task DoUnlockFoodClub()
        {
            if (AccountService.IsUserLoggedIn)
            {
                return GetFromApi(async () =>
                {
                    try
                    {
                        IsBusy = true;
                        // Food club enrollment goes through AccountService, while spa club
                        // enrollment uses SpaClubService.
                        await AccountService.FoodClubEnrollAsync();
                        await TrackEventAsync("nutrition-bonus-enrollment");
                        var user = await AccountService.GetUserAccountAsync();
                        BranchEventTrackingService.TrackEvent("Nutrition Perk Enrolled", user, new Dictionary<string, string>
                        {
                            { "customerId", user.UserId }
                        });
                        // The list is rebuilt before navigating to the nutrition rewards screen,
                        // so this screen is current when the user returns.
                        _rewards = await AccountService.GetPalsRewardsOffersRedeemableAsync();
                        await LoadViewModels(_rewards);
                        await NavigationService.Navigate<FoodClubNutritionRewardsViewModel>();
                        IsBusy = false;
                        string title = "Way to go!";
                        string message = "Keep buying your pet high-quality nutrition so they can thrive.";
                        await UserDialogs.AlertAsync(message, title);



                    }
                    finally
                    {
                        IsBusy = false;
                    }
                    
                });
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Tags every event from this screen with the same "Came From" value so they can be grouped
        /// by source.
        /// </summary>
        private Task TrackEventAsync(string eventName)
        {
            var trackingData = new Dictionary<string, string>
                    {
                        { "Came From", "PalsRewards" },
                    };
            return TrackingService.PostTrackingEventAsync(eventName, trackingData);
        }

        /// <summary>
        /// The first load runs through the same path as pull-to-refresh.
        /// </summary>
        public override Task Initialize() => ReloadDataAsync();
    }
}
