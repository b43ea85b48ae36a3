/*
 * Builds the cart screen as one flat list of cell view models from a CartAggregate, and handles
 * cart edits, promo codes, rewards, pickup store changes, sign-in and checkout. Nearly every
 * change takes the same path: a CartService call returns a new CartAggregate, RefreshViewAsync
 * stores it in _cartAggregate, UpdateListItemsAsync rebuilds ListItems from scratch, and a
 * CartRefreshedMessage is published. Service calls run inside the base GetFromApi, often with a
 * second delegate that calls the same method again. Messenger subscriptions set up in the
 * constructor let other screens push new carts, cadence changes and store picks into this path.
 * Apple Pay goes from the pay sheet to a token exchange, then order placement and the confirmation
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Polly.Retry;
using Xamarin.Essentials;

namespace Solvonix.Core
{
	public class CartViewModel : BaseListViewModel, IMultipleSubscribers
	{
		/// <summary>
		/// Page opened by DoShowWebViewWidget as the holiday shipping terms.
		/// </summary>
		private const string DefaultHolidayShippingWebUrl = "https://www.store.example/shop/en/store/s/app-holiday-shipping-terms";

		public string RemovedFromCartText { get { return strings.was_removed_from_your_cart; } }
		public string AddItBackText { get { return strings.add_it_back; } }

		/// <summary>
		/// Each command property creates its command on first read and caches it in the backing
		/// field, so every binding gets the same instance.
		/// </summary>
		private IMvxCommand _cancelCommand;
		public IMvxCommand CancelCommand
		{
			get
			{
				return _cancelCommand ?? (_cancelCommand = new MvxCommand(DoCancel));
			}
		}

		private IMvxCommand _shopCommand;
		public IMvxCommand ShopCommand
		{
			get
			{
				return _shopCommand ?? (_shopCommand = new MvxAsyncCommand(DoShowProducts));
			}
		}

		private IMvxCommand<string> _onProductListingSelectedCommand;
		public IMvxCommand<string> OnProductListingSelectedCommand
		{
			get
			{
				return _onProductListingSelectedCommand ??
					   (_onProductListingSelectedCommand = new MvxAsyncCommand<string>(OnListingSelected));
			}
		}

		private IMvxCommand _secureCheckoutCommand;
		public IMvxCommand SecureCheckoutCommand
		{
			get
			{
				return _secureCheckoutCommand ?? (_secureCheckoutCommand = new MvxCommand(OnCheckoutButtonClicked));
			}
		}

		private IMvxCommand _addItBackCommand;
		public IMvxCommand AddBackCommand
		{
			get { return _addItBackCommand ?? (_addItBackCommand = new MvxAsyncCommand(AddBackToCart)); }
		}

		private IMvxCommand _changeBopusStoreCommand;
		public IMvxCommand ChangeBopusStoreCommand
		{
			// The instance is an MvxAsyncCommand<string>, so the string it is executed with is
			// passed to DoChangeBopusStore as the product sku.
			get { return _changeBopusStoreCommand ?? (_changeBopusStoreCommand = new MvxAsyncCommand<string>(DoChangeBopusStore)); }
		}

		private IMvxCommand _showHolidayDeliveryTermsCommand;
		public IMvxCommand ShowHolidayDeliveryTermsCommand
		{
			get { return _showHolidayDeliveryTermsCommand ?? (_showHolidayDeliveryTermsCommand = new MvxAsyncCommand(DoShowWebViewWidget)); }
		}

		/// <summary>
		/// Unlike the lazily built commands above, this one is created once in the constructor.
		/// </summary>
		public ICommand PayWithAppleCommand { get; private set; }

		/// <summary>
		/// Stays false until ExpandPalsRewards or ApplyAllPalsRewards sets it. Nothing here sets it
		/// back to false, so once true it stays true for this instance. While false,
		/// LoadPalsRewards shows at most five reward cells plus an expand cell.
		/// </summary>
		private bool _showAllPalsOffers = false;

		/// <summary>
		/// Set by RemoveCartItem before the delete call. Read by UpdateListItemsAsync to add the
		/// "add it back" cell. Cleared only after AddBackToCart has re-added the product.
		/// </summary>
		private InCartProduct _lastItemRemovedFromCart;
		/// <summary>
		/// Latest cart state, replaced only in RefreshViewAsync. It is null until the first refresh
		/// finishes, so Cart and _currentCart are null until then.
		/// </summary>
		private CartAggregate _cartAggregate;
		private RxInfoStore _rxInfoStore;

		public override bool HandleSelection
		{
			get { return true; }
		}

		protected override AsyncRetryPolicy Policy
		{
			get { return RequestPolicyHelper.Retry(3); }
		}

		private Cart _currentCart
		{
			get { return _cartAggregate?.Cart; }
		}

		public Cart Cart
		{
			get { return _currentCart; }
		}

		private bool _isEmptyCartViewShowing;
		public bool IsEmptyCartViewShowing
		{
			get { return _isEmptyCartViewShowing; }
			set { SetProperty(ref _isEmptyCartViewShowing, value); }
		}

		private bool _canCheckout;
		public bool CanCheckout
		{
			get { return _canCheckout; }
			set { SetProperty(ref _canCheckout, value); }
		}

		private bool _isApplePayButtonVisible;
		public bool IsApplePayButtonVisible
		{
			get { return _isApplePayButtonVisible; }
			set { SetProperty(ref _isApplePayButtonVisible, value); }
		}

		/// <summary>
		/// Cart changes and pickup store changes published elsewhere go straight to
		/// RefreshViewAsync and BopusStoreChanged. A cadence change first makes an update call and
		/// then refreshes.
		/// </summary>
		public CartViewModel(IAggregatedServices aggregatedServices, RxInfoStore rxInfoStore) : base(aggregatedServices)
		{
			ViewTitle = strings.Cart.ToTitleCase();
			_rxInfoStore = rxInfoStore;
			SubscribeForMessage<CartItemRepeatCadenceChangedMessage>(OnRepeatCadenceChanged, true, true);
			SubscribeForMessage<CartChangedMessage>(CartChanged);
			SubscribeForMessage<BopusStoreChangedMessage>(BopusStoreChanged);

			PayWithAppleCommand = new MvxAsyncCommand(DoPayWithAppeAsync);
		}

		/// <summary>
		/// Logged in: checkout in Apple Pay mode when the cart needs more info, otherwise the pay
		/// sheet directly. Guest with repeat delivery items: Apple Pay login first, and ShowLogin
		/// opens the pay sheet only after a successful login. Any other guest follows the same info
		/// check as a logged-in user. Example: a guest with no repeat delivery items and
		/// ApplePayRequiresInfo false goes straight to ShowApplePay. The method reads _currentCart
		/// without a null check, so it relies on a cart already being loaded.
		/// </summary>
		private async Task DoPayWithAppeAsync()
		{
			if (AccountService.IsUserLoggedIn)
			{
				if (_currentCart.ApplePayRequiresInfo)
				{
					await ShowCheckout(true);
				}
				else
				{
					ShowApplePay();
				}
			}
			else if (CartHasRepeatDeliveryItems())
			{
				await ShowLogin(true);
			}
			else if (_currentCart.ApplePayRequiresInfo)
			{
				await ShowCheckout(true);
			}
			else
			{
				ShowApplePay();
			}
		}

		private void ShowApplePay()
		{
			// The service is resolved on every call. The sheet gets a getter, so it reads whatever
			// cart is current when it asks. The returned task is discarded, so the command
			// completes without waiting for the sheet.
			_ = Mvx.IoCProvider.Resolve<IApplePayService>().ShowPaySheet(() => _currentCart, CompleteApplePayment, true);
		}

		/// <summary>
		/// Exchanges the pay sheet blob for payment tokens, then places the order with the
		/// addresses the sheet supplied. Both steps run in one GetFromApi call with no retry
		/// delegate.
		/// </summary>
		private Task CompleteApplePayment(string applePayBlob, ShippingAddrress shippingAddress, Address billingAddress)
		{
			return GetFromApi(async () =>
			{
				var tokens = await PaymentService.GetTokensForAuthenticatedPaymentDataAsync(applePayBlob);
				await DoPlaceOrderAsync(tokens, shippingAddress, billingAddress);
			});
		}

		private async Task DoPlaceOrderAsync(GetTokensForAuthenticatedPaymentDataResponse token, ShippingAddrress shippingAddress, Address billingAddress)
		{
			// For a logged-in user, the account email replaces the email on both addresses when it
			// is non-empty. Guests keep the email that came from the pay sheet.
			if (AccountService.IsUserLoggedIn)
			{
				var user = await AccountService.GetUserAccountAsync(true);
				if (!string.IsNullOrEmpty(user.Email))
				{
					shippingAddress.Email = user.Email;
					billingAddress.Email = user.Email;
				}
			}

			// A card type named "visa" in any letter case maps to VISA. Any other name goes
			// through Enum.Parse, which is case-sensitive and throws ArgumentException when no
			// member matches. The token comes from the first entry of token.Tokens, and First
			// throws when that list is empty.
			var paymentMethod = new PaymentMethod
			{
				FullName = billingAddress.Name.FullName,
				Expiration = GetExpirationFromString(token.ExpirationDate),
				PaymentMethodType = token.CardType.Name.ToLower() == "visa" ? PaymentMethodType.VISA : Enum.Parse<PaymentMethodType>(token.CardType.Name),
				Mask = token.AccountNumberLastFour,
				Token = new Token
				{
					Account = token.Tokens.First().TokenValue,
					Type = token.Tokens.First().TokenType
				},
				Address = billingAddress,
				IsApplePay = true,
				CvvRespCode = "false",
				AvsRespCode = string.Empty
			};
			var summary = await CartService.PlaceApplePayOrderAsync(_currentCart, paymentMethod, shippingAddress, "cart");
			var offers = await ContentService.GetOffersAsync();
			// Takes the first offer positioned for confirmation. The result is null when offers is
			// null or none matches.
			var offer = offers?.Where(x => x.Position == OfferPosition.CONFIRMATION)?.FirstOrDefault();
			// A CREATE_USER offer is dropped for users who are already logged in.
			// WasCurbsideCheckout is true only when a pickup person exists and is flagged for
			// curbside.
			var parameter = new CartConfirmationParameter
			{
				OrderSummaryParameter = new OrderSummaryParameter(summary, summary.PromoCodesApplied, false),
				Offer = offer?.AppAction == OfferAppAction.CREATE_USER && AccountService.IsUserLoggedIn ? null : offer,
				WasCurbsideCheckout = _currentCart.BopusPickupPerson != null && _currentCart.BopusPickupPerson.CurbsideBopusOrder,
				HasSameDayOrders = _currentCart.HasSameDayDeliveryProducts
			};
			await NavigationService.Navigate<CartConfirmationParameter>(typeof(CheckoutConfirmationViewModel), parameter);
			// This method has not reassigned _cartAggregate, so the tracked promo codes, shipments
			// and curbside flag come from the cart as it was when payment was made.
			BranchEventTrackingService.TrackCheckout(AccountService.UserEmail, AccountService.UserPals,
					summary.OrderConfirmationNumber, summary.Subtotal, summary.Taxes, summary.Shipping,
					_currentCart.PromoCodesApplied?.Select(x => x.Code).ToList(), _currentCart.Shipments, _currentCart.BopusPickupPerson?.CurbsideBopusOrder ?? false);
			// A fire-and-forget reload of the cart on the thread pool. Its result is not assigned
			// here. Errors are logged, so they never reach the caller, which has already navigated
			// away.
			_ = Task.Run(async () =>
			 {
				 try
				 {
					 await CartService.GetCartAsync();
				 }
				 catch (Exception ex)
				 {
					 Logger.Error(ex, nameof(DoPlaceOrderAsync));
				 }
			 });
		}

		/// <summary>
		/// Reads the first two characters as the month and the next four as the year, and returns
		/// the first day of that month. Null or empty input gives DateTime.MinValue. Input shorter
		/// than six characters makes Substring throw ArgumentOutOfRangeException, and non-digit
		/// text makes int.Parse throw FormatException.
		/// </summary>
		private DateTime GetExpirationFromString(string expirationDate)
		{
			if(string.IsNullOrEmpty(expirationDate))
			{
				return DateTime.MinValue;
			}
			var month = int.Parse(expirationDate.Substring(0, 2));
			var year = int.Parse(expirationDate.Substring(2, 4));
			return new DateTime(year, month, 1);
		}

		/// <summary>
		/// Lets outside code receive the CartRefreshedMessage that RefreshViewAsync publishes after
		/// each rebuild.
		/// </summary>
		public void SubscribeForCartRefresh(Action<CartRefreshedMessage> onCartRefreshed)
		{
			SubscribeForMessage(onCartRefreshed);
		}

		/// <summary>
		/// This is an async void message handler, so its exceptions are not returned to the
		/// publisher. A null message or parameter is ignored. Otherwise the item's order id and
		/// filled options go to UpdateRdCadenceAsync, and the returned aggregate is displayed.
		/// </summary>
		private async void OnRepeatCadenceChanged(CartItemRepeatCadenceChangedMessage obj)
		{
			if (obj?.Parameter == null)
			{
				return;
			}
			await GetFromApi(async () =>
			{
				var selectedPropertyValues = obj.Parameter;
				var resp = await CartService.UpdateRdCadenceAsync(selectedPropertyValues.OrderItemId,
															  selectedPropertyValues.PurchasingOptionsFilled);
				await RefreshViewAsync(resp);
			});
		}

		/// <summary>
		/// No aggregate is passed, so the reload always fetches the cart from CartService.
		/// </summary>
		protected override Task ReloadDataAsync()
		{
			return RefreshViewAsync();
		}

		/// <summary>
		/// When the message carries no aggregate, RefreshViewAsync fetches one.
		/// </summary>
		protected async void CartChanged(CartChangedMessage obj)
		{
			await RefreshViewAsync(obj.Parameter);
		}

		/// <summary>
		/// The body is empty and base.Dispose is not called, so no disposal work runs from this
		/// override.
		/// </summary>
		public override void Dispose()
		{

		}

		/// <summary>
		/// Looks for the first cart cell whose filled option FieldId is "PickUpInStore" (in any
		/// case) and whose sku matches the store's sku. It records the new store id on that product
		/// and sends a quantity update carrying the id. The update task is not awaited; the view
		/// refresh happens inside UpdateCartQuantityAsync. A null store or no matching cell does
		/// nothing.
		/// </summary>
		private void BopusStoreChanged(BopusStoreChangedMessage message)
		{
			var store = message?.Parameter;
			if (store == null) { return; }
			InCartProduct bopusItem = ListItems?.OfType<CartItemCellViewModel>().Where(i =>
				i.Model?.PurchasingOptionsFilled?.FieldId?.Equals(
					"PickUpInStore", StringComparison.OrdinalIgnoreCase) == true)
				.Where(i => i.Model?.Sku == store.BopusProductSku)
				.Select(i => i.Model)?.FirstOrDefault();
			if (bopusItem != null)
			{
				bopusItem.StoreId = store.Id;

				UpdateCartQuantityAsync(bopusItem, store.Id);
			}
		}

		/// <summary>
		/// Starts the first load without awaiting it, so Start returns before the cart is shown.
		/// </summary>
		public override void Start()
		{
			base.Start();
			RefreshViewAsync();
		}

		/// <summary>
		/// The finally block stops the timing event even when Close throws.
		/// </summary>
		private void DoCancel()
		{
			try
			{
				EventTimingService.StartTimingEvent("Cancel Cart Action");
				Close();
			}
			finally
			{
				EventTimingService.StopTimingEvent("Cancel Cart Action");
			}
		}

		/// <summary>
		/// The finally block runs as soon as Navigate returns its task, so the timing event
		/// measures only the start of the navigation. The same holds for the other
		/// navigate-and-time methods below.
		/// </summary>
		protected override Task DoSignIn()
		{
			try
			{
				EventTimingService.StartTimingEvent("Navigate Cart -> Sign In Action");
				return NavigationService.Navigate<LoginParameter>(typeof(LoginViewModel), new LoginParameter(LoginSource.Cart));
			}
			finally
			{
				EventTimingService.StopTimingEvent("Navigate Cart -> Sign In Action");
			}
		}

		/// <summary>
		/// With no aggregate passed, it fetches one from CartService. It then stores the aggregate,
		/// rebuilds the list, publishes CartRefreshedMessage, and prunes the analytics settings.
		/// The retry delegate captures the same cartAggregate variable, so after a successful fetch
		/// a retry reuses the fetched aggregate instead of fetching again.
		/// </summary>
		public Task RefreshViewAsync(CartAggregate cartAggregate = null)
		{
			return GetFromApi(async () =>
			{
				try
				{
					EventTimingService.StartTimingEvent("Cart View Model Load");
					if (cartAggregate == null)
					{
						cartAggregate = await CartService.GetCartAsync();
					}
					_cartAggregate = cartAggregate;
					await UpdateListItemsAsync(_cartAggregate);
					// Published after ListItems has been replaced, so subscribers reading Cart see
					// the new state.
					Messenger.Publish(new CartRefreshedMessage(this));
					UpdateCompleteCareAnalytics();
				}
				finally
				{
					EventTimingService.StopTimingEvent("Cart View Model Load");
				}
			}, () => RefreshViewAsync(cartAggregate));
		}

		/// <summary>
		/// Keeps only the stored complete-care analytics products that are still in the cart, then
		/// writes the object back to Settings. It returns early when there is no stored object, no
		/// stored products, or no cart shipments.
		/// </summary>
		private void UpdateCompleteCareAnalytics()
		{
			var completeCareAnalytics = Settings.CompleteCareCheckoutAnalytics;
			if (completeCareAnalytics == null)
			{
				return;
			}
			if ((completeCareAnalytics.Products?.Count() ?? 0) == 0)
			{
				return;
			}
			// Flattens every shipment into one list of non-null products.
			var cartProducts = _cartAggregate.Cart?.Shipments?.SelectMany(s => s?.Products?.Where(p => p != null))?.ToList();
			if (cartProducts == null) return;
			// The loop walks backwards so that RemoveAt never shifts an index it has not visited
			// yet. Example: stored [A, B, C] with A and C in the cart; i=2 keeps C, i=1 removes B,
			// i=0 keeps A, leaving [A, C]. A null stored entry is removed unless some cart product
			// has a null Id.
			for (int i = completeCareAnalytics.Products.Count - 1; i >= 0; i--)
			{
				if (!cartProducts.Any(p => p.Id == completeCareAnalytics.Products[i]?.ProductId))
				{
					completeCareAnalytics.Products.RemoveAt(i);
				}
			}
			Settings.CompleteCareCheckoutAnalytics = completeCareAnalytics;
		}

		/// <summary>
		/// Builds a new collection and assigns it to ListItems once. The empty check uses
		/// CartService.CartCount, not cartResp. An empty cart shows the empty cell, saved items,
		/// then the add-back cell. A non-empty cart shows banner, items, add-back, saved items,
		/// promo codes, rewards, terms, order summary, then recommendations.
		/// </summary>
		private Task UpdateListItemsAsync(CartAggregate cartResp)
		{
			return GetFromApi(async () =>
			{
				var newItems = new MvxObservableCollection<BaseCellViewModel>();
				// True whenever a removed item has not been added back yet, which is what triggers
				// the add-back cell.
				var hasRecentlyAddedItem = _lastItemRemovedFromCart != null;
				// Reset to true on every rebuild, then lowered for an empty or restricted cart.
				CanCheckout = true;
				if (CartService.CartCount <= 0)
				{
					CanCheckout = false;
					newItems.Add(new EmptyCartCellViewModel(ShopCommand));
					IsEmptyCartViewShowing = true;
					LoadSavedItems(cartResp, newItems);
					if (hasRecentlyAddedItem)
					{
						newItems.Add(new AddItemBackCellViewModel(_lastItemRemovedFromCart.Name, AddBackCommand));
					}
				}
				else
				{
					IsEmptyCartViewShowing = false;
					LoadBanner(cartResp, newItems);
					LoadCartItemsAsync(cartResp, newItems);
					if (hasRecentlyAddedItem)
					{
						newItems.Add(new AddItemBackCellViewModel(_lastItemRemovedFromCart.Name, AddBackCommand));
					}
					LoadSavedItems(cartResp, newItems);
					LoadPromoCodes(cartResp, newItems);
					await LoadPalsRewards(cartResp, newItems);
					LoadTermsAndConditions(cartResp, newItems);
					LoadOrderSummary(cartResp, newItems);
					await LoadReccommendedProducts(cartResp, newItems);
				}

				// The new list appears here, before the restriction alert below.
				ListItems = newItems;

				// The alert is raised on every rebuild for as long as the cart stays restricted.
				// It names the first restricted product, or falls back to generic text when that
				// product is missing.
				if (_cartAggregate?.Cart?.IsCartRestricted() == true)
				{
					CanCheckout = false;
					var firstRestrictedProduct = _cartAggregate.Cart?.GetFirstRestrictedProduct();
					var alertMessage = "We're sorry, but " + (firstRestrictedProduct?.Name ?? "at least one product") +
									   " cannot be shipped to the selected address.  Please remove the product or update your shipping address.";
					UserDialogs.Alert(new AlertConfig
					{
						Message = alertMessage,
						Title = "Ruh-oh!"
					});
				}

				// Stays false while no cart is loaded.
				IsApplePayButtonVisible = _cartAggregate?.Cart?.ShowApplePayButton ?? false;
			});
		}

		/// <summary>
		/// Runs synchronously despite its name. The header reads CartService.CartCount, so 1 gives
		/// "1 item" and 3 gives "3 items". CartProductSequence counts from 1 across all shipments:
		/// two shipments holding 2 and 1 products get 1, 2, 3.
		/// </summary>
		private void LoadCartItemsAsync(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			int counter = 1;
			newItems.Add(new ItemsHeaderViewModel($"{CartService.CartCount} item{(CartService.CartCount > 1 ? "s" : "")}", Colors.SolvonixNewCharcoal, false));
			foreach (var shipment in cartResp.Cart.Shipments)
			{
				foreach (var product in shipment.Products)
				{
					var storeInfo = cartResp.Cart.StoreInfo;
					// showAlert stays null unless the product has a holiday delivery message. That
					// null tells the cell there is no holiday state at all, which is different
					// from false.
					bool? showAlert = null;
					string holidayText = null;
					if (product.HasHolidayDeliveryMessage)
					{
						showAlert = product.IsAlertHolidayDeliveryMessage();
						holidayText = product.HolidayDeliveryText;
					}
					bool showEdit = SetEditPersonalizationButtonState(product);
					product.CartProductSequence = counter++;
					newItems.Add(new CartItemCellViewModel(product, SaveForLater,
				   UpdateCartQuantityAsync, RemoveCartItem, ShowRepeatCadence, showEdit, ShowPersonalizationOptions,
				   holidayText, showAlert, ShowHolidayDeliveryTermsCommand, ChangeBopusStoreCommand, storeInfo));
				}
			}
		}

		/// <summary>
		/// Despite its name, it only returns a value: true when the product has no Rx options, so
		/// the edit button is offered only for those products.
		/// </summary>
		private bool SetEditPersonalizationButtonState(InCartProduct item)
		{

			if (!item.HasRxOptions)
			{
				return true;
			}

			return false;
		}

		private Task UpdateQuantityAsync(InCartProduct product, int? bopusStoreId)
		{
			return UpdateCartQuantityAsync(product, bopusStoreId);
		}

		/// <summary>
		/// Sends the product and the optional pickup store id to the service, then displays the
		/// returned aggregate. No retry delegate is passed.
		/// </summary>
		private Task UpdateCartQuantityAsync(InCartProduct product, int? bopusStoreId)
		{
			return GetFromApi(async () =>
			{
				var resp = await CartService.UpdateQuantityAsync(product, bopusStoreId);
				await RefreshViewAsync(resp);
			});
		}

		/// <summary>
		/// Rx products open the Rx info flow. Its form comes from the stored entry for the
		/// product's sku, or else from the cart item's RxInfo, or else a blank form holding only
		/// the product. The form returned by that flow is applied through HandleRxChanges, and a
		/// null return applies nothing. All other products open the personalization editor with the
		/// current cart id.
		/// </summary>
		private Task ShowPersonalizationOptions(InCartProduct inCartProduct)
		{
			return GetFromApi(async () =>
			{
				try
				{
					EventTimingService.StartTimingEvent("Display Personalization Options Action");
					var product = await ProductService.GetProductByIdAsync(inCartProduct.Sku);
					if (inCartProduct.HasRxOptions)
					{
						var parameterFormMem = await _rxInfoStore.GetById(product.ProductSKU);
						// Stored pet values are converted back with ParseApiValues before the form
						// is shown, the reverse of SetApiValues in HandleRxChanges.
						parameterFormMem?.Pet?.ParseApiValues();
						if (parameterFormMem == null && inCartProduct.RxInfo != null)
						{
							parameterFormMem = new RxInfoParameter
							{
								Clinic = inCartProduct.RxInfo.Clinic,
								Pet = inCartProduct.RxInfo.Pet,
								Product = product,
								Veterinarian = inCartProduct.RxInfo.Veterinarian
							};
						}

						if (parameterFormMem == null)
						{
							parameterFormMem = new RxInfoParameter { Product = product };
						}

						var parameter = await NavigationService.Navigate<RxInfoMainViewModel, RxInfoParameter, RxInfoParameter>(parameterFormMem);

						if (parameter != null)
						{
							await HandleRxChanges(parameter);
						}
					}
					else
					{
						await NavigationService.Navigate<PersonalizationParameter>(typeof(EditPersonalizationOptionsViewModel), new PersonalizationParameter
						{
							Product = product,
							InCartProduct = inCartProduct,
							CartId = _currentCart.Id
						});
					}

				}
				finally
				{
					EventTimingService.StopTimingEvent("Display Personalization Options Action");
				}
			}, () => ShowPersonalizationOptions(inCartProduct));
		}

		/// <summary>
		/// Looks up the store for the sku and publishes BopusStoreChangedMessage. The
		/// BopusStoreChanged subscription made in the constructor receives it and updates the
		/// matching item. A null store publishes nothing.
		/// </summary>
		private Task GetBopusStore(int storeId, string bopusSku)
		{
			return GetFromApi(async () =>
			{
				var store = await EngagementService.GetStoreAsync(storeId, bopusSku);
				if (store != null)
				{
					Messenger.Publish(new BopusStoreChangedMessage(this, store));
				}
			}, () => GetBopusStore(storeId, bopusSku));
		}

		private Task ShowRepeatCadence(InCartProduct inCartProduct)
		{
			return GetFromApi(async () =>
			{
				try
				{
					EventTimingService.StartTimingEvent("Display RD Repeat Cadence Action");
					var product = await ProductService.GetProductByIdAsync(inCartProduct.Sku);
					// Builds the choices from the product's "repeat-delivery" purchasing option.
					// It is null when the product has no such option.
					List<StaticDataObject> repeatDeliveryOptions = product?.PurchasingOptions?.FirstOrDefault(p => p.Id == "repeat-delivery")?.RepeatDeliveryOptions?.FieldOptions?.Select(x => new StaticDataObject { Text = x.Name, Id = x.Id })?.ToList();
					var inCartProductPurchasingOptions = inCartProduct?.PurchasingOptionsFilled;
					StaticDataObject currentRepeatCadenceItem = null;
					// The current cadence is preselected only when the item has a non-empty
					// FieldId and a selected option. A selected id missing from the choices leaves
					// nothing selected.
					if (!string.IsNullOrEmpty(inCartProductPurchasingOptions?.FieldId))
					{
						if (inCartProductPurchasingOptions?.FieldOptionSelectedId != null)
						{
							currentRepeatCadenceItem =
								repeatDeliveryOptions.FirstOrDefault(x => x.Id == inCartProductPurchasingOptions.FieldOptionSelectedId.Id);
						}
					}
					await NavigationService.Navigate(typeof(RepeatCadenceViewModel), new StaticDataSelectionListViewModel.StaticDataSelectionModel(StaticDataSelectionListViewModel.StaticDataSelectionType.RepeatCadence, repeatDeliveryOptions, currentRepeatCadenceItem, inCartProduct, product.PurchasingOptions));
				}
				finally
				{
					EventTimingService.StopTimingEvent("Display RD Repeat Cadence Action");
				}
			}, () => ShowRepeatCadence(inCartProduct));
		}

		private Task DoShowProducts()
		{
			return DoShowProducts(null);
		}

		/// <summary>
		/// Switches to the Shop tab. A null event name falls back to the default timing label.
		/// </summary>
		private Task DoShowProducts(string eventName)
		{
			try
			{
				EventTimingService.StartTimingEvent(eventName ?? "Navigate Cart -> Shop Action");
				return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
			}
			finally
			{
				EventTimingService.StopTimingEvent(eventName ?? "Navigate Cart -> Shop Action");
			}
		}

		/// <summary>
		/// Replaces the option's name with the static cadence text whose id matches, ignoring case.
		/// It does nothing when the option or its id is missing, or when no cadence matches.
		/// </summary>
		private void SetRdFieldOptionNameIfNeeded(FieldOption option)
		{
			if (option == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(option.Id))
			{
				return;
			}
			var repeatCadenceStaticData = SolvonixStaticDataService.StaticData.ListOfRepeatDeliveryCadences
				.Where(x => x.Id.Equals(option.Id, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
			if (repeatCadenceStaticData != null)
			{
				option.Name = repeatCadenceStaticData.Text;
			}
		}

		/// <summary>
		/// Re-adds the last removed product, then gives a 100 ms vibration and a success overlay.
		/// The field is cleared only after the add call returns, so a failed add keeps the add-back
		/// cell. With nothing to add back, it just reloads the cart.
		/// </summary>
		private Task AddBackToCart()
		{
			return GetFromApi(async () =>
			{
				var product = _lastItemRemovedFromCart;
				if (product != null)
				{
					if (product.PurchasingOptionsFilled != null)
						SetRdFieldOptionNameIfNeeded(product.PurchasingOptionsFilled?.FieldOptionSelectedId);
					var cartResp = await CartService.AddItemToCartAsync(product);

					Vibration.Vibrate(TimeSpan.FromMilliseconds(100));
					Mvx.IoCProvider.Resolve<ICustomOverlay>().ShowSuccessWithTextUnderneath(strings.added_to_cart);

					_lastItemRemovedFromCart = null;

					await RefreshViewAsync(cartResp);
				}
				else
				{
					await RefreshViewAsync();
				}
			}, async () => { await AddBackToCart(); });
		}

		/// <summary>
		/// This is async void, so callers continue at once. The 850 ms delay sets when the
		/// announcement is spoken relative to the action that triggered it.
		/// </summary>
		private async void AnnounanceAccessibilityText(string accessibilityText)
		{
			await Task.Delay(850); // just to wait until the item stay un-enabled after completing the action
			PlatformService.AccessibilityAnnouncement(accessibilityText);
		}

		/// <summary>
		/// The accessibility announcement is queued only after the refreshed list is in place.
		/// </summary>
		private Task SaveForLater(InCartProduct product)
		{
			return GetFromApi(async () =>
			{
				var resp = await CartService.AddSavedProductAsync(product);
				await RefreshViewAsync(resp);
				AnnounanceAccessibilityText("Item added to save for later list");
			}, async () => { await SaveForLater(product); });
		}

		/// <summary>
		/// The field is set before the delete call, so the rebuild triggered by the refresh already
		/// includes the add-back cell. If the delete fails, the field stays set.
		/// </summary>
		private Task RemoveCartItem(InCartProduct product)
		{
			return GetFromApi(async () =>
			{
				_lastItemRemovedFromCart = product;
				var resp = await CartService.DeleteProductAsync(product.OrderItemId);
				await RefreshViewAsync(resp);
				AnnounanceAccessibilityText("Item removed from the cart");
			}, () => RemoveCartItem(product));
		}

		/// <summary>
		/// Rebuilds from the cached aggregate without fetching, now showing every reward cell. The
		/// task is not awaited.
		/// </summary>
		private void ExpandPalsRewards()
		{
			_showAllPalsOffers = true;
			RefreshViewAsync(_cartAggregate);
		}

		/// <summary>
		/// A tracking event is posted, without waiting, only when a nutrition bonus is being
		/// applied. It is posted before GetFromApi, so a retry through the delegate, which calls
		/// this method again, posts it again.
		/// </summary>
		private Task UpdatePalsReward(PalsRewardOfferRedeemable offer, bool apply)
		{
			if (offer.IsNutritionBonus && apply)
			{
				var attributes = new Dictionary<string, string> { { "Came From", "Cart" } };
				TrackingService.PostTrackingEventAsync("applied-to-cart", attributes);
			}
			return GetFromApi(async () =>
			{
				CartAggregate resp;
				if (apply)
				{
					resp = await CartService.ApplyPalsRewardAsync(offer.Id);
				}
				else
				{
					resp = await CartService.RemovePalsRewardAsync(offer.Id);
				}
				await RefreshViewAsync(resp);
			}, async () => { await UpdatePalsReward(offer, apply); });
		}

		/// <summary>
		/// Sets the flag first, so the list rebuilt after applying shows every reward, not just the
		/// first five.
		/// </summary>
		private Task ApplyAllPalsRewards(string[] rewardIds)
		{
			_showAllPalsOffers = true;
			return GetFromApi(async () =>
			{
				var resp = await CartService.ApplyPalsRewardsAsync(rewardIds);
				await RefreshViewAsync(resp);
			}, async () => { await ApplyAllPalsRewards(rewardIds); });
		}

		/// <summary>
		/// All saved products go into one cell. Nothing is added when the aggregate or its saved
		/// list is null or empty.
		/// </summary>
		private void LoadSavedItems(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			if (cartResp != null && cartResp.SavedProducts != null && cartResp.SavedProducts.Any())
			{
				newItems.Add(new SavedItemCellViewModel(cartResp.SavedProducts));
			}
		}

		/// <summary>
		/// The entry cell appears whenever there are shipments. After it comes one cell for each
		/// applied code marked DisplayInCart.
		/// </summary>
		private void LoadPromoCodes(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			if (HasShipments(cartResp))
			{
				newItems.Add(new PromoCodeEntryCellViewModel(ApplyPromoCodeAsync));
			}
			if (HasShipments(cartResp) && cartResp.Cart != null && cartResp.Cart.PromoCodesApplied != null && cartResp.Cart.PromoCodesApplied.Any())
			{
				var promoCodesAvailable = cartResp.Cart.PromoCodesApplied.Where(x => x.DisplayInCart);
				foreach (var promoCode in promoCodesAvailable)
				{
					newItems.Add(new PromoCodeCellViewModel(promoCode));
				}
			}
		}

		/// <summary>
		/// Runs only for logged-in users whose cart has shipments. The fetched offers are stored on
		/// the cart, then applied and unapplied rewards are merged into one sorted cell list.
		/// Nothing is added when there are neither applied rewards nor offers.
		/// </summary>
		private async Task LoadPalsRewards(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			if (cartResp != null && cartResp.Cart != null && HasShipments(cartResp) && AccountService.IsUserLoggedIn)
			{
				await GetFromApi(async () =>
				{
					cartResp.Cart.PalsRewardsOffersAvailable = await AccountService.GetPalsRewardsOffersAsync();
					var hasAppliedRewards = cartResp.Cart.PalsRewardsApplied != null && cartResp.Cart.PalsRewardsApplied.Any();
					var hasAvailableRewards = cartResp.Cart.PalsRewardsOffersAvailable != null && cartResp.Cart.PalsRewardsOffersAvailable.Any();

					if (hasAppliedRewards || hasAvailableRewards)
					{
						List<RewardsCellViewModel> availableUnappliedRewardModels = new List<RewardsCellViewModel>();
						if (hasAvailableRewards)
						{
							foreach (var reward in cartResp.Cart.PalsRewardsOffersAvailable)
							{
								// An applied id is matched by lowercasing it and removing "pals".
								// For example, applied "PALS123" becomes "123" and matches offer
								// id "123". The offer id is compared as it is, with no case
								// change.
								if (!hasAppliedRewards || cartResp.Cart.PalsRewardsApplied.FirstOrDefault(x => x.Id.ToLowerInvariant().Replace("pals", "") == reward.Id) == null)
								{
									availableUnappliedRewardModels.Add(new RewardsCellViewModel(reward, true));
								}
							}
						}
						// hasAnyAppliedReward is true when availableUnappliedRewardModels is
						// non-empty. The header flag is set only when there are unapplied offers
						// and no offer is a nutrition bonus.
						var hasRewardOfferSet = cartResp?.Cart?.PalsRewardsOffersAvailable?.Any(x => x.IsNutritionBonus) ?? false;
						var hasAnyAppliedReward = availableUnappliedRewardModels.Any();
						var showRewardsHeaderView = (hasAnyAppliedReward && !hasRewardOfferSet);
						newItems.Add(new RewardsHeaderViewCellModel(showRewardsHeaderView));

						List<RewardsCellViewModel> rewardCellViews = new List<RewardsCellViewModel>();
						if (hasAppliedRewards)
						{
							foreach (var appliedReward in cartResp.Cart.PalsRewardsApplied)
							{
								var strippedAppliedId = appliedReward.Id.ToLowerInvariant().Replace("pals", "");
								// An applied reward gets a cell only when it matches an available
								// offer.
								var reward = cartResp.Cart.PalsRewardsOffersAvailable.FirstOrDefault(r => r.Id == strippedAppliedId);
								if (reward != null)
								{
									rewardCellViews.Add(new RewardsCellViewModel(reward, false));
								}
							}
						}
						if (availableUnappliedRewardModels.Any())
						{
							foreach (var vm in availableUnappliedRewardModels)
							{
								rewardCellViews.Add(vm);
							}
						}
						// Cells whose CanApply is false come first, then nutrition bonuses, then
						// the earliest ExpirationDate.
						rewardCellViews = rewardCellViews.OrderBy(x => !x.CanApply ? 0 : 1).ThenBy(x => x.IsNutritionBonus ? 0 : 1).ThenBy(x => x.ExpirationDate).ToList();
						// Collapsed view: 8 cells show the first 5 plus an expand cell; 5 cells
						// show all 5 with no expand cell.
						if (!_showAllPalsOffers)
						{
							var totalCount = rewardCellViews.Count();
							var countToShow = totalCount > 5 ? 5 : totalCount;
							for (var id = 0; id < countToShow; id++)
							{
								newItems.Add(rewardCellViews[id]);
							}
							if (totalCount > 5)
							{
								newItems.Add(new ExpandAllRewardsCellViewModel(ExpandPalsRewards));
							}
						}
						else
						{
							foreach (RewardsCellViewModel offer in rewardCellViews)
							{
								newItems.Add(offer);
							}
						}
					}
				}, null, true, "", false, false);
			}
		}

		private void LoadTermsAndConditions(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			if (HasShipments(cartResp))
			{
				newItems.Add(new TermsAndConditionsCellViewModel());
			}
		}

		private void LoadOrderSummary(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			if (HasShipments(cartResp))
			{
				newItems.Add(new ItemsHeaderViewModel($"{strings.order_summary.ToTitleCase()}", Colors.SolvonixNewCharcoal, true)
				{ AccessibilityText = $"{strings.order_summary.ToTitleCase()} header" });
				newItems.Add(new CartOrderSummaryCellViewModel(new OrderSummaryParameter(cartResp?.Cart?.OrderSummary, cartResp?.Cart?.PromoCodesApplied, true)));
			}
		}

		/// <summary>
		/// A SALException is logged with the method name in its Data, and the list is built without
		/// the slider. Other exceptions propagate to the caller.
		/// </summary>
		private async Task LoadReccommendedProducts(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			try
			{
				var recommendedProducts = await ProductService.GetRecomendedProductsAsync();
				if (recommendedProducts != null && recommendedProducts.Any())
				{
					newItems.Add(new ShopProductSliderCellViewModel(strings.your_pet_may_also_like, recommendedProducts, OnProductListingSelectedCommand));
				}
			}
			catch (Solvonix.SAL.SALException e)
			{
				e.Data["method"] = nameof(LoadReccommendedProducts);
				Logger.Error(e);
			}
		}

		private Task OnListingSelected(string productId)
		{
			try
			{
				EventTimingService.StartTimingEvent("Navigate Cart -> PDP Action");
				return NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(new ProductDetailSetup
				{
					Id = productId,
					ShownFromCart = false
				});
			}
			finally
			{
				EventTimingService.StopTimingEvent("Navigate Cart -> PDP Action");
			}
		}

		/// <summary>
		/// Finds the cart product whose Id matches the form's product. It records the pet ids on
		/// it, converts pet values with SetApiValues before storing the form, then sends the
		/// rebuilt Rx options and displays the returned cart. When no product matches, nothing is
		/// sent.
		/// </summary>
		private Task HandleRxChanges(RxInfoParameter parameter)
		{
			if (parameter == null)
			{
				return Task.FromResult<object>(null);
			}
			return GetFromApi(async () =>
			{
				var cartItem = _currentCart.Shipments.SelectMany(x => x.Products).Where(y => y.Id == parameter.Product.Id).FirstOrDefault();

				if (cartItem != null)
				{
					cartItem.AppInternalPetId = parameter.Pet.Id;
					cartItem.PgrPetId = parameter.Pet?.PetReltioMasterId.ToString();
					parameter.Pet?.SetApiValues();
					await _rxInfoStore.UpsertAsync(parameter);

					var cartResp = await CartService.UpdateCustomizationOptionsAsync(parameter.Product.Id, _currentCart.Id, cartItem.OrderItemId, CreateRxOptions(parameter), true, cartItem.AppInternalPetId, cartItem.PgrPetId);
					await RefreshViewAsync(cartResp);
				}
			}, null);
		}

		/// <summary>
		/// Creates one filled option per template field of the product. The value text comes from
		/// GetSelectTextRxOption and no option id is selected.
		/// </summary>
		private List<ProductOptionFilled> CreateRxOptions(RxInfoParameter parameter)
		{
			var fields = new List<ProductOptionFilled>();

			foreach (var item in parameter.Product.TemplateFields)
			{
				fields.Add(new ProductOptionFilled
				{
					FieldId = item.FieldId,
					FieldName = item.FieldName,
					FieldNameText = GetSelectTextRxOption(parameter, item),
					FieldOptionSelectedId = null,
					Required = item.Required,
					FieldValidationRegex = item.FieldValidationRegex,
					FieldErrorText = item.FieldErrorText,
					InputType = item.InputType
				});
			}

			return fields;
		}

		/// <summary>
		/// Maps known Rx field ids to form values, and any other id gives an empty string. Birthday
		/// and WeightInLbs are read through .Value, so a null one throws InvalidOperationException.
		/// Weight uses the current culture's number format. Any gender other than Male gives
		/// "Female".
		/// </summary>
		private string GetSelectTextRxOption(RxInfoParameter rxParameter, TemplateField item)
		{
			switch (item.FieldId)
			{
				case "rxMedicinePetName":
					return rxParameter.Pet.Name;
				case "rxMedicinePetDateOfBirth":
					return rxParameter.Pet.Birthday.Value.ToString("MM-dd-yyyy");
				case "rxMedicinePetWeight":
					return rxParameter.Pet.WeightInLbs.Value.ToString();
				case "rxMedicineVetName":
					return rxParameter.Veterinarian.FirstName;
				case "rxMedicineVetLastName":
					return rxParameter.Veterinarian.LastName;
				case "rxMedicineVetCliName":
					return rxParameter.Clinic.Name;
				case "rxMedicineVetPhNo":
					return rxParameter.Clinic.Phone;
				case "rxMedicineVetFxNo":
					return rxParameter.Veterinarian.FaxNumber;
				case "rxMedicinePetType":
					return rxParameter.Pet.GetPetTypeName(SolvonixStaticDataService.StaticData.ListOfPetTypes);
				case "rxMedicinePetBreed":
					return rxParameter.Pet.GetPetBreedName(SolvonixStaticDataService.StaticData.ListOfPetTypes);
				case "rxMedicinePetGender":
					return rxParameter.Pet.Gender == Gender.Male ? "Male" : "Female";
				case "rxMedicinePetAllergic":
					return rxParameter.Pet.AllergiesStringComma;
				case "rxMedicinePetMedications":
					return rxParameter.Pet.MedicationsStringComma;
				case "rxMedicinePetMedicalConditions":
					return rxParameter.Pet.MedicalConditionsStringComma;
				case "rxMedicineRcvPrescrition":
					return "Contact my vet";
				default:
					return string.Empty;
			}
		}

		private Task DoShowWebViewWidget()
		{
			try
			{
				EventTimingService.StartTimingEvent("Cart Show Holiday Delivery Terms Action");
				return NavigationService.Navigate<TermsAndConditionsViewModel, TermsAndConditionsParameter>(new TermsAndConditionsParameter("Holiday Shipping Terms", DefaultHolidayShippingWebUrl));
			}
			finally
			{
				EventTimingService.StopTimingEvent("Cart Show Holiday Delivery Terms Action");
			}
		}

		/// <summary>
		/// Opens the store inventory locator for the sku with no quantity set.
		/// </summary>
		private Task DoChangeBopusStore(string bopusProductSku)
		{
			try
			{
				EventTimingService.StartTimingEvent("Cart Change Bopus Store Action");
				string quantity = null;

				StoreInventoryParameter inventoryParameter = new StoreInventoryParameter
				{
					Sku = bopusProductSku,
					Quantity = quantity
				};

				return NavigationService.Navigate(typeof(StoreInventoryLocatorViewModel), inventoryParameter);
			}
			finally
			{
				EventTimingService.StopTimingEvent("Cart Change Bopus Store Action");
			}
		}

		/// <summary>
		/// A guest with repeat delivery items goes to login with account creation, any other guest
		/// to plain login, and a logged-in user to checkout. None of these navigations is awaited.
		/// The CheckoutCompleteMessage subscription is made after the branch on every click, even
		/// when there are no shipments.
		/// </summary>
		private void OnCheckoutButtonClicked()
		{
			if (HasShipments(_cartAggregate))
			{
				if (!AccountService.IsUserLoggedIn)
				{
					if (CartHasRepeatDeliveryItems())
					{
						ShowLoginAndCreateUser();
					}
					else
					{
						ShowLogin();
					}
				}
				else
				{
					ShowCheckout();
				}
			}

			SubscribeForMessage<CheckoutCompleteMessage>(HandleCheckoutComplete, true, true);
		}

		/// <summary>
		/// Opens login with the account source and ShouldPushCheckout set.
		/// </summary>
		private Task ShowLoginAndCreateUser()
		{
			try
			{
				EventTimingService.StartTimingEvent("Navigate Cart -> Signup Action");
				return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(LoginSource.TabShowAccount)
				{
					ShouldPushCheckout = true
				});
			}
			finally
			{
				EventTimingService.StopTimingEvent("Navigate Cart -> Signup Action");
			}
		}

		/// <summary>
		/// Switches to the Shop tab first. After a curbside order it clears the curbside settings
		/// and fetches the status. The status screen opens only when there is an active status and
		/// that screen is not already showing. Any error in the curbside part is swallowed.
		/// </summary>
		private async void HandleCheckoutComplete(CheckoutCompleteMessage obj)
		{
			try
			{
				EventTimingService.StartTimingEvent("Navigate From Cart On Checkout Complete Action");
				await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
				if (obj.WasCurbsideCheckout)
				{
					try
					{
						Settings.CleanupCurbside();
						var curbsideStatus = await AccountService.GetCurbsideStatusAsync();
						if (curbsideStatus != null && curbsideStatus.CurbsideOrderStatus != CurbsideOrderStatus.NONE)
						{
							if (!(Mvx.IoCProvider.Resolve<IPresentationService>()?.IsCurbsideViewPresented() ?? false))
							{
								await NavigationService.Navigate<CurbsideStatus>(typeof(CurbsideStatusViewModel), curbsideStatus);
							}
						}
					}
					catch (Exception)
					{
						// Not a big deal if the banner doesn't get updated just let everything keep executing.
					}
				}
			}
			finally
			{
				EventTimingService.StopTimingEvent("Navigate From Cart On Checkout Complete Action");
			}
		}

		private Task ShowEmailLookup()
		{
			try
			{
				EventTimingService.StartTimingEvent("Navigate Cart -> Email Lookup Action");
				return NavigationService.Navigate<EmailLookupViewModel>();
			}
			finally
			{
				EventTimingService.StopTimingEvent("Navigate Cart -> Email Lookup Action");
			}
		}

		/// <summary>
		/// Outside Apple Pay, it opens login with checkout to follow. In Apple Pay mode it waits
		/// for a LoginResult and opens the pay sheet only when IsLoggedIn is true, so a dismissed
		/// login does nothing.
		/// </summary>
		private async Task ShowLogin(bool isApplePay = false)
		{
			if (!isApplePay)
			{
				await NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(LoginSource.Cart)
				{
					ShouldPushCheckout = true
				});
			}
			else if ((await NavigationService.Navigate<LoginParameter, LoginResult>(typeof(LoginViewModel), new LoginParameter(LoginSource.ApplePay)))?.IsLoggedIn == true)
			{
				ShowApplePay();
			}
		}

		private Task ShowCheckout(bool isApplePay = false)
		{
			return NavigationService.Navigate<CheckoutViewModel, CheckoutParameter>(new CheckoutParameter { IsApplePay = isApplePay });
		}

		/// <summary>
		/// True when any product in any shipment has repeat delivery selected. It is false while
		/// there is no cart or no shipments.
		/// </summary>
		private bool CartHasRepeatDeliveryItems()
		{
			return _currentCart?.Shipments?.FirstOrDefault(y => y.Products?.FirstOrDefault(x => x.HasRepeatDeliverySelected) != null) != null;
		}

		/// <summary>
		/// The banner text comes from CartService, not from cartResp. A null or empty text adds no
		/// cell.
		/// </summary>
		private void LoadBanner(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> collection)
		{
			string CartBannerMessage = CartService?.BannerAdMessage;
			if (!string.IsNullOrEmpty(CartBannerMessage))
			{
				collection.Add(new TextCellViewModel(CartBannerMessage, Colors.SolvonixNewBlueTint, Colors.SolvonixNewBlue));
			}
		}

		/// <summary>
		/// The refresh is not awaited, and IsBusy is cleared before any alert is awaited. A
		/// non-empty PromoCodeNotAddedMessage means the code was rejected, and it is shown to the
		/// user.
		/// </summary>
		private Task ApplyPromoCodeAsync(string promoCode)
		{
			return GetFromApi(async () =>
			{
				var cartResp = await CartService.ApplyPromoCodeAsync(promoCode);
				RefreshViewAsync(cartResp);
				IsBusy = false;
				if (!String.IsNullOrEmpty(cartResp.PromoCodeNotAddedMessage))
				{
					await UserDialogs.AlertAsync(cartResp.PromoCodeNotAddedMessage, strings.Promo_Code_Not_Applied);
				}

			}, () => ApplyPromoCodeAsync(promoCode));
		}

		/// <summary>
		/// The refresh is not awaited, so the returned task completes once the removal call
		/// returns.
		/// </summary>
		public Task RemovePromoCodeAsync(string promoCode)
		{
			return GetFromApi(async () =>
			{
				var resp = await CartService.RemovePromoCodeAsync(promoCode);
				RefreshViewAsync(resp);
			}, () => RemovePromoCodeAsync(promoCode));
		}

		/// <summary>
		/// Requires a cart with at least one shipment. An empty shipment list counts as no
		/// shipments.
		/// </summary>
		private bool HasShipments(CartAggregate cartResp)
		{
			return cartResp != null && cartResp?.Cart != null && cartResp.Cart.Shipments != null && cartResp.Cart.Shipments.Any();
		}

		/// <summary>
		/// Dispatches on the tapped cell's type. A promo cell removes its code unless it is an
		/// employee discount. The rewards header applies all rewards when it shows that button. The
		/// terms cell opens the pet services terms URL, and the empty cart cell switches to Shop.
		/// </summary>
		public override async Task ItemSelectedAsync(BaseCellViewModel item)
		{
			if (item is PromoCodeCellViewModel promoCode)
			{
				if (!promoCode.IsEmployeeDiscount)
				{
					await RemovePromoCodeAsync(promoCode.PromoCode.Code);
				}

			}
			else if (item is RewardsHeaderViewCellModel rewardsHeader)
			{
				if (rewardsHeader.ShowApplyAllButton)
				{
					await rewardsHeader.TryApplyAllRewards(_currentCart, ApplyAllPalsRewards);
				}
			}
			else if (item is RewardsCellViewModel rewards)
			{
				var waitMilliseconds = 150; // Just to wait till announcement is complete
				// Checks the cell's accessibility text case-insensitively for "apply" before
				// "remove". It announces the action after 150 ms, then hands UpdatePalsReward to
				// the cell to run the apply or remove.
				if (rewards.AccessibilityText.ToLower().Contains("Apply".ToLower()))
				{
					SpeakOutActions("Applying, " + rewards.OfferText, waitMilliseconds);
				}
				else if (rewards.AccessibilityText.ToLower().Contains("Remove".ToLower()))
				{
					SpeakOutActions("Removing, " + rewards.OfferText, waitMilliseconds);
				}
				await rewards.TryApplyReward(_currentCart, UpdatePalsReward);
			}
			else if (item is TermsAndConditionsCellViewModel)
			{
				try
				{
					EventTimingService.StartTimingEvent("Navigate Cart -> Pet Services Terms Action");
					await NavigationService.ChangePresentation(new OpenUrlPresentationHint("https://www.store.example/content/store/en_US/pet-services/terms-of-use.html"));
				}
				finally
				{
					EventTimingService.StopTimingEvent("Navigate Cart -> Pet Services Terms Action");
				}
			}
			else if (item is EmptyCartCellViewModel)
			{
				// The tab switch is not awaited.
				DoShowProducts("Navigate Cart -> Shop On Click Action");
			}
		}

		/// <summary>
		/// This is async void, so the caller does not wait. The defaults announce an empty string
		/// with no delay.
		/// </summary>
		private async void SpeakOutActions(string text = "", int requiredTimeout = 0)
		{
			await Task.Delay(requiredTimeout);
			PlatformService.AccessibilityAnnouncement(text);
		}
	}
}
