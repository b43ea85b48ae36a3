/*
 * Builds the repeat-delivery list for a signed-in user, and for a signed-out user shows a sign-in
 * prompt over an empty list. Start and five subscribed messages (sign-in status, repeat-delivery
 * changes, add-on items, checkout and cart) all lead to ReloadDataAsync. It fetches
 * repeat-delivery info and replaces ListItems with a header, at most one rewards-toggle cell and
 * one cell per delivery. The toggle cells call back into DoApplyFoodClubRewards or
 * DoApplyRewardsOnNextRepeatDelivery, which send the change through GetFromApi. Only the food-club
 * path reloads the list afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Polly;
using Polly.Retry;
using Migration.Core.Attributes;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class RepeatDeliveryViewXFViewModel : BaseListViewModel
    {
        private IMvxCommand _shopCommand;
        /// <summary>
        /// The command is built on the first read and the same instance is returned after that.
        /// </summary>
        public IMvxCommand ShopCommand => _shopCommand ?? (_shopCommand = new MvxAsyncCommand(DoHandleShop));

        private IMvxCommand _signInButtonCommand; 
        public IMvxCommand SignInButtonCommand => _signInButtonCommand ?? (_signInButtonCommand = new MvxAsyncCommand(DoSignIn));

        private bool _signInVisible; 
        public bool SignInVisible { get => _signInVisible; set => SetProperty(ref _signInVisible, value); }

        public override bool HandleSelection => true;
        public override bool HandleNavigation => true;
        public override bool SupportPullRefresh => true;
        
        /// <summary>
        /// Because the property is expression-bodied, each read asks RequestPolicyHelper for a new
        /// policy with the count 3.
        /// </summary>
        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        public RepeatDeliveryViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Repeat Delivery";
            
            // Each of these subscriptions triggers a full reload, and no handler reads the message
            // it receives.
            SubscribeForMessage<AuthenticatedStatusChanged>(OnUserChanged);
            SubscribeForMessage<RepeatDeliveryChangedMessage>(OnRepeatDeliveryChanged);
            SubscribeForMessage<RdAddOnceItemAddedMessage>(OnAddOnItemAdded);
            SubscribeForMessage<CheckoutCompleteMessage>(OnCheckoutCompletedMessage);
            SubscribeForMessage<CartChangedMessage>(OnCartChanged);
        }

        private void OnCartChanged(CartChangedMessage obj)
        {
            // The reload is not awaited, so this handler returns before the list is rebuilt.
            ReloadDataAsync().ConfigureAwait(false);
        }

        private void OnCheckoutCompletedMessage(CheckoutCompleteMessage obj)
        {
            ReloadDataAsync().ConfigureAwait(false);
        }
       
        private void OnRepeatDeliveryChanged (RepeatDeliveryChangedMessage msg)
        {
            ReloadDataAsync().ConfigureAwait(false);
        }
        private void OnAddOnItemAdded(RdAddOnceItemAddedMessage msg)
        {
            ReloadDataAsync().ConfigureAwait(false);
        }

        private async void OnUserChanged(AuthenticatedStatusChanged msg)
        {
            ReloadDataAsync().ConfigureAwait(false);
        }

        public override void Start()
        {
            base.Start();
            
            ReloadDataAsync().ConfigureAwait(false);
        }

        protected override Task ReloadDataAsync()
        {
            bool loggedIn = AccountService.IsUserLoggedIn;
            // This is set before any fetch, so the prompt shows or hides at once, even while the
            // list is still loading.
            SignInVisible = !loggedIn;

            if (loggedIn)
            {
                return GetFromApi(async () =>
                {
                    try
                    {
                        EventTimingService.StartTimingEvent("Repeat Delivery View Model Load");
                        var rdInfo = await RepeatDeliveryService.GetRepeatDeliveryInfoAsync();
                        // A null info object, a null delivery list and an empty list all end here.
                        // This also guarantees that RepeatDeliveries is non-null and non-empty
                        // further down.
                        if (rdInfo == null || (rdInfo.RepeatDeliveries?.Count ?? 0) == 0)
                        {
                            await SetListEmpty();
                            return;
                        }

                        var newItems = new List<BaseCellViewModel>();

                        // The "Your Repeat Deliveries" header
                        newItems.Add(new ItemsHeaderViewModel(strings.your_repeat_deliveries.ToTitleCase(), false));

                        // "Apply all available Pals" or "Apply all available coupons"
                        if (rdInfo.CanApplyFoodClubCoupons)
                        {
                            // Food-club coupons take precedence: when both CanApply flags are
                            // true, only this combined cell is added. It carries both applied
                            // flags and both handlers.
                            newItems.Add(new RdApplyAllCheckCellViewModel(rdInfo.PalsRewardsApplied, rdInfo.FoodClubCouponsApplied, DoApplyRewardsOnNextRepeatDelivery, DoApplyFoodClubRewards));
                        }
                        else if (rdInfo.CanApplyPalsRewards)
                        {
                            var title = strings.Apply_all_available_Pals_Rewards_on_my_next_Repeat_Delivery;
                            // The Pals state for this single toggle comes from its own service
                            // call, not from rdInfo.PalsRewardsApplied, which the combined cell
                            // uses.
                            var applyRewardsOnNextRepeatDelivery = await RepeatDeliveryService.GetPalsStatusAsync();
                            newItems.Add(new RdCheckCellViewModel(title, applyRewardsOnNextRepeatDelivery, DoApplyRewardsOnNextRepeatDelivery));
                        }
                        
                        var totalCount = 0;
                        if (rdInfo.RepeatDeliveries != null)
                        {
                            totalCount = rdInfo.RepeatDeliveries.Count();
                        }
                        // Positions are 1-based. For example, three deliveries get
                        // CurrentItemIndex values of 1, 2 and 3, each with TotalListItems set to
                        // 3.
                        newItems.AddRange(rdInfo.RepeatDeliveries.Select(x => new RepeatDeliveryItemCellViewModel(x)
                        {
                            CurrentItemIndex = rdInfo.RepeatDeliveries.IndexOf(x) + 1,
                            TotalListItems = totalCount
                        }));

                        // A new collection is assigned, so the whole list is swapped in one step
                        // rather than the bound one being edited item by item.
                        ListItems = new MvxObservableCollection<BaseCellViewModel>(newItems);
                    }
                    finally
                    {
                        // This also runs on the early empty-list return and when a call throws, so
                        // every started timing event is stopped.
                        EventTimingService.StopTimingEvent("Repeat Delivery View Model Load");
                    }
                },
                ReloadDataAsync, true, "", true);
            }

            // This is reached only when the user is logged out.
            return SetListEmpty();
        }

        private void DoApplyFoodClubRewards(bool add)
        {
            // The tracking event is posted only when adding. Removing goes straight to the service
            // call, and the list is reloaded and awaited inside the same API call.
            GetFromApi(async () =>
            {
                if (add)
                {
                    var tracking = new Dictionary<string, string> 
                    { 
                        {"Came From","RD Screen" }
                    };

                    await TrackingService.PostTrackingEventAsync("applied-to-repeat-delivery", tracking);
                }

                await RepeatDeliveryService.AddOrRemoveFoodClubCouponToRd(add);
                // The busy flag is cleared before the reload starts, not after it finishes.
                IsBusy = false;
                await ReloadDataAsync();
            }, null, true, "", false);
        }

        private Task SetListEmpty()
        {
            ListItems = new MvxObservableCollection<BaseCellViewModel>();
            // Returns an already completed task, so callers can await the empty path the same way
            // as the API path.
            return Task.FromResult(0);
        }

        private void DoApplyRewardsOnNextRepeatDelivery(bool apply)
        {
            // Saves the Pals choice without reloading, unlike DoApplyFoodClubRewards.
            GetFromApi(async () =>
            {
                await RepeatDeliveryService.SetPalsStatusAsync(apply);
            }, null, true, "", false);
        }

        private Task DoHandleShop()
        {
            // Changes the presentation with a tab hint targeting ShopViewModel instead of
            // navigating to a new view model.
            return NavigationService.ChangePresentation( new ChangeTabPresentationHint(typeof(ShopViewModel)));
        }

        protected async override Task DoSignIn()
        {
            // The login flow is told that it started from the repeat-delivery screen.
            await NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(startOfLoginFlow: LoginSource.RepeatDelivery));
        }
        
    }
}
