/*
 * Shows the user's saved addresses as a list of cells and lets them either open an address for
 * editing or pick one as the shipping address. Init records the mode and optional email and uses
 * any addresses passed in; otherwise it loads them from AccountService through GetFromApi. Every
 * cell is built with the current selection mode, so the mode must be set before the list is built.
 * Selecting an address either edits it, applies it to a repeat-delivery order and publishes the
 * choice, or applies it to the cart. The add command and an address-updated subscription reopen
 * and reload the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Polly;
using Polly.CircuitBreaker;
using Polly.Registry;

namespace Solvonix.Core
{
    public class AddressBookListViewModel : BaseListViewModel<AddressBookListViewModelParameter>, IMenuAddViewModel
    {
        private string _email;
        private IMvxCommand _addNewAddressCommand;
        private AddressBookListViewModelMode _selectionMode;
        private RepeatDelivery _repeatDelivery;
        /// <summary>
        /// Created on first access and then reused, so the view always binds to the same command
        /// instance.
        /// </summary>
        public IMvxCommand AddCommand =>
            _addNewAddressCommand ??
            (_addNewAddressCommand = new MvxAsyncCommand(DoAddAddressAsync));
        /// <summary>
        /// Gives the base class the request policy it uses, built by RequestPolicyHelper.Retry with
        /// a count of 3.
        /// </summary>
        protected override Polly.Retry.AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        public AddressBookListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.Address_Book;
            // Changes saved elsewhere raise AddressUpdatedMessage, and this handler refreshes the
            // list.
            this.SubscribeForMessage<AddressUpdatedMessage>(HandleAddressUpdated);
        }

        public async Task RefreshViewAsync()
        {
            // Fetches the addresses and rebuilds the cells in a single GetFromApi call, which also
            // receives this method itself.
            await GetFromApi(async () =>
                                          {
                                              var response = await AccountService.GetAddressesAsync();
                                              SetListItems(response);
                                          }, RefreshViewAsync);
        }
        public override bool HandleNavigation => false;
        private void SetListItems(List<Address> items)
        {
            // Addresses flagged IsPalsAddress are removed first, so the IsPalsAddress sort key
            // below is false for every remaining item.
            items = items.Where(a => !a.IsPalsAddress).ToList();
            // OrderBy is stable and false sorts before true, so non-primary-billing addresses come
            // first in their original order. For example, [A(primary), B, C] becomes [B, C, A].
            var orderedItems = items.OrderBy(arg => arg.IsPalsAddress).ThenBy(arg => arg.IsPrimaryBilling);
            // Each cell takes the current _selectionMode, so a later change to the mode affects
            // only cells built after it.
            var result = orderedItems.Select(s => new AddressCellViewModel(s,_selectionMode));
            ListItems = result.ToMvxObservableCollection<BaseCellViewModel>();
        }

        private async Task DoAddAddressAsync()
        {
            // Stays empty for a signed-out user, so the new address form opens with a blank email.
            string email = string.Empty;
            if (AccountService.IsUserLoggedIn)
            {
                // An email passed in through the parameter is used as is; the account is fetched
                // only when that email is null or empty.
                if (string.IsNullOrEmpty(_email))
                {
                    await GetFromApi(async () =>
                    {
                        User response = await AccountService.GetUserAccountAsync();
                        email = response.Email;
                    });
                }
                else
                {
                    email = _email;
                }
            }
            // Repeat-delivery selection opens the form tied to the order id. Otherwise
            // PopToCheckout decides whether the form belongs to checkout.
            if (Parameter.IsRdAddressSelection)
            {
                await NavigationService.Navigate<AddressDetailViewModel, AddressParameter>(new AddressParameter
                {
                    IsWithinRepeatDelivery = true,
                    CameFrom = PatchUserContext.Account,
                    RdOrderId = Parameter.RdOrderId,
                    Address = new Address
                    {
                        Email = email
                    }
                });
            }
            else
            {
                await NavigationService.Navigate<AddressDetailViewModel, AddressParameter>(new AddressParameter
                {
                    IsWithinCheckout = Parameter.PopToCheckout,
                    Address = new Address
                    {
                        Email = email
                    }
                });

            }
        }       
        public override bool HandleSelection => true;
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // The selected cell is expected to supply both its target view model and the Address
            // it wraps.
            var itemDest = item as IViewModelDestination;
            var address = itemDest.ParameterValue as Address;
            if (_selectionMode == AddressBookListViewModelMode.Editing)
            {
                // Editing opens the cell's own destination with both the checkout and the
                // repeat-delivery flags cleared.
                return NavigationService.Navigate<AddressParameter>(itemDest.ViewModelDestination, new AddressParameter { Address = address, IsWithinCheckout = false, IsWithinRepeatDelivery = false });
            }
            if (_selectionMode == AddressBookListViewModelMode.Selection && Parameter.IsRdAddressSelection)
            {
                // The address is applied to the repeat-delivery order first. The screen then
                // closes and sends AddressSelectedMessage with the chosen address.
                return GetFromApi(async () =>
                {
                    await RepeatDeliveryService.ApplyExistingShippingAddress(Parameter.RdOrderId, address.AddressId);
                    await CloseAndPublish(new AddressSelectedMessage(this, address));
                });
            }
            if (_selectionMode == AddressBookListViewModelMode.Selection)
            {
                return GetFromApi(async () =>
                {
                    // The address is applied to the cart and the screen closes; no message is
                    // published on this path.
                    await CartService.ApplyShippingAddressAsync(address.AddressId);
                    await Close();                    
                });
            }
            // Any other mode falls back to the base class behaviour.
            return base.ItemSelectedAsync(item);
        }

        public void HandleAddressUpdated(AddressUpdatedMessage obj)
        {
            // The refresh runs without being awaited, so the message handler returns at once.
            _ = RefreshViewAsync();
        }

        protected override Task Init(AddressBookListViewModelParameter parameter)
        {
            // The mode is set before SetListItems runs, because each cell copies it when it is
            // built.
            _selectionMode = parameter.Mode;
            _email = parameter?.Email;

            // With no preloaded addresses the list comes from the API; otherwise the given list is
            // filtered and shown with no network call.
            if (parameter?.ShippingAddresses is null)
            {
                return RefreshViewAsync();
            }

            SetListItems(parameter?.ShippingAddresses);

            return Task.CompletedTask;
        }
    }
}
