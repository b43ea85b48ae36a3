/*
 * Shows the earlier grooming rewards that the punch-card page hands over, as a list, and opens a
 * coupon page for one of them. The list arrives through TransferredData, and Load turns it into
 * display rows. RedeemCommand maps a row's zero-based index back into that same stored list, so
 * the list must stay unchanged between loading and redeeming.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Services;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Services;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Services
{
    public class GroomingPerkPreviousRewardsPageViewModel : NavigatingViewModel
    {
        private const string ExpirationDateFormat = "MM/dd/yyyy";
        List<SpaClubPunch> _transferData;

        public GroomingPerkPreviousRewardsPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(navigatingViewModelHelper)
        {
            PreviousRewardListItems = new ObservableRangeCollection<GroomingPerkPreviousRewardDisplayModel>();
            Load = new AsyncCommand(LoadDataAsync);
            RedeemCommand = new AsyncCommand<int>(RedeemCouponAsync);
        }

        public ObservableRangeCollection<GroomingPerkPreviousRewardDisplayModel> PreviousRewardListItems { get; }
        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand<int> RedeemCommand { get; }
        
        public override object TransferredData 
        { 
            set
            {
                // Anything other than a List<SpaClubPunch>, including null, fails the pattern and
                // returns, so the list stored earlier stays in place.
                if (!(value is List<SpaClubPunch> transferData)) return;

                _transferData = transferData;
            }
        }

        private async Task LoadDataAsync()
        {
            IsBusy = true;
            LoadCompleted = false;

            // The count falls back to 0 when no list was passed, so the title ends in a number
            // such as "(0)" or "(3)".
            Title = $"{AppResources.PreviousRewardsAvailableText} ({_transferData?.Count ?? 0})";
            // With nothing to show, the rows are cleared and LoadCompleted stays false.
            if (_transferData.IsNull() || _transferData.Count == 0)
            {
                PreviousRewardListItems.Clear();
                IsBusy = false;
                return;
            }
            PreviousRewardListItems.ReplaceRange(GetPreviousRewardMenuItemsList(_transferData));

            ShowErrorScreen = false;
            LoadCompleted = true;
            IsBusy = false;
            await Task.CompletedTask;
        }

        private async Task RedeemCouponAsync(int itemIndex)
        {
            // itemIndex is a zero-based position in _transferData, the same value
            // GetPreviousRewardMenuItemsList stores as ItemIndex.
            var punch = _transferData[itemIndex];
            await NavigationHelper.NavigateModalAsync<GroomingPerkCouponPageViewModel>(Navigation, punch, false);
        }

        private IEnumerable<GroomingPerkPreviousRewardDisplayModel> GetPreviousRewardMenuItemsList(List<SpaClubPunch> previousRewards)
        {
            // The Select is lazy and runs when ReplaceRange enumerates it. For three rewards the
            // rows get ItemIndex 0, 1 and 2, TotalListItems 3, and automation ids ending in 1, 2
            // and 3. The expiry uses the invariant culture, so it reads as month/day/year digits
            // whatever the device language.
            var previousRewardsList = previousRewards.Select(previousReward => new GroomingPerkPreviousRewardDisplayModel
            {
                ExpirationText = $"{AppResources.ExpiresText} {previousReward.ExpirationDate.ToString(ExpirationDateFormat, CultureInfo.InvariantCulture)}",
                CouponTerms = previousReward.Promo,
                ItemIndex = previousRewards.IndexOf(previousReward),
                TotalListItems = previousRewards.Count,
                CellAutomationId = $"{AppResources.Cell}{previousRewards.IndexOf(previousReward) + 1}"
            });
            return previousRewardsList;
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }
    }
}
