/*
 * Shows one Food Club coupon in a modal and lets the user apply it to the cart or to repeat
 * delivery, or go to the repeat delivery screen. Init stores the coupon number from the navigation
 * parameter and calls ReloadDataAsync, which fetches the coupon details and passes them to
 * ConfigureViewModel to fill the bound properties. Each apply command posts a tracking event,
 * starts the account-service apply call and hands that task to ReloadDataAsync, so the details are
 * fetched again only after the apply finishes. The coupon number field is the key for every fetch
 * and apply call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Xamarin.CommunityToolkit.Helpers;

namespace Solvonix.Core
{
    public class FoodClubCouponRedemptionViewModel : BaseViewModel<FoodClubCouponRedemptionParameter>
    {
        private IMvxCommand _closeCommand;
        private IMvxCommand _applyToCartCommand;
        private IMvxCommand _applyToRdCommand;
        private IMvxCommand _navigateRdCommand;

        private string _couponTerms;
        private string _couponNumber;
        private string _couponEntitlement;
        private string _couponTitle;
        private string _instructionMessage;
        private string _cameFromView;

        private bool _applyToCartVisible;
        private bool _applyToRdVisible;
        private bool _instructionMessageVisible;
        private bool _isAppliedToCart;
        private bool _isAppliedToRd;
        private bool _navigateRdVisible;

        /// <summary>
        /// Gates ReloadDataAsync: with a null or empty number no details are fetched.
        /// </summary>
        private bool HasCouponNumber => !String.IsNullOrEmpty(CouponNumber);

        IAccountService _accountService;
        DeviceInfo _deviceInfo;

        /// <summary>
        /// Each command is built on first read and cached in its backing field, so repeated reads
        /// return the same instance.
        /// </summary>
        public IMvxCommand CloseCommand => _closeCommand
            ?? (_closeCommand = new MvxAsyncCommand(DoCloseModal));

        public IMvxCommand ApplyToCartCommand => _applyToCartCommand
            ?? (_applyToCartCommand = new MvxAsyncCommand(DoApplyToCart));

        public IMvxCommand ApplyToRdCommand => _applyToRdCommand
            ?? (_applyToRdCommand = new MvxAsyncCommand(DoApplyToRd));

        public IMvxCommand NavigateRdCommand => _navigateRdCommand 
            ?? (_navigateRdCommand = new MvxAsyncCommand(DoNavigateRdCommand));

        public string CouponTerms { get => _couponTerms; set => SetProperty(ref _couponTerms, value); }
        public string CouponNumber { get => _couponNumber; set => SetProperty(ref _couponNumber, value); }
        public string CouponEntitlement { get => _couponEntitlement; set => SetProperty(ref _couponEntitlement, value); }
        public string CouponTitle { get => _couponTitle; set => SetProperty(ref _couponTitle, value); }
        public string InstructionMessage { get => _instructionMessage; set => SetProperty(ref _instructionMessage, value); }
        public bool InstructionMessageVisible { get => _instructionMessageVisible; set => SetProperty(ref _instructionMessageVisible, value); }
        public bool ApplyToCartVisible { get => _applyToCartVisible; set => SetProperty(ref _applyToCartVisible, value); }
        public bool ApplyToRdVisible { get => _applyToRdVisible; set => SetProperty(ref _applyToRdVisible, value); }
        public bool IsAppliedToCart { get => _isAppliedToCart; set => SetProperty(ref _isAppliedToCart, value); }
        public bool IsAppliedToRd { get => _isAppliedToRd; set => SetProperty(ref _isAppliedToRd, value); }
        public bool NavigateRdVisible { get => _navigateRdVisible; set => SetProperty(ref _navigateRdVisible, value); }

        public FoodClubCouponRedemptionViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "";
            _accountService = aggregatedServices.AccountService;
            _deviceInfo = aggregatedServices.PlatformService.GetDeviceInfo();
        }

        protected override Task Init(FoodClubCouponRedemptionParameter parameter)
        {
            // Writes the backing field directly, so no change notification is raised here;
            // ConfigureViewModel later sets the bound CouponNumber. A missing parameter or coupon
            // leaves it null, and ReloadDataAsync then returns a completed task without calling
            // the API.
            _couponNumber = parameter?.CouponDetails?.CouponNumber;
            _cameFromView = parameter?.CameFromView;
            return ReloadDataAsync();
        }

        private Task DoCloseModal()
        {
            return NavigationService.Close(this);
        }

        private async Task DoApplyToRd()
        {
            var parameters = new Dictionary<string, string>()
            {
                { "Came From", "Coupon Modal" }
            };
            // The tracking post is awaited before the apply call starts, so the event has already
            // been sent by the time the apply runs.
            await TrackingService.PostTrackingEventAsync("applied-to-repeat-delivery", parameters);

            // The apply task starts here but is awaited inside ReloadDataAsync, so the details
            // fetch waits for it.
            var dependentTask = _accountService.ApplyFoodClubCouponToRd(_couponNumber);
            await ReloadDataAsync(dependentTask);
        }

        private async Task DoApplyToCart()
        {
            var parameters = new Dictionary<string, string>()
            {
                { "Came From", "Coupon Modal" }
            };
            await TrackingService.PostTrackingEventAsync("applied-to-cart", parameters);

            var dependentTask = _accountService.ApplyFoodClubCouponToCart(_couponNumber);
            await ReloadDataAsync(dependentTask);
        }

        private async Task DoNavigateRdCommand()
        {
            // IsBusy covers all three navigation steps: pop back to the profile screen, switch its
            // tab with a parameter that targets repeat delivery, then push the repeat delivery
            // screen. Each step is awaited so it completes before the next begins.
            IsBusy = true;
            var parameters = new Dictionary<string, string>()
            {
                { "Came From", "Coupon Modal" }
            };
            await TrackingService.PostTrackingEventAsync("profile-repeat-delivery", parameters);
            await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(ProfileViewModel)));
            await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel)
                , new ProfileParameter { TargetViewModel = ProfileParameter.Target.RepeatDelivery }));

            await NavigationService.Navigate<RepeatDeliveryViewModel>();
            IsBusy = false;
        }

        /// <summary>
        /// When dependentTask is given, it is awaited before the details fetch and a
        /// CartChangedMessage is published for other listeners; a plain reload publishes nothing.
        /// The fetch and ConfigureViewModel run inside the base GetFromApi call.
        /// </summary>
        Task ReloadDataAsync(Task dependentTask = null)
        {
            if (!HasCouponNumber) { return Task.CompletedTask; }
            return GetFromApi(async () =>
            {
                if (dependentTask != null)
                {
                    await dependentTask;
                    Messenger.Publish(new CartChangedMessage(this));
                }

                var foodClubCouponDetails = await _accountService.GetFoodClubCouponDetailsAsync(_couponNumber);
                ConfigureViewModel(foodClubCouponDetails);
            });
        }

        /// <summary>
        /// Every property is reassigned from details; with null details the strings become null and
        /// the flags false. CouponNumber takes the number returned by the API, and the later apply
        /// and reload calls use that number through the field.
        /// </summary>
        private void ConfigureViewModel(FoodClubCouponDetails details)
        {
            CouponEntitlement = details?.CouponEntitlement;
            CouponNumber = details?.CouponNumber;
            CouponTerms = details?.CouponTerms;
            CouponTitle = details?.CouponTitle;
            ApplyToCartVisible = details?.ApplyToCartVisible ?? false;
            ApplyToRdVisible = details?.ApplyToRdVisible ?? false;
            // The repeat delivery link shows when the coupon can be applied to repeat delivery or
            // already has been: ApplyToRdVisible false with IsAppliedToRd true still gives true.
            NavigateRdVisible = ApplyToRdVisible || (details?.IsAppliedToRd ?? false);
            // The instructions panel is visible only when the instructions string is not empty.
            InstructionMessageVisible = !string.IsNullOrEmpty(details?.CouponInstructions);
            InstructionMessage = details?.CouponInstructions;
            IsAppliedToCart = details?.IsAppliedToCart ?? false;
            IsAppliedToRd = details?.IsAppliedToRd ?? false;
        }
    }
}
