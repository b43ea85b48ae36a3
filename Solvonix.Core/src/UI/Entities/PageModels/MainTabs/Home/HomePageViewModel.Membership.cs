/*
 * Handles the membership part of the home page. It loads the care membership's pets into a
 * selectable list, where the first pet starts selected and its benefits are shown. It also
 * dismisses a sub-category alert and then reloads the page data. The three remaining methods open
 * the membership web page with different redirect options. Each of those records a tracking event,
 * closes the popup and passes the id of the pet held in _selectedMembershipPet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Constants.Http;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Models.CompleteCare;
using Solvonix.Core.Entities.Models.Membership;
using Solvonix.Core.UI.Entities.Constants;
using Solvonix.Core.UI.Entities.Models.Home;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Essentials;
using Xamarin.Forms;
using NewRelic.Analytics;
using Solvonix.Core.UI.Entities.PageModels.Shared;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Home
{
    public partial class HomePageViewModel : NavigatingViewModel
    {
        private async Task LoadMembershipPetsAsync()
        {
            // The membership is stored in a field because the loop below uses it to find which
            // display model wraps the membership's first pet.
            _completeCareMembership = await _completeCareServiceRepository.GetMembershipAsync(UrlConstants.Membership, IsRefreshing);

            // A missing membership or pet list becomes an empty list, so ReplaceRange clears any
            // pets shown before.
            var membershipPetDisplayModels = _completeCareMembership?.Pets?.Select(p => new MembershipPetDisplayModel(p, OnMembershipPetSelected)) ?? new List<MembershipPetDisplayModel>();
            MembershipPets.ReplaceRange(membershipPetDisplayModels);

            if (MembershipPets.Any())
            {
                // With three pets, the models get positions 1, 2 and 3, each out of 3.
                var index = 1; // We're using this variable instead of "Linq.Select((m, i)" because "i" starts at 0 instead of 1.
                foreach (var membershipPetDisplayModel in MembershipPets)
                {
                    // The last argument is true only for the model wrapping the pet at index 0 of
                    // the membership's list, so that pet starts selected.
                    membershipPetDisplayModel.SetAccessibilityAndSelectedStates(index, membershipPetDisplayModels.Count(), _completeCareMembership?.Pets?.IndexOf(membershipPetDisplayModel.MembershipPet) == 0);
                    index++;
                }

                // Benefits are set for that same first pet, so they match the selected state set
                // above.
                SetPetMembershipTabPetBenefits(_completeCareMembership?.Pets?.FirstOrDefault());
            }

            MembershipPetsVisible = MembershipPets.Any();
            GetPalsReward();
        }

        private async Task DismissSubCategoryAlertAsync()
        {
            // Without an alert on the selected sub-category there is nothing to dismiss, and no
            // service call or refresh happens.
            if (!SelectedSubCategoryHasAlert)
                return;

            // The item with the lowest SortOrder supplies its Date as the item value for the
            // dismissal. The value is null when there are no items.
            var firstCompleteCareItem = _selectedSubCategory.CompleteCareSubCategory?.CompleteCareItems?.OrderBy(i => i.SortOrder).FirstOrDefault();
            var completeCareItemId = firstCompleteCareItem?.Date;
            var subCategoryId = _selectedSubCategory?.CompleteCareSubCategory?.Id;

            try
            {
                IsTransparentBusy = true;
                await _completeCareService.DismissSubCategoryAlertAsync(subCategoryId, completeCareItemId);
                // Reloading the data after a successful dismissal removes the alert from the page.
                await RefreshDataAsync();
            }
            catch (Exception ex)
            {
                // The busy flag is still cleared in finally after a failure.
                await LogExceptionAndConfirmAsync(ex, null, HandleCategoryDismissAlertAsync);
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        private async Task UpdatePaymentMethodOnVitalCareDashboardAsync()
        {
            PostTracking("update-payment-method-vital-care-dashboard-clicked");

            IsPopupVisible = false;

            var webViewTransferData = GetWebViewTransferData(AppResources.VitalCareText,
                ConfigFields.MembershipUrl, WebViewType.VitalCareMembership);

            // PetId is null when no membership pet is selected.
            webViewTransferData.PetId = _selectedMembershipPet?.PetReltioMasterId.ToString();
            webViewTransferData.MembershipRedirectOption = MembershipRedirectionOption.UpdatePaymentMethod;
            await NavigateToWebPageAsync(webViewTransferData, true);
        }
    
        private async Task JoinReactiveMembershipCareAsync()
        {
            PostTracking("reactive-membership-clicked");

            IsPopupVisible = false;

            var webViewTransferData = GetWebViewTransferData(AppResources.VitalCareText,
                ConfigFields.MembershipUrl, WebViewType.VitalCareMembership);

            webViewTransferData.PetId = _selectedMembershipPet?.PetReltioMasterId.ToString();
            webViewTransferData.MembershipRedirectOption = MembershipRedirectionOption.ReactiveMembershipPlan;
            await NavigateToWebPageAsync(webViewTransferData, true);
        }

        private async Task ExploreMoreFaqTileClickAsync()
        {
            PostTracking("membership-vital-care-dashboard");

            IsPopupVisible = false;

            // This method opens the dashboard web view type, while the other two open the
            // membership type.
            var webViewTransferData = GetWebViewTransferData(AppResources.VitalCareText,
                ConfigFields.MembershipUrl, WebViewType.VitalCareDashboard);

            webViewTransferData.PetId = _selectedMembershipPet?.PetReltioMasterId.ToString();
            webViewTransferData.MembershipRedirectOption = MembershipRedirectionOption.AboutYourVitalCarePlan;
            await NavigateToWebPageAsync(webViewTransferData, true);
        }
    }
}
