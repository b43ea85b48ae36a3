/*
 * Runs the two actions on the Nutrition Perk info screen: enrolling in the perk and viewing the
 * rewards offers. Each action checks AccountService.IsUserLoggedIn. A logged-out user is sent to
 * login first, and the flow goes on to the next screen only if the account is enrolled after
 * login. Tracking events from here go through TrackEventAsync, which tags them as coming from this
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Xamarin.CommunityToolkit.Helpers;

namespace Solvonix.Core
{
    public class FoodClubLearnMoreViewModel : BaseViewModel
    {
        private string _progressImage;
        public IMvxCommand UnlockFoodClubCommand { get; private set; }
        
        public IMvxCommand ShowPalsBenefitsCommand { get; private set; }
        
        public string ProgressImage
        {
            get => _progressImage;
            set => SetProperty(ref _progressImage, value);
        }

        public FoodClubLearnMoreViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Nutrition Perk";
            UnlockFoodClubCommand = new MvxAsyncCommand(DoUnlockFoodClubAsync);
            ShowPalsBenefitsCommand = new MvxAsyncCommand(DoShowPalsBenefitsAsync);
            ProgressImage = "https://images.example/app_assets/progress/progress_0.png";
        }


        private async Task DoShowPalsBenefitsAsync()
        {
            // Logged-in users go straight to the offers list.
            if (AccountService.IsUserLoggedIn)
            {
                await TrackEventAsync("pals-rewards");
                await NavigationService.Navigate<PalsRewardOfferListViewModel>();
            }
            else
            {
                var parameter = new LoginParameter(LoginSource.FoodClub);

                // Surface login only when needed
                var result = await NavigationService.Navigate<LoginParameter, LoginResult>(typeof(LoginViewModel), parameter);

                // A null LoginResult or one that is not logged in ends the command with no further
                // action, and so does an account that is not enrolled.
                if ( result != null && result.IsLoggedIn )
                {
                    FoodClubResponse rewards = await AccountService.GetFoodClubRewardsAsync();

                    if (rewards.IsEnrolled)
                    {
                        // This screen is closed before the offers list is pushed, and the event is
                        // tracked after the close.
                        await Close();

                        await TrackEventAsync("pals-rewards");
                        await NavigationService.Navigate<PalsRewardOfferListViewModel>();
                    }
                }
            }
        }

        private async Task DoUnlockFoodClubAsync()
        {
            if (AccountService.IsUserLoggedIn)
            {
                // Enrollment runs inside the base GetFromApi call in this order: enroll, track,
                // reload the user account, then send the enrolled event with the user's id as
                // customerId.
                await GetFromApi(async () =>
                {
                    string title = "Way to go!";
                    string message = "Keep buying your pet high-quality nutrition so they can thrive.";

                    await AccountService.FoodClubEnrollAsync();

                    await TrackEventAsync("nutrition-bonus-enrollment");

                    User user = await AccountService.GetUserAccountAsync(true);

                    BranchEventTrackingService.TrackEvent("Nutrition Perk Enrolled", 
                        user, new Dictionary<string,string> { { "customerId", user.UserId } });

                    // IsBusy is cleared before the alert, which waits until the user dismisses it.
                    // Only after that does the screen close and the rewards screen open.
                    IsBusy = false;
                    
                    await UserDialogs.AlertAsync(message, title);
                    
                    await Close();

                    await NavigationService.Navigate<FoodClubNutritionRewardsViewModel>();
                });
            }
            else
            {
                // The logged-out path never calls FoodClubEnrollAsync. It continues only when the
                // account that logged in is already enrolled, and it tracks "nutrition-bonus"
                // instead of the enrollment event.
                var parameter = new LoginParameter(LoginSource.FoodClub);

                // Surface login only when needed
                var result = await NavigationService.Navigate<LoginParameter, LoginResult>(typeof(LoginViewModel), parameter);

                if ( result != null && result.IsLoggedIn )
                {
                    FoodClubResponse rewards = await AccountService.GetFoodClubRewardsAsync();

                    if (rewards.IsEnrolled)
                    {
                        await Close();

                        await TrackEventAsync("nutrition-bonus");
                        await NavigationService.Navigate<FoodClubNutritionRewardsViewModel>();
                    }
                }
            }
        }

        Task TrackEventAsync(string eventName)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "Came From", "LearnMore" }
            };
            return TrackingService.PostTrackingEventAsync(eventName, parameters);
        }
    }
}
