/*
 * Backs a confirmation screen shown after a repeat-delivery add-on. A sender hands over an
 * RDAddonConfirmationTransferData through TransferredData, which fills the ship date, frequency
 * and recurring flag before the page loads. The Load and Retry commands both run LoadDataAsync,
 * which only prepares display text and clears the error state. SaveCommand returns the user to the
 * shop tab, and HandleRepeatDeliveryDetailCommand opens the repeat-delivery account page.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop
{
    public class RepeatDeliveryAddOnConfirmationPageViewModel : NavigatingViewModel
    {
        #region Private Fields

        /// <summary>
        /// Kept from the transfer data.
        /// </summary>
        private RepeatDeliverySummary _repeatDelivery;
        private string _viewTitle;
        private bool _isRecurringRepeatDelivery;
        private string _deliveryShipDate;
        private string _deliveryFrequency;
        private string _onceText;

        #endregion

        #region Constructor

        /// <summary>
        /// Load and Retry share one handler, so a retry simply repeats the initial load.
        /// </summary>
        public RepeatDeliveryAddOnConfirmationPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper) : base(
            navigatingViewModelHelper)
        {
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            SaveCommand = new AsyncCommand(SaveAsync);
            HandleRepeatDeliveryDetailCommand = new AsyncCommand(HandleRepeatDeliveryDetailCommandAsync);
        }

        #endregion

        #region Public Property

        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand SaveCommand { get; set; }

        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand HandleRepeatDeliveryDetailCommand { get; set; }

        public string ViewTitle
        {
            get => _viewTitle;
            set => SetProperty(ref _viewTitle, value, nameof(ViewTitle));
        }

        public string DeliveryShipDate
        {
            get => _deliveryShipDate;
            set => SetProperty(ref _deliveryShipDate, value, nameof(DeliveryShipDate));
        }

        public string DeliveryFrequency
        {
            get => _deliveryFrequency;
            set => SetProperty(ref _deliveryFrequency, value, nameof(DeliveryFrequency));
        }

        public bool IsRecurringRepeatDelivery
        {
            get => _isRecurringRepeatDelivery;
            set => SetProperty(ref _isRecurringRepeatDelivery, value, nameof(IsRecurringRepeatDelivery));
        }

        public string OnceText
        {
            get => _onceText;
            set => SetProperty(ref _onceText, value, nameof(OnceText));
        }
       

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets LoadCompleted and clears ShowErrorScreen on success; IsBusy is reset in finally
        /// whether or not an exception is logged.
        /// </summary>
        private async Task LoadDataAsync()
        {
            try
            {
                IsBusy = true;
                // Lower-cased so the resource text reads naturally inside a sentence.
                OnceText = AppResources.OnceText.ToLower();
                LoadCompleted = true;
                ShowErrorScreen = false;

                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                LogException(ex);
                await DisplayMessage(message: "");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Switches to the shop tab first, then pops the current navigation stack to its root.
        /// </summary>
        private async Task SaveAsync()
        {
            await NavigationHelper.ChangeTabAsync("ShopPage");
            await NavigationHelper.PopToRootAsync(Navigation);
        }

        private async Task HandleRepeatDeliveryDetailCommandAsync()
        {
            await NavigationHelper.NavigateAsync<Account.RepeatDeliveryPageViewModel>(Navigation);
        }

        /// <summary>
        /// Anything other than RDAddonConfirmationTransferData, including null, is ignored and
        /// leaves the fields unchanged.
        /// </summary>
        public override object TransferredData
        {
            set
            {
                var transferData = value as UI.Entities.TransferData.RDAddonConfirmationTransferData;
                if (transferData is null) return;

                // Assumes RepeatDelivery is non-null, since the two lines below read from it.
                _repeatDelivery = transferData.RepeatDelivery;
                // Writes backing fields directly, so SetProperty is not called for these values
                // here.
                _isRecurringRepeatDelivery = transferData.IsRecurringRdItem;
                _deliveryShipDate = transferData.RepeatDelivery.NextRepeatDeliveryShipDate;
                _deliveryFrequency = transferData.RepeatDelivery.RepeatDeliveryFrequency;
            }
        }
        #endregion
    }
}
