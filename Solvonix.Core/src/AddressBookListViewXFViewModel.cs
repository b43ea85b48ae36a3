/*
 * Lists the user's saved addresses and lets them edit one or choose one as the shipping address,
 * following the same steps as AddressBookListViewModel. Init stores the mode and email, then
 * either builds cells from the addresses passed in or fetches them through GetFromApi. Cells
 * capture the selection mode when they are created, so Init sets it first. A selection routes to
 * the edit screen, the repeat-delivery order or the cart depending on mode and parameter.
 * AddCommand opens a blank address form, and AddressUpdatedMessage triggers a reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Migration.Core.Attributes;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Polly;
using Polly.CircuitBreaker;
using Polly.Registry;

namespace Solvonix.Core
{
	[MvxViewWithXamarinForms]
    public class AddressBookListViewXFViewModel : BaseListViewModel<AddressBookListViewModelParameter>, IMenuAddViewModel
    {
        private string _email;
        private IMvxCommand _addNewAddressCommand;
        private AddressBookListViewModelMode _selectionMode;
        private RepeatDelivery _repeatDelivery;
        /// <summary>
        /// Built lazily once and reused for later bindings.
        /// </summary>
        public IMvxCommand AddCommand =>
            _addNewAddressCommand ??
            (_addNewAddressCommand = new MvxAsyncCommand(DoAddAddressAsync));
        /// <summary>
        /// Supplies the base class with the policy from RequestPolicyHelper.Retry, using a count of
        /// 3.
        /// </summary>
        protected override Polly.Retry.AsyncRetryPolicy Policy => RequestPolicyHelper.Retry (3);

        public AddressBookListViewXFViewModel (IAggregatedServices aggregatedServices) : base (aggregatedServices) {

            ViewTitle = strings.Address_Book;
            // Refreshes the list whenever another screen reports an address update.
            this.SubscribeForMessage<AddressUpdatedMessage> (HandleAddressUpdated);
        }

        public async Task RefreshViewAsync () {
            await GetFromApi (async () => {
                var response = await AccountService.GetAddressesAsync ();
                SetListItems (response);
            }, RefreshViewAsync);
        }
        public override bool HandleNavigation => false;
        private void SetListItems (List<Address> items) {
            // Pals addresses are dropped before sorting, so only the IsPrimaryBilling key changes
            // the order.
            items = items.Where (a => !a.IsPalsAddress).ToList ();
            // The sort is stable with false first, so [A(primary), B] becomes [B, A] and primary
            // billing addresses end the list.
            var orderedItems = items.OrderBy (arg => arg.IsPalsAddress).ThenBy (arg => arg.IsPrimaryBilling);
            var result = orderedItems.Select (s => new AddressCellViewModel (s, _selectionMode));
            ListItems = result.ToMvxObservableCollection<BaseCellViewModel> ();
        }

        private async Task DoAddAddressAsync () {
            string email = string.Empty;
            if (AccountService.IsUserLoggedIn) {
                // A logged-in user's email comes from the parameter when present; otherwise it is
                // read from the account. Signed-out users keep an empty string.
                if (string.IsNullOrEmpty (_email)) {
                    await GetFromApi (async () => {
                        User response = await AccountService.GetUserAccountAsync ();
                        email = response.Email;
                    });
                } else {
                    email = _email;
                }
            }
            // The repeat-delivery form gets the order id and the Account context. The other form
            // is flagged for checkout only when PopToCheckout is set.
            if (Parameter.IsRdAddressSelection) {
                await NavigationService.Navigate<AddressDetailViewModel, AddressParameter> (new AddressParameter {
                    IsWithinRepeatDelivery = true,
                        CameFrom = PatchUserContext.Account,
                        RdOrderId = Parameter.RdOrderId,
                        Address = new Address {
                            Email = email
                        }
                });
            } else {
                await NavigationService.Navigate<AddressDetailViewModel, AddressParameter> (new AddressParameter {
                    IsWithinCheckout = Parameter.PopToCheckout,
                        Address = new Address {
                            Email = email
                        }
                });

            }
        }
        public override bool HandleSelection => true;
        public override Task ItemSelectedAsync (BaseCellViewModel item) {
            var itemDest = item as IViewModelDestination;
            var address = itemDest.ParameterValue as Address;
            // In editing mode the cell's destination opens with the checkout and repeat-delivery
            // flags both false.
            if (_selectionMode == AddressBookListViewModelMode.Editing) {
                return NavigationService.Navigate<AddressParameter> (itemDest.ViewModelDestination, new AddressParameter { Address = address, IsWithinCheckout = false, IsWithinRepeatDelivery = false });
            }
            // Selection tied to a repeat-delivery order updates that order, then closes and
            // publishes the chosen address.
            if (_selectionMode == AddressBookListViewModelMode.Selection && Parameter.IsRdAddressSelection) {
                return GetFromApi (async () => {
                    await RepeatDeliveryService.ApplyExistingShippingAddress (Parameter.RdOrderId, address.AddressId);
                    await CloseAndPublish (new AddressSelectedMessage (this, address));
                });
            }
            // Plain selection sets the cart's shipping address and closes without publishing.
            if (_selectionMode == AddressBookListViewModelMode.Selection) {
                return GetFromApi (async () => {
                    await CartService.ApplyShippingAddressAsync (address.AddressId);
                    await Close ();
                });
            }
            return base.ItemSelectedAsync (item);
        }

        public void HandleAddressUpdated (AddressUpdatedMessage obj) {
            // Fire-and-forget: the handler does not wait for the reload to finish.
            _ = RefreshViewAsync ();
        }

        protected override Task Init (AddressBookListViewModelParameter parameter) {
            // Must run before SetListItems, since cells take the mode at construction.
            _selectionMode = parameter.Mode;
            _email = parameter?.Email;

            // Missing preloaded addresses mean an API fetch; a supplied list, even an empty one,
            // is shown directly.
            if (parameter?.ShippingAddresses is null) {
                return RefreshViewAsync ();
            }

            SetListItems (parameter?.ShippingAddresses);

            return Task.CompletedTask;
        }
    }
}
