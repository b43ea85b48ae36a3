/*
 * Shows a list of suggested shipping addresses passed in from another page and returns the chosen
 * street line. TransferredData stores the suggestions; Load or Retry then waits two seconds and
 * rebuilds the displayed list from them. Tapping an item sends its street to the add/edit page
 * model and goes back. Transferred data must arrive before loading, because a null list makes the
 * LINQ Select throw, which the catch block routes to ErrorHappened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Account;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Account
{
    public class AddressSuggestionPageViewModel : NavigatingViewModel
    {
        #region private variables

        /// <summary>
        /// Written only through TransferredData and read by LoadUIWithData.
        /// </summary>
        private List<ShippingAddress> _suggestedAddress;

        #endregion

        #region constructor

        public AddressSuggestionPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) :
            base(navigatingViewModelHelper)
        {
            Title = AppResources.DidYouMeanText;
            AddressSuggestionListItems = new ObservableRangeCollection<AddressItemDisplayModel>();

            // Load and Retry share one method, so a retry repeats the two-second wait and the full
            // rebuild.
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            AddressItemTappedCommand =
                new AsyncCommand<AddressItemDisplayModel>(HandleAddressItemTappedAsync);
        }

        #endregion

        #region public props

        public ObservableRangeCollection<AddressItemDisplayModel> AddressSuggestionListItems { get; set; }

        public IAsyncCommand<AddressItemDisplayModel> AddressItemTappedCommand { get; }

        public override object TransferredData
        {
            set
            {
                // Anything other than a list of shipping addresses is ignored and keeps the
                // previous suggestions.
                if (!(value is List<ShippingAddress> addresses))
                    return;

                _suggestedAddress = addresses;
            }
        }

        #endregion

        #region public methods

        private async Task LoadDataAsync()
        {
            try
            {
                IsBusy = true;
                // Cleared before rebuilding, so a retry after a failed load hides the error screen
                // again.
                ShowErrorScreen = false;

                //delay set to 2 second to load this screen
                await Task.Delay(TimeSpan.FromSeconds(2));

                LoadUIWithData();
                LoadCompleted = true;
                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                ErrorHappened(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion

        #region private methods


        private void LoadUIWithData()
        {
            var addressList = new List<AddressItemDisplayModel>();

            // Suggestions are converted to Address so the same formatting helpers as the address
            // book can be used.
            var addresses = _suggestedAddress.Select(p => new Address(p)).ToList();
            var listCount = addresses.Count;
            // Positions are 1-based for the spoken text, e.g. the third of four suggestions reads
            // as item 3 of 4.
            var count = 1;
            foreach (var address in addresses)
            {
                var cityStateZip = address.GetCityStateZip();
                var accessibilityText = $"{address.GetFullStreet()}, {address.GetCityStateZipForAccessibility()}";

                // The shown street is Street1 alone while the spoken text uses GetFullStreet;
                // name, Pals and default flags stay unset on these items.
                addressList.Add(new AddressItemDisplayModel
                {
                    CityStateZip = cityStateZip,
                    AddressStreet = address.Street1,
                    CellAutomationId = $"address_list_{count}",
                    AccessibilityText = $"{accessibilityText}, {string.Format(AppResources.OutOfListItems, count, listCount)}, {AppResources.LinkActionAccessibilityText}"
                });

                count++;
            }

            // Swaps the whole list in one change notification.
            AddressSuggestionListItems.ReplaceRange(addressList);
        }

        #endregion

        #region Command Handlers

        private async Task HandleAddressItemTappedAsync(AddressItemDisplayModel addressItemDisplayModel)
        {
            // Only the street line is sent back to the add/edit page; the other fields of the
            // suggestion are not passed.
            NavigationHelper.SendDataToModel<AddressSuggestionPageViewModel, AddressAddEditPageViewModel>(
                addressItemDisplayModel.AddressStreet);
            // The street is sent before going back, so the add/edit page already has it when it
            // reappears.
            await GoBackAsync();
        }

        #endregion

        protected override Task ClearModelData()
        {
            // Nothing is cleared, so the last suggestions stay until new transferred data replaces
            // them.
            return Task.CompletedTask;
        }
    }
}
