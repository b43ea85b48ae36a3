/*
 * Lets the user pick one repeat-delivery cadence and, optionally, a new ship date. When the user
 * saves, the screen closes and publishes a RepeatCadenceChangedMessage with the choice. Init
 * builds the cadence cells and preselects the one that matches the delivery's current option.
 * ItemSelectedAsync keeps a single selection and re-evaluates the Save command. The date starts as
 * the delivery's next ship date. Only a date confirmed in the picker sets _dateSet, which is sent
 * in the message to show whether the date was chosen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class RepeatDeliveryCadenceOptionListViewModel : BaseListViewModel<Solvonix.DataObjects.RepeatDelivery>
    {
        private DateTime _shipDatetime;
        private IMvxCommand _saveCommand;
        private IMvxCommand _changeShippingDateCommand;
        private string _shipDate;
        private bool _isShippingDateWrapperVisible;

        /// <summary>
        /// Recomputed on every read by scanning ListItems for the first selected cadence cell. It
        /// is null when the list is unset or empty, when nothing is selected, or when the scan
        /// throws, and each of those keeps Save disabled.
        /// </summary>
        ProductOptionFilledSelectionCellViewModel _selectedCell
        {
            get
            {
                try
                {
                    return ListItems?.OfType<ProductOptionFilledSelectionCellViewModel>().FirstOrDefault(c => c.Selected);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Created lazily once. CanSave is only asked again when ItemSelectedAsync calls
        /// RaiseCanExecuteChanged.
        /// </summary>
        public IMvxCommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSave, CanSave));

        public IMvxCommand ChangeShippingDateCommand => _changeShippingDateCommand ?? (_changeShippingDateCommand = new MvxAsyncCommand(DoChangeShippingDateAsync));

        public string ShipDate
        {
            get
            {
                return _shipDate;
            }
            set
            {
                SetProperty(ref _shipDate, value);
            }
        }

        public bool IsShippingDateWrapperVisible
        {
            get
            {
                return _isShippingDateWrapperVisible;
            }
            set
            {
                SetProperty(ref _isShippingDateWrapperVisible, value);
            }
        }

        public bool CanSave() => SaveEnabled;

        public bool SaveEnabled => _selectedCell != null;

        public override bool HandleSelection => true;

        public override bool HandleNavigation => false;

        public RepeatDeliveryCadenceOptionListViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
        {
            IsShippingDateWrapperVisible = true;
            ViewTitle = strings.Repeat_delivery.ToTitleCase();

            // Seeds the date with today. Init later overwrites the backing fields with the
            // delivery's next ship date.
            UpdateCadenceShippingDate(DateTime.Now);
        }

        async Task DoChangeShippingDateAsync()
        {
            DatePromptResult datePromptResult = await DialogUtility.ShowShippingDatePicker();

            if(datePromptResult.Ok)
            {
                OnShippingDateChanged(datePromptResult.SelectedDate);
            }
        }

        public void OnShippingDateChanged(DateTime selectedDate)
        {
            ShipDate = selectedDate.ToString("d");
            _shipDatetime = selectedDate;
            _dateSet = true;
        }

        /// <summary>
        /// The CanSave guard means a cell is selected here. _dateSet stays false unless
        /// OnShippingDateChanged ran, so an untouched screen sends the preloaded date with the flag
        /// off.
        /// </summary>
        Task DoSave() => CloseAndPublish(new RepeatCadenceChangedMessage(this, _selectedCell.Option, _shipDatetime, _dateSet));
        bool _dateSet;

        protected override Task Init(Solvonix.DataObjects.RepeatDelivery parameter) => RefreshViewAsync();

        Task RefreshViewAsync()
        {
            // Sets the backing field, not the property. With no status, the text becomes null and
            // _shipDatetime the default DateTime.
            _shipDate = Parameter?.RepeatDeliveryStatus?.NextShipDate.ToString("d");
            _shipDatetime = Parameter?.RepeatDeliveryStatus?.NextShipDate ?? default(DateTime);
            var cadences = SolvonixStaticDataService.StaticData.ListOfRepeatDeliveryCadences;

            // Cadences are matched by comparing each cadence Id with the product's filled option
            // FieldNameText. A missing option is compared as an empty string.
            var selectedCadence = Parameter?.RepeatDeliveryProduct?.PurchasingOptionsFilled?.FieldNameText ?? string.Empty;

            if (cadences != null)
            {
                // "Now and every x weeks" shows incorrect date because it's the date after now. Hence removing the "now and" part of the cadence option text

                foreach (var cadence in cadences)
                {
                    // Edits Text on the static cadence objects in place. A null Text becomes an
                    // empty string first, so Replace cannot throw.
                    cadence.Text = (cadence.Text ?? string.Empty).Replace("now and", "");
                }
                
                ListItems = new MvxObservableCollection<BaseCellViewModel>(cadences.Select(p => new ProductOptionFilledSelectionCellViewModel(p)
                {
                    Selected = p.Id == selectedCadence
                }));
            }

            // Returns an already-completed task, because the work above is synchronous.
            return Task.Delay(0);
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Every item is cast to the cadence cell type, so any other cell type throws
            // InvalidCastException. Clearing all cells first leaves exactly one selected.
            foreach(var cell in ListItems)
            {
                ((ProductOptionFilledSelectionCellViewModel)cell).Selected = false;
            }

            ((ProductOptionFilledSelectionCellViewModel)item).Selected = true;
            // Both calls are needed: the first refreshes bindings to SaveEnabled, the second makes
            // the command run CanSave again.
            RaisePropertyChanged(() => SaveEnabled);
            SaveCommand.RaiseCanExecuteChanged();

            return base.ItemSelectedAsync(item);
        }

        private void UpdateCadenceShippingDate(DateTime date)
        {
            ShipDate = date.ToString("d");
            _shipDatetime = date;
        }
    }
}
