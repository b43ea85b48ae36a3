using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// One store (StoreDetailParameter): its map, phone, store and grooming salon hours, services and
    /// online grooming; the store can be made the user's store, or changed when the caller allows.
    /// </summary>
    public class StoreDetailViewModel : BaseListViewModel<StoreDetailParameter>
    {
        Store _store;
        bool _changeStoreVisible;
        bool _isMyStore;
        IMvxCommand _setMyStoreCommand;
        IMvxCommand _changeStoreCommand;
        IMvxCommand _onlineGroomingCommand;
        IMvxCommand _getDirectionsCommand;

        public StoreDetailViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Store Details";
            // The store picked in the locator that "change store" opened, which then pops back here.
            SubscribeForMessage<SelectedStoreChangedMessage>(m => LoadStoreAsync(m.Parameter?.Store));
        }

        public Store Store
        {
            get => _store;
            private set => SetProperty(ref _store, value);
        }

        public bool ChangeStoreVisible
        {
            get => _changeStoreVisible;
            set => SetProperty(ref _changeStoreVisible, value);
        }

        public bool IsMyStore
        {
            get => _isMyStore;
            set => SetProperty(ref _isMyStore, value);
        }

        public bool SignInVisible => !AccountService.IsUserLoggedIn;

        public IMvxCommand SetMyStoreCommand => _setMyStoreCommand ?? (_setMyStoreCommand = new MvxCommand(DoSetMyStore));

        /// <summary>
        /// The locator is opened with this view model as its return type; the chosen store comes
        /// back through the SelectedStoreChangedMessage handled in the constructor.
        /// </summary>
        public IMvxCommand ChangeStoreCommand => _changeStoreCommand ?? (_changeStoreCommand = new MvxAsyncCommand(
            () => NavigationService.Navigate<StoreLocatorViewModel, StoreInventoryParameter>(new StoreInventoryParameter { ReturnViewType = typeof(StoreDetailViewModel) })));

        /// <summary>
        /// With no store, Store?. yields null and Convert.ToDecimal of null gives 0 for both
        /// coordinates.
        /// </summary>
        public IMvxCommand GetDirectionsCommand => _getDirectionsCommand ?? (_getDirectionsCommand = new MvxAsyncCommand(
            () => PlatformService.NavigateToLocationAsync(System.Convert.ToDecimal(Store?.Latitude), System.Convert.ToDecimal(Store?.Longitude), Store?.StoreType.ToString())));

        public IMvxCommand OnlineGroomingCommand => _onlineGroomingCommand ?? (_onlineGroomingCommand = new MvxAsyncCommand(DoShowOnlineGrooming));

        protected override Task Init(StoreDetailParameter parameter)
        {
            // Only an explicit true shows the change option; a null parameter or flag hides it.
            ChangeStoreVisible = parameter?.ChangeStoreVisible == true;
            return LoadStoreAsync(parameter?.Store);
        }

        /// <summary>
        /// The store is read again from the API (by id, with the product of a pickup search), so a
        /// parameter that only carries the id is enough.
        /// </summary>
        Task LoadStoreAsync(Store store)
        {
            // Without a store nothing is loaded and the current list stays as it is.
            if (store == null)
            {
                return Task.CompletedTask;
            }

            return GetFromApi(async () =>
            {
                // A null from the API falls back to the store that was passed in.
                var loaded = await EngagementService.GetStoreAsync(store.Id, store.BopusProductSku) ?? store;
                // Compared by id with the saved store; with no saved store it is false.
                loaded.IsMyStore = Settings.SavedStore?.Id == loaded.Id;
                Store = loaded;
                IsMyStore = loaded.IsMyStore;
                ViewTitle = loaded.Title;
                // The whole list is replaced, built from the loaded store.
                ListItems = new MvxObservableCollection<BaseCellViewModel>(BuildCells(loaded));
            }, () => LoadStoreAsync(store));
        }

        System.Collections.Generic.IEnumerable<BaseCellViewModel> BuildCells(Store store)
        {
            // The location cell always comes first; every other cell appears only when the store
            // has data for it.
            yield return new StoreLocationCellViewModel(store, ChangeStoreVisible, SetMyStoreCommand, ChangeStoreCommand, GetDirectionsCommand);

            var phone = store.Address?.PhoneNumber?.Number;
            if (!string.IsNullOrEmpty(phone))
            {
                yield return new ContactStoreCellViewModel(phone, () => PlatformService.CallPhoneNumberAsync(phone, store.Title));
            }

            // The "?.Any() == true" test skips both a missing list and an empty one.
            if (store.StoreHours?.Any() == true)
            {
                yield return new StoreHoursCellViewModel("Store Hours", store.StoreHours, false);
            }

            if (store.GroomingSalonHours?.Any() == true)
            {
                yield return new StoreHoursCellViewModel("Grooming Salon Hours", store.GroomingSalonHours, false);
            }

            if (store.Services?.Any() == true)
            {
                yield return new ServicesCellViewModel("Services", store.Services);
            }

            if (store.Online_Grooming_Enabled)
            {
                yield return new OnlineGroomingButtonCellViewModel(OnlineGroomingCommand);
            }
        }

        void DoSetMyStore()
        {
            if (Store == null)
            {
                return;
            }

            Settings.SavedStore = Store;
            IsMyStore = true;
            // The location cells keep their own flag, so they are updated in place instead of the
            // list being rebuilt.
            foreach (var cell in ListItems.OfType<StoreLocationCellViewModel>())
            {
                cell.IsMyStore = true;
            }
        }

        Task DoShowOnlineGrooming()
        {
            // With no store, 0 is saved as the id.
            Settings.NearestOnlineGroomingStoreId = Store?.Id ?? 0;
            return NavigationService.Navigate<OnlineGroomingAppointmentsViewModel>();
        }

        protected override Task DoSignIn()
        {
            // The login screen is told that it was opened from store details.
            return NavigationService.Navigate<LoginParameter>(typeof(LoginViewModel), new LoginParameter(null, LoginSource.StoreDetails));
        }
    }
}
