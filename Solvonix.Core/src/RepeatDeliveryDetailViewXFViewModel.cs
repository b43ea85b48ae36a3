/*
 * Shows one repeat delivery order as a list of cells: the item info, its one-time add-ons, the
 * shipping address and the payment method. RefreshViewAsync refetches the order and rebuilds the
 * whole list, and every edit (quantity, status, cadence, address, add-on) calls it after the
 * service update, then publishes RepeatDeliveryChangedMessage so other screens can reload too.
 * _model holds the last fetched order, and the update handlers read its order id, so they depend
 * on a load having finished. Address messages are subscribed only when the shipping cell is
 * tapped, and they are dropped after the first message or on the next refresh.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Migration.Core.Attributes;

using MvvmCross.Commands;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;

using Solvonix.Core.Resources.Localization;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

using Polly.Retry;

using static Solvonix.Core.DTOExtensions;

namespace Solvonix.Core
{
	[MvxViewWithXamarinForms]
    public class RepeatDeliveryDetailViewXFViewModel : BaseListViewModel<RepeatDeliveryListing>
	{
		/// <summary>
		/// Last order fetched by RefreshViewAsync; replaced on each refresh and read by every
		/// update handler for the order id.
		/// </summary>
		RepeatDelivery _model;
		IMvxCommand _viewCartCommand;
		/// <summary>
		/// This tag and the next are the subscriptions made in ItemSelectedAsync; each is null
		/// whenever no address subscription is active.
		/// </summary>
		string _addressSelectedMessageTag;
        string _addressUpdatedMessageTag;
		/// <summary>
		/// Taken from the listing in Init; when it is not empty it overwrites the fetched status
		/// text on every refresh.
		/// </summary>
		string _rxPendingMessage;
		bool _isFromCompleteCare;

		public override bool HandleSelection => true;
		public override bool HandleNavigation => true;
		public IMvxCommand ViewCartCommand => _viewCartCommand ?? (_viewCartCommand = new MvxAsyncCommand(DoViewCart));
		protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

		public RepeatDeliveryDetailViewXFViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
		{
			ViewTitle = Localization.strings.Repeat_delivery.ToTitleCase() + " Detail";
			SubscribeForMessage<RepeatCadenceChangedMessage>(UpdateSchedule, false);
			SubscribeForMessage<RepeatDeliveryAddressChanged>(OnRepeatDeliveryDetailChanged, true);
			SubscribeForMessage<RepeatDeliveryPaymentMethodChanged>(OnRepeatDeliveryDetailChanged, true);
		}

		/// <summary>
		/// Refreshes first so the published message follows the reloaded data.
		/// </summary>
		async void OnRepeatDeliveryDetailChanged(MvxMessage msg)
		{
			await RefreshViewAsync();
			Messenger.Publish(new RepeatDeliveryChangedMessage(this));
		}

		/// <summary>
		/// Drops its own subscription on the first message, so later address selections are not
		/// applied to this order.
		/// </summary>
		void OnAddressSelected(AddressSelectedMessage obj)
		{
			if (_addressSelectedMessageTag != null)
			{
				UnsubscribeFromMessage(_addressSelectedMessageTag);
				_addressSelectedMessageTag = null;
			}
			HandleAddress(obj.Parameter);
		}

		void OnAddressUpdated(AddressUpdatedMessage obj)
		{
			if (_addressUpdatedMessageTag != null)
			{
				UnsubscribeFromMessage(_addressUpdatedMessageTag);
				_addressUpdatedMessageTag = null;
			}
			HandleAddress(obj.Parameter);
		}

		/// <summary>
		/// Applies the chosen address to this order by id, then refreshes and notifies; a lambda
		/// that calls this method again goes to GetFromApi as its second argument.
		/// </summary>
		Task HandleAddress(Address address)
		{
			return GetFromApi(async () =>
			{
				await this.RepeatDeliveryService.ApplyExistingShippingAddress(_model.RepeatDeliveryOrderId, address.AddressId);
				await RefreshViewAsync();
				Messenger.Publish(new RepeatDeliveryChangedMessage(this));
			}, () => HandleAddress(address));
		}

		protected override Task Init(RepeatDeliveryListing parameter)
		{
			// A null listing or status gives a null message and a false flag.
			_rxPendingMessage = parameter?.RepeatDeliveryStatus?.RxPendingMessage;
			_isFromCompleteCare = parameter?.IsFromCompleteCare ?? false;
			return RefreshViewAsync();
		}

		protected override Task ReloadDataAsync()
		{
			return RefreshViewAsync();
		}

		/// <summary>
		/// Clears any pending address subscriptions first, so a reload leaves none active. The
		/// cells go into a new collection, and ListItems is assigned once at the end, so the view
		/// gets the whole list. The resulting order is the info cell, the add-ons, the shipping
		/// cells and then the payment cells.
		/// </summary>
		Task RefreshViewAsync()
		{
			if (_addressUpdatedMessageTag != null)
			{
				UnsubscribeFromMessage(_addressUpdatedMessageTag);
				_addressUpdatedMessageTag = null;
			}
			if (_addressSelectedMessageTag != null)
			{
				UnsubscribeFromMessage(_addressSelectedMessageTag);
				_addressSelectedMessageTag = null;
			}

			return GetFromApi(async () =>
			{
				_model = await this.RepeatDeliveryService.GetRepeatDeliveryAsync(Parameter.RepeatDeliveryOrderId);
				if (!string.IsNullOrEmpty(_rxPendingMessage))
				{
					_model.RepeatDeliveryStatus.RxPendingMessage = _rxPendingMessage;
				}
				var items = new MvxObservableCollection<BaseCellViewModel>();

				LoadRepeatItemInfoCell(_model, items);
				await LoadAddOnItemsAsync(_model, items);
				LoadShippingInformation(_model, items);
				await LoadPaymentCellsAsync(_model, items);

				ListItems = items;
			}, RefreshViewAsync, true, "", true);
		}

		void LoadRepeatItemInfoCell(RepeatDelivery model, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			// Always index 0, which LoadAddOnItemsAsync counts on when it inserts its header.
			newItems.Add(new RepeatItemInfoCellViewModel(model, UpdateQty, UpdateStatus, ShowRecommendedProducts, _isFromCompleteCare));
		}

		async void ShowRecommendedProducts(string productSku, string replacementSku)
		{
			TrackingService.PostTrackingEvent("repeatdelivery-nutrition-redirect", new Dictionary<string, string>
			{
				{ "Discontinued Product SKU", productSku },
				{ "Discontinued Brand Name", Parameter.BrandName },
				{ "Recommended Replacement SKU", replacementSku },
			});


			await NavigationService.Navigate<ProductDetailSetup>(typeof(ProductDetailViewModel), new ProductDetailSetup { Id = replacementSku, ShownFromCart = false });
		}

		Task LoadAddOnItemsAsync(RepeatDelivery model, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			return GetFromApi(async () =>
			{
				var addOnItems = await this.RepeatDeliveryService.GetAddOnItemsAsync(model.RepeatDeliveryOrderId);
				// With no add-ons, no header and no cells are added.
				if (addOnItems == null || addOnItems.Count() == 0)
					return;
				var addOnsCount = 0;
				foreach (var item in addOnItems)
				{
					newItems.Add(new AddOnProductCellViewModel(item, UpdateAddonQty));
					addOnsCount += item.Quantity;
				}
				// Index 1 puts the header after the info cell and before the add-on cells just
				// appended. The count is the sum of quantities, not the number of entries: two
				// add-ons with quantities 1 and 3 give "(4)".
				newItems.Insert(1, new ItemsHeaderViewModel($"{Localization.strings.one_time_add_ons.ToTitleCase()} ({addOnsCount})", false));
			}, null, true, "", true);
		}

		void LoadShippingInformation(RepeatDelivery model, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			newItems.Add(new ItemsHeaderViewModel(Localization.strings.shipping_information.ToTitleCase(), false));
			// A missing address or an empty zip shows an add-new-address prompt instead of an
			// address.
			if (model.ShippingAddress == null || string.IsNullOrEmpty(model.ShippingAddress.Zip))
			{
				newItems.Add(new ShippingAddressCellViewModel(Localization.strings.add_new_shipping_address, string.Empty, null, model.IsRepeatDeliveryPendingRx()));
			}
			else
			{
				newItems.Add(new ShippingAddressCellViewModel(model.ShippingAddress.Name?.FullName, model.ShippingAddress.Street1 + " " + model.ShippingAddress.Street2, model.ShippingAddress.GetCityStateZip(), model.IsRepeatDeliveryPendingRx()));
			}
		}

		async Task LoadPaymentCellsAsync(RepeatDelivery model, MvxObservableCollection<BaseCellViewModel> newItems)
		{
			newItems.Add(new ItemsHeaderViewModel(Localization.strings.payment_method.ToTitleCase(), false));

			var primaryPayment = model.PaymentMethod;

			// For PayPal the cell shows the PayPal email, or the account email when that is empty.
			// Other payment types get a null label.
			if (primaryPayment.PaymentMethodType == PaymentMethodType.paypal)
			{
				await GetFromApi(async () =>
				{
					//The PayPal Email could be null
					if (!string.IsNullOrEmpty(primaryPayment.PayPalEmail))
					{
						newItems.Add(new PaymentCellViewModel(primaryPayment, primaryPayment.PayPalEmail, model.IsRepeatDeliveryPendingRx()));
					}
					else
					{
						var user = await AccountService.GetUserAccountAsync();
						newItems.Add(new PaymentCellViewModel(primaryPayment, user?.Email, model.IsRepeatDeliveryPendingRx()));
					}
				});
			}
			else
			{
				newItems.Add(new PaymentCellViewModel(primaryPayment, null, model.IsRepeatDeliveryPendingRx()));
			}
		}

		/// <summary>
		/// A quantity at or below zero means removal and needs the user to confirm; cancelling
		/// leaves the server untouched. The item id is built as "orderId-orderItemId", so order 12
		/// with item 5 gives "12-5".
		/// </summary>
		async Task UpdateAddonQty(AddOnInCartProduct product)
		{
			var remove = true;
			if (product.Quantity <= 0)
			{
				remove = await UserDialogs.ConfirmAsync(Localization.strings.Are_you_sure_you_want_to_remove_this_add_on_, null, Localization.strings.OK, Localization.strings.Cancel);
			}

			if (remove)
			{
				await GetFromApi(async () =>
				{
					await RepeatDeliveryService.UpdateAddOnItemQuantityAsync(_model.RepeatDeliveryOrderId, product.RepeatDeliveryOrderId + "-" + product.OrderItemId, product.Quantity);
					await RefreshViewAsync();
					Messenger.Publish(new RepeatDeliveryChangedMessage(this));
				}, () => UpdateAddonQty(product));
			}
		}

		Task UpdateQty(int newQty)
		{
			return GetFromApi(async () =>
			{
				await RepeatDeliveryService.UpdateRepeatDeliveryProductQuantity(_model.RepeatDeliveryOrderId, _model.RepeatDeliveryProduct.Id, newQty);
				await RefreshViewAsync();
				Messenger.Publish(new RepeatDeliveryChangedMessage(this));
			}, () => UpdateQty(newQty));
		}

		/// <summary>
		/// A null result from the status update closes this screen through CloseAndPublish instead
		/// of refreshing; any other result refreshes in place.
		/// </summary>
		async Task UpdateStatus(RepeatDeliveryStatus status)
		{
			await GetFromApi(async () =>
			{
				var deletedOrder = await RepeatDeliveryService.UpdateRepeatDeliveryStatusAsync(_model.RepeatDeliveryOrderId, status, status.ResumeNow);
				if (deletedOrder == null)
				{
					//del/pause all
					CloseAndPublish(new RepeatDeliveryChangedMessage(this));
				}
				else
				{
					await RefreshViewAsync();
					Messenger.Publish(new RepeatDeliveryChangedMessage(this));
				}
			}, () => UpdateStatus(status));
		}

		/// <summary>
		/// Sets the cadence by id, then sets the date as a second call only when the message asks
		/// for it. The lambda passed to GetFromApi calls this method again and returns an already
		/// completed task.
		/// </summary>
		async void UpdateSchedule(RepeatCadenceChangedMessage msg)
		{
			await GetFromApi(async () =>
			{
				await this.RepeatDeliveryService.UpdateRepeatCadenceAsync(_model.RepeatDeliveryOrderId, msg.Cadence.Id);

				//only update the date when updating from main cadence menu
				if (msg.UpdateDate)
				{
					await this.RepeatDeliveryService.UpdateRepeatCadenceAsync(_model.RepeatDeliveryOrderId, msg.SelectedDate);
				}

				await RefreshViewAsync();
				Messenger.Publish(new RepeatDeliveryChangedMessage(this));
			}, () =>
			{
				UpdateSchedule(msg);
				return Task.Delay(0);
			});
		}

		Task DoViewCart()
		{
			return NavigationService.Navigate<CartViewModel>();
		}

		/// <summary>
		/// Orders pending an Rx ignore taps.
		/// </summary>
		public override async Task ItemSelectedAsync(BaseCellViewModel item)
		{
			if (_model.IsRepeatDeliveryPendingRx())
			{
				return;
			}
			if (item is ShippingAddressCellViewModel)
			{
				// Subscribes before navigating, so the address screens' reply reaches
				// OnAddressUpdated or OnAddressSelected.
				_addressUpdatedMessageTag = SubscribeForMessage<AddressUpdatedMessage>(OnAddressUpdated);
				_addressSelectedMessageTag = SubscribeForMessage<AddressSelectedMessage>(OnAddressSelected);

				if (AccountService.IsUserLoggedIn)
				{
					await NavigationService.Navigate<AddressBookListViewModelParameter>(typeof(AddressBookListViewModel), new AddressBookListViewModelParameter { Mode = AddressBookListViewModelMode.Selection, IsRdAddressSelection = true, RdOrderId = Parameter.RepeatDeliveryOrderId });
				}
				else
				{
					//if user is not logged in, it will be 0 addresses anyways so go straight to adding a new one
					var address = _model.ShippingAddress ?? new Address();
					// Uses the order's current address, or a blank one when there is none.
					await NavigationService.Navigate<Address>(typeof(AddressDetailViewModel), address);
				}
			}
			else if (item is PaymentCellViewModel)
			{
				// Opens the wallet in select mode. The result comes back through
				// RepeatDeliveryPaymentMethodChanged, which the constructor subscribes to.
				await NavigationService.Navigate<WalletListViewModel, WalletParameter>(new WalletParameter { EntryPoint = WalletEntryPoint.RepeatDelivery, ListType = WalletListType.Select, IsRdPaymentSelection = true, RdOrderId = Parameter.RepeatDeliveryOrderId });
			}
		}
	}
}
