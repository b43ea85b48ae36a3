/*
 * Shows the shipping methods available for a shipment and saves the one the user picks. Init
 * fetches the methods for the shipment's Id and builds one selectable cell per method, followed by
 * a trailing info cell. Selecting a method cell marks it as the only selection and enables Save.
 * Save sends the chosen method for Parameter.Id to the cart service, then closes and publishes
 * CartChangedMessage with the returned cart.
 */
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ShippingMethodListViewModel : BaseListViewModel<Shipment>
    {
        #region Private InstanceVariables
        IMvxCommand _saveCommand;
        ShippingMethodSelectionCellViewModel _selectedCell;
        private bool _saveEnabled;
        #endregion
        #region Commands
        public IMvxCommand SaveCommand => 
            _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync, CanSave));
        #endregion
        #region Properties
        /// <summary>
        /// Raising CanExecuteChanged makes the bound Save control re-query CanSave, which stays
        /// false until a method cell has been selected.
        /// </summary>
        public bool SaveEnabled
        {
            get => _saveEnabled;
            set
            {
                SetProperty(ref _saveEnabled, value);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public bool CanSave() => SaveEnabled;
       
        public override bool HandleSelection => true;
        public override bool HandleNavigation => false;
        #endregion

        #region Constructor
        public ShippingMethodListViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
        {
            ViewTitle = (strings.shipping_methods).ToTitleCase();
        }
        #endregion

        #region Commands

        private Task DoSaveAsync()
        {
            return GetFromApi(async () =>
            {
                // Relies on _selectedCell, which is set by ItemSelectedAsync before SaveEnabled
                // can become true.
                var cartAggregate = await CartService.UpdateShippingMethodAsync(Parameter.Id, _selectedCell.Method, true);
                await CloseAndPublish(new CartChangedMessage(this, cartAggregate));
            }, async () => await DoSaveAsync(), true, "", false);
        }
        #endregion

        #region Protected methods

        protected override Task Init(Shipment parameter)
        {
            return GetFromApi(async () =>
            {
                var shippingMethods = await CartService.GetShippingMethodsAsync(parameter.Id);

                // The collection initializer adds the info cell after all method cells.
                ListItems = new MvxObservableCollection<BaseCellViewModel>(
                    shippingMethods.Select(p =>
                        new ShippingMethodSelectionCellViewModel(p)))
                {
                    new ShippingInfoCellViewModel()
                };
            }, async () => await Init(parameter), true, "", true);
        }

        /// <summary>
        /// Every method cell is cleared first. A tap on a non-method row, such as the info cell,
        /// therefore clears the visible selection but keeps _selectedCell and SaveEnabled as they
        /// were.
        /// </summary>
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            foreach (var cell in ListItems)
                if (cell is ShippingMethodSelectionCellViewModel shipmentCell)
                    shipmentCell.SetSelected(false);

            if (item is ShippingMethodSelectionCellViewModel cellItem)
            {
                _selectedCell = cellItem;
                _selectedCell.SetSelected(true);
                SaveEnabled = true;
            }

            return base.ItemSelectedAsync(item);
        }

        #endregion
    }
}
