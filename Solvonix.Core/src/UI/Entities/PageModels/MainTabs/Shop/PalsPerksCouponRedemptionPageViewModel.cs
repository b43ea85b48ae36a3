/*
 * Drives a modal that shows one perks coupon and lets the user apply it to the cart or to repeat
 * delivery. Transfer data supplies the perk type, coupon number and member id. LoadDataAsync
 * copies these into properties, then LoadDataInternalAsync fetches coupon details from the account
 * repository, choosing the endpoint by perk type, and hands them to SetUIAsync for display text,
 * accessibility strings and button visibility. The apply commands call the matching repository
 * method, post a tracking event, notify other page models through the navigation helper and
 * refetch details so button states follow the latest data. TransferredData must be set before
 * Load, because LoadDataAsync reads its PerkType before any null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Xamarin.Essentials;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.Entities.Enums.PalsPerks;
using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.UI.Resources.Strings;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop
{
    using DeviceInfo = Xamarin.Essentials.DeviceInfo;
    public class PalsPerksCouponRedemptionPageViewModel : NavigatingViewModel
    {
        #region Props
        private string _palsId;
        private PerkType _perkType;
        private string _couponTerms;
        private string _couponNumber;
        private string _couponEntitlement;
        private string _couponTitle;
        private string _instructionMessage;
        private string _couponNumberAndroidAccessibility;
        private string _couponTermsAccessibility;
        private string _couponEntitlementAccessibility;
        private bool _applyToCartVisible;
        private bool _applyToRdVisible;
        private bool _instructionMessageVisible;
        private bool _isAppliedToCart;
        private bool _isAppliedToRd;
        private bool _navigateRdVisible;
        private string _palsNumber;
        private PalsPerksCouponRedemptionTransferData _palsPerksCouponRedemptionTransferData;
        private readonly IAccountServiceRepository _accountServiceRepository;

        /// <summary>
        /// get transfer data
        /// </summary>
        public override object TransferredData
        {
            set
            {

                // Only PalsPerksCouponRedemptionTransferData is stored; any other value is
                // ignored, and no value is passed on to base.TransferredData.
                if (!(value is PalsPerksCouponRedemptionTransferData palsPerksCouponRedemptionTransferData))
                    return;
                _palsPerksCouponRedemptionTransferData = palsPerksCouponRedemptionTransferData;
            }
        }

        public string PalsId
        {
            get => _palsId;
            set => SetProperty(ref _palsId, value);
        }
        public string PalsNumber
        {
            get => _palsNumber;
            set => SetProperty(ref _palsNumber, value);
        }

        public string CouponEntitlement
        {
            get => _couponEntitlement;
            set => SetProperty(ref _couponEntitlement, value);
        }

        public string CouponNumber
        {
            get => _couponNumber;
            set => SetProperty(ref _couponNumber, value);
        }

        public string CouponTerms
        {
            get => _couponTerms;
            set => SetProperty(ref _couponTerms, value);
        }

        public string CouponTitle
        {
            get => _couponTitle;
            set => SetProperty(ref _couponTitle, value);
        }
        public string InstructionMessage
        {
            get => _instructionMessage;
            set => SetProperty(ref _instructionMessage, value);
        }

        public bool InstructionMessageVisible
        {
            get => _instructionMessageVisible;
            set => SetProperty(ref _instructionMessageVisible, value);
        }

        public bool ApplyToCartVisible
        {
            get => _applyToCartVisible;
            set => SetProperty(ref _applyToCartVisible, value);
        }

        public bool ApplyToRdVisible
        {
            get => _applyToRdVisible;
            set => SetProperty(ref _applyToRdVisible, value);
        }
        public bool IsAppliedToCart
        {
            get => _isAppliedToCart;
            set => SetProperty(ref _isAppliedToCart, value);
        }

        public bool IsAppliedToRd
        {
            get => _isAppliedToRd;
            set => SetProperty(ref _isAppliedToRd, value);
        }
        public bool NavigateRdVisible
        {
            get => _navigateRdVisible;
            set => SetProperty(ref _navigateRdVisible, value);
        }
        public string CouponNumberAndroidAccessibility
        {
            get => _couponNumberAndroidAccessibility;
            set => SetProperty(ref _couponNumberAndroidAccessibility, value);
        }
        public string CouponTermsAccessibility
        {
            get => _couponTermsAccessibility;
            set => SetProperty(ref _couponTermsAccessibility, value);
        }
        public string CouponEntitlementAccessibility
        {
            get => _couponEntitlementAccessibility;
            set => SetProperty(ref _couponEntitlementAccessibility, value);
        }

        /// <summary>
        /// Puts a space before every character, so "123" becomes " 1 2 3"; the LINQ Select call
        /// throws ArgumentNullException on null text.
        /// </summary>
        public static string SetCouponNumberAccessibility(string text) => string.Concat(text.Select(x => $" {x}"));

        #endregion

        #region Commands
        public IAsyncCommand CloseCommand { get; set; }
        public IAsyncCommand ApplyToCartCommand { get; set; }
        public IAsyncCommand ApplyToRdCommand { get; set; }
        public IAsyncCommand NavigateRdCommand { get;set; }
        #endregion

        #region Ctor
        public PalsPerksCouponRedemptionPageViewModel(
            INavigatingViewModelHelper navigatingViewModelHelper,
            IAccountServiceRepository accountServiceRepository)
            : base(navigatingViewModelHelper)
        {
            _accountServiceRepository = accountServiceRepository;
            // Load and Retry share LoadDataAsync, so a retry after an error repeats the whole load
            // from the stored transfer data.
            Load = new AsyncCommand(LoadDataAsync, allowsMultipleExecutions: true);
            Retry = new AsyncCommand(LoadDataAsync, allowsMultipleExecutions: true);
            ApplyToCartCommand = new AsyncCommand(ApplyToCartAsync, allowsMultipleExecutions: true);
            ApplyToRdCommand = new AsyncCommand(ApplyToRdAsync, allowsMultipleExecutions: true);
            NavigateRdCommand = new AsyncCommand(NavigateToRdAsync, allowsMultipleExecutions: true);
        }

        #endregion

        #region Private Methods

        private async Task LoadDataAsync()
        {
            try
            {
                // LoadCompleted is cleared first, so a reload marks the page incomplete until
                // details arrive; if anything throws it stays false and ErrorHappened handles the
                // exception.
                LoadCompleted = false;
                IsBusy = true;
                _perkType = _palsPerksCouponRedemptionTransferData.PerkType;
                CouponNumber = _palsPerksCouponRedemptionTransferData?.CouponDetails?.CouponNumber;
                PalsId = _palsPerksCouponRedemptionTransferData?.PalsId;
                // VitalCareIdText is used as a format string whose placeholder receives PalsId,
                // which may be null if the transfer data lacks it.
                PalsNumber = string.Format(AppResources.VitalCareIdText, PalsId);
                await LoadDataInternalAsync();
                ShowErrorScreen = false;
                LoadCompleted = true;
                await Task.CompletedTask;
            }
            catch (Exception exception)
            {
                ErrorHappened(exception);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task LoadDataInternalAsync(Task dependentTask = null)
        {
            // Only FoodClub uses the food-club endpoint; every other perk type, Supplies included,
            // goes to the supplies endpoint.
            var details = _perkType == PerkType.FoodClub ?
                await _accountServiceRepository.GetFoodClubCouponDetailsAsync(CouponNumber) :
                 await _accountServiceRepository.GetSuppliesClubCouponDetailsAsync(CouponNumber);
            await SetUIAsync(details);
        }
        private async Task ApplyToRdAsync()
        {
            try
            {
                IsTransparentBusy = true;
                var dict = new Dictionary<string, string>
                {
                    { "Came From", "Coupon Modal" }
                };
                var eventName = string.Empty;
                // The switch reads PerkType from the transfer data rather than _perkType. A perk
                // type outside both cases leaves eventName empty and calls no repository method,
                // yet tracking, notifications and the refetch still run.
                switch (_palsPerksCouponRedemptionTransferData?.PerkType)
                {
                    case PerkType.FoodClub:
                        eventName = "nutrition-applied-to-repeat-delivery";
                        await _accountServiceRepository.ApplyFoodClubCouponToRd(_couponNumber);
                        break;
                    case PerkType.Supplies:
                        eventName = "supplies-applied-to-repeat-delivery";
                        await _accountServiceRepository.ApplySuppliesPerksCouponToRd(_couponNumber);
                        break;
                }
                PostTracking(eventName, dict, null);
                // ShopPageViewModel gets the "RepeatDeliveryChanged" message and
                // PerksRewardsPageViewModel gets true before details are refetched;
                // ApplyToCartAsync refetches before notifying.
                NavigationHelper.SendDataToModel<PalsPerksCouponRedemptionPageViewModel, ShopPageViewModel>("RepeatDeliveryChanged");
                NavigationHelper.SendDataToModel<PalsPerksCouponRedemptionPageViewModel, PerksRewardsPageViewModel>(true);
                await LoadDataInternalAsync();
            }
            catch (Exception ex)
            {
                // The exception goes to LogExceptionAndConfirmAsync together with this method
                // itself; the finally block clears the transparent busy state whether the apply
                // succeeded or failed.
                await LogExceptionAndConfirmAsync(ex, null, ApplyToRdAsync);
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        private async Task ApplyToCartAsync()
        {
            try
            {
                IsTransparentBusy = true;
                var dict = new Dictionary<string, string>
                {
                    { "Came From", "Coupon Modal" }
                };
                var eventName = string.Empty;
                switch (_palsPerksCouponRedemptionTransferData?.PerkType)
                {
                    case PerkType.FoodClub:
                        eventName = "nutrition-applied-to-cart";
                        await _accountServiceRepository.ApplyFoodClubCouponToCart(_couponNumber);
                        break;

                    case PerkType.Supplies:
                        eventName = "supplies-applied-to-cart";
                        await _accountServiceRepository.ApplySuppliesPerksCouponToCart(_couponNumber);
                        break;
                }
                PostTracking(eventName, dict, null);
                // Refetching after the apply updates IsAppliedToCart and the button visibility
                // before CartPageViewModel receives "RefreshCart".
                await LoadDataInternalAsync();
                NavigationHelper.SendDataToModel<PalsPerksCouponRedemptionPageViewModel, CartPageViewModel>("RefreshCart");
                NavigationHelper.SendDataToModel<PalsPerksCouponRedemptionPageViewModel, PerksRewardsPageViewModel>(true);
            }
            catch (Exception ex)
            {
                // As in ApplyToRdAsync, the exception goes to LogExceptionAndConfirmAsync together
                // with this method itself.
                await LogExceptionAndConfirmAsync(ex, null, ApplyToCartAsync);
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        private async Task NavigateToRdAsync()
        {
            // IsBusy is cleared before any navigation starts, so it only spans the tracking call.
            IsBusy = true;
            var dict = new Dictionary<string, string>
            {
                { "Came From", "Coupon Modal" }
            };
            PostTracking("profile-repeat-delivery", dict, null);
            IsBusy = false;
            // The "NavigateToRd" message goes to AccountPageViewModel with
            // PerksRewardsPageViewModel as the sender type, not this class, and is sent before the
            // stack is popped to its root.
            NavigationHelper.SendDataToModel<PerksRewardsPageViewModel, AccountPageViewModel>("NavigateToRd");
            await NavigationHelper.PopToRootAsync(Navigation, false);
        }
        /// <summary>
        /// A null details object is tolerated: plain strings become null and flags become false.
        /// The two accessibility setters instead keep their previous values on null input.
        /// </summary>
        private async Task SetUIAsync(PerksCouponDetails perksCouponDetails)
        {
            CouponEntitlement = perksCouponDetails?.CouponEntitlement;
            // The entitlement is trimmed before the asterisk checks, so trailing spaces cannot
            // hide a final "*".
            SetCouponEntitlementAccessibility(perksCouponDetails?.CouponEntitlement?.Trim());
            CouponTerms = perksCouponDetails?.CouponTerms;
            SetCouponTermsAccessibility(perksCouponDetails?.CouponTerms);
            CouponTitle = perksCouponDetails?.CouponTitle;
            ApplyToCartVisible = perksCouponDetails?.ApplyToCartVisible ?? false;
            ApplyToRdVisible = perksCouponDetails?.ApplyToRdVisible ?? false;
            // The repeat-delivery link shows when the coupon can be applied to repeat delivery or
            // has already been applied there.
            NavigateRdVisible = ApplyToRdVisible || (perksCouponDetails?.IsAppliedToRd ?? false);
            // The instruction block is hidden for both null and empty instructions.
            InstructionMessageVisible = !string.IsNullOrEmpty(perksCouponDetails?.CouponInstructions);
            InstructionMessage = perksCouponDetails?.CouponInstructions;
            IsAppliedToCart = perksCouponDetails?.IsAppliedToCart ?? false;
            IsAppliedToRd = perksCouponDetails?.IsAppliedToRd ?? false;
            await Task.CompletedTask;
        }

        private void SetCouponTermsAccessibility(string input)
        {
            // Null or empty terms leave CouponTermsAccessibility at its previous value; otherwise
            // every "90" substring is removed from the text.
            if (!string.IsNullOrEmpty(input))
            {
                CouponTermsAccessibility = input.Replace("90", "");
            }
        }

        private void SetCouponEntitlementAccessibility(string input)
        {
            if (string.IsNullOrEmpty(input))
                return;

            // On Android with major OS version above 11, a trailing asterisk keeps the text and
            // appends a word: "10% off*" becomes "10% off* asterisk". On other platforms, every
            // "*" is replaced instead: "10% off*" becomes "10% offasterisk".
            if (input.EndsWith("*") && DeviceInfo.Platform == DevicePlatform.Android && DeviceInfo.Version.Major > 11)
            {
                CouponEntitlementAccessibility = $"{input} asterisk";
                return;
            }
            if (input.EndsWith("*"))
            {
                CouponEntitlementAccessibility = input.Replace("*", "asterisk");
                return;
            }
            // Text without a trailing asterisk is used unchanged, apart from the trim applied by
            // the caller.
            CouponEntitlementAccessibility = input;
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }
        #endregion
    }
}
