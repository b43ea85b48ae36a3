/*
 * Backs a banner page whose Load command only marks the page as loaded, without fetching anything,
 * and whose donate command posts a tracking event and then navigates back.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop
{
    public class SolvonixLoveBannerPageViewModel : NavigatingViewModel
    {
        public SolvonixLoveBannerPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(navigatingViewModelHelper)
        {
            Load = new AsyncCommand(LoadDataAsync);
            DontateNow = new AsyncCommand(DonateNowAsync);
        }

        public AsyncCommand DontateNow
        {
            get; set;
        }

        /// <summary>
        /// IsBusy is never set true here; it is only cleared in finally, alongside the loaded
        /// flags.
        /// </summary>
        private async Task LoadDataAsync()
        {
            try
            {
                LoadCompleted = true;
                ShowErrorScreen = false;

                await Task.CompletedTask;
            }
            catch (Exception e)
            {
                ErrorHappened(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }

        private async Task DonateNowAsync()
        {
            // The tracking event is posted before the page is left.
            PostTracking("solvonix-love-donate-now-clicked");
            await GoBackAsync();
        }
    }
}
