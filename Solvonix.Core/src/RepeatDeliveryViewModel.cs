/*
 * Lists the signed-in user's repeat deliveries, with an optional rewards row at the top.
 * Authentication, repeat delivery, add-on, checkout and cart messages all call ReloadDataAsync,
 * which rebuilds the list from the service. Signed-out users get an empty list and a visible
 * sign-in prompt. The commands switch to the shop tab or open login.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MvvmCross.Commands;
using MvvmCross.ViewModels;

using Solvonix.Core.Resources.Localization;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Polly.Retry;

namespace Solvonix.Core
{
	public class RepeatDeliveryViewModel : BaseListViewModel
	{
		IMvxCommand _shopCommand;
		IMvxCommand _signInButtonCommand;

		public IMvxCommand ShopCommand => _shopCommand ?? (_shopCommand = new MvxAsyncCommand(DoHandleShop));
		public IMvxCommand SignInButtonCommand => _signInButtonCommand ?? (_signInButtonCommand = new MvxAsyncCommand(DoSignIn));
		public override bool HandleSelection => true;
		public override bool HandleNavigation => true;
		public override bool SupportPullRefresh => true;
		/// <summary>
		/// Set by ReloadDataAsync to the opposite of the login state.
		/// </summary>
		public bool SignInVisible
		{
			get => _signInVisible;
			set => SetProperty(ref _signInVisible, value);
		}

		protected override AsyncRetryPolicy Policy
		{
			get { return RequestPolicyHelper.Retry(3); }
		}

		bool _signInVisible;

		public RepeatDeliveryViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
			ViewTitle = "Repeat Delivery";
			//reload data any time user changes
			SubscribeForMessage<AuthenticatedStatusChanged>(OnUserChanged);
			SubscribeForMessage<RepeatDeliveryChangedMessage>(OnRepeatDeliveryChanged);
			SubscribeForMessage<RdAddOnceItemAddedMessage>(OnAddOnItemAdded);
			SubscribeForMessage<CheckoutCompleteMessage>(OnCheckoutCompletedMessage);
			SubscribeForMessage<CartChangedMessage>(OnCartChanged);
		}

		void OnCartChanged(CartChangedMessage obj)
		{
			ReloadDataAsync();
		}

		void OnCheckoutCompletedMessage(CheckoutCompleteMessage obj)
		{
			ReloadDataAsync();
		}

		void OnRepeatDeliveryChanged(RepeatDeliveryChangedMessage msg)
		{
			ReloadDataAsync();
		}

		void OnAddOnItemAdded(RdAddOnceItemAddedMessage msg)
		{
			ReloadDataAsync();
		}

		async void OnUserChanged(AuthenticatedStatusChanged msg)
		{
			ReloadDataAsync();
		}

		public override void Start()
		{
			base.Start();
			// Start triggers the first load, and the message handlers trigger later ones.
			ReloadDataAsync();
		}

		protected override Task ReloadDataAsync()
		{
			var isUserLoggedIn = AccountService.IsUserLoggedIn;
			// Updated before any API call, so the prompt shows even when a load fails.
			SignInVisible = !isUserLoggedIn;
			if (isUserLoggedIn)
			{
				return GetFromApi(async () =>
				{
					// The finally block stops the timing event even if the load throws.
					try
					{
						EventTimingService.StartTimingEvent("Repeat Delivery View Model Load");
						var rdInfo = await RepeatDeliveryService.GetRepeatDeliveryInfoAsync();
						// A null result or zero deliveries clears the list.
						if (rdInfo == null || (rdInfo.RepeatDeliveries?.Count ?? 0) == 0)
						{
							//user has no repeat deliveries so show empty result
							await SetListEmpty();
						}
						else
						{
							var newItems = new List<BaseCellViewModel>();

							newItems.Add(new ItemsHeaderViewModel(Localization.strings.your_repeat_deliveries.ToTitleCase(), false)
							{
								AccessibilityText = $"{Localization.strings.your_repeat_deliveries.ToTitleCase()} header"
							});

							// Food club eligibility takes precedence and shows one cell with both
							// applied flags. Pals-only eligibility shows a single check cell whose
							// state is fetched separately. With neither, there is no rewards row.
							if (rdInfo.CanApplyFoodClubCoupons)
							{
								newItems.Add(new RdApplyAllCheckCellViewModel(rdInfo.PalsRewardsApplied,
																			  rdInfo.FoodClubCouponsApplied,
																			  DoApplyRewardsOnNextRepeatDelivery,
																			  DoApplyFoodClubRewards));
							}
							else if (rdInfo.CanApplyPalsRewards)
							{
								var title = Localization.strings.Apply_all_available_Pals_Rewards_on_my_next_Repeat_Delivery;

								var palsApplied = await RepeatDeliveryService.GetPalsStatusAsync();
								newItems.Add(new RdCheckCellViewModel(title, palsApplied, DoApplyRewardsOnNextRepeatDelivery));
							}

                            //calculate total count
                            int totalCount = 0;
							if (rdInfo.RepeatDeliveries != null)
							{ totalCount = rdInfo.RepeatDeliveries.Count(); }

							// Each cell gets its 1-based position and the total, so three
							// deliveries read 1 of 3, 2 of 3 and 3 of 3.
							newItems.AddRange(rdInfo.RepeatDeliveries.Select(x => new RepeatDeliveryItemCellViewModel(x) { CurrentItemIndex = rdInfo.RepeatDeliveries.IndexOf(x) + 1, TotalListItems = totalCount }));
							ListItems = new MvxObservableCollection<BaseCellViewModel>(newItems);

						}
					}
					finally
					{
						EventTimingService.StopTimingEvent("Repeat Delivery View Model Load");
					}
				}, ReloadDataAsync, true, "", true);
			}
			else
			{
				return SetListEmpty();
			}
		}

		void DoApplyFoodClubRewards(bool add)
		{
			// Posts the tracking event only when adding. It then updates the coupon, clears IsBusy
			// and reloads, so the check cell shows the new server state.
			GetFromApi(async () =>
			{
				if (add)
				{
					//user just checked apply on next repeat delivery tracking event
					var properties = new Dictionary<string, string>
					{
						{"Came From", "RD Screen" },
					};
					await TrackingService.PostTrackingEventAsync("applied-to-repeat-delivery", properties);
				}

				await RepeatDeliveryService.AddOrRemoveFoodClubCouponToRd(add);
				IsBusy = false;
				await ReloadDataAsync();
			});
		}

		Task SetListEmpty()
		{
			ListItems = new MvxObservableCollection<BaseCellViewModel>();
			// Returns an already completed task, so callers can await it like a real load.
			return Task.FromResult(0);
		}

		void DoApplyRewardsOnNextRepeatDelivery(bool apply)
		{
			// Only saves the Pals flag; the list is not reloaded.
			GetFromApi(async () =>
			{
				await RepeatDeliveryService.SetPalsStatusAsync(apply);
			});
		}

		Task DoHandleShop()
		{
			// Switches to the shop tab with a presentation hint instead of pushing a new page.
			return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
		}

		protected override Task DoSignIn()
		{
			// Login is tagged with the RepeatDelivery source. Signing in raises
			// AuthenticatedStatusChanged, which reloads this list.
			return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(null, LoginSource.RepeatDelivery));
		}
	}
}
