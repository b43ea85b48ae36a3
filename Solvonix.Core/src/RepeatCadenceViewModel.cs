/*
 * Lets the user pick a repeat-delivery cadence for an in-cart product from a single-select list.
 * The list also has a final row for ordering without repeat delivery. Selecting a row clears the
 * others, enables Save and announces the choice for accessibility. Save either clears the cadence
 * on the product's PurchasingOptionsFilled or replaces that object with the cadence matched by
 * title plus the ship date. It then closes and publishes CartItemRepeatCadenceChangedMessage. The
 * ship date starts as today, and Init replaces it with a previously stored date when that date
 * parses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class RepeatCadenceViewModel : BaseListViewModel<StaticDataSelectionListViewModel.StaticDataSelectionModel>
    {
        private IMvxCommand _doSaveCommand;
        private string _shipDate;
        private bool _saveEnabled;
        private DateTime _shipDatetime;
        private StaticDataSelectionCellViewModel _selectedCell;
        private bool _isShippingDateWrapperVisible;
        private IEnumerable<PurchasingOption> _purchasingOptions;

        public IMvxCommand DoSaveCommand =>
             _doSaveCommand ?? (_doSaveCommand = new MvxAsyncCommand(DoSave, CanSave));

        public string ShipDate
        {
            get => _shipDate;
            set => SetProperty(ref _shipDate, value);
        }

        /// <summary>
        /// Raising CanExecuteChanged makes the bound Save control re-query CanSave. Save stays
        /// disabled until the first row is selected.
        /// </summary>
        public bool SaveEnabled
        {
            get => _saveEnabled;
            set
            {
                SetProperty(ref _saveEnabled, value);
                DoSaveCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsShippingDateWrapperVisible
        {
            get => _isShippingDateWrapperVisible;
            set => SetProperty(ref _isShippingDateWrapperVisible, value);
        }

        #region Selection

        public override bool HandleSelection => true;
        public override bool HandleNavigation => false;

        #endregion

        #region Constructors
        public RepeatCadenceViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = (strings.Repeat_delivery).ToLower();
            UpdateDate(DateTime.Today);
        }
        #endregion

        protected bool CanSave()
        {
            return SaveEnabled;
        }

        /// <summary>
        /// Waits timeDelay milliseconds first when it is positive. Callers do not await it, so the
        /// announcement happens independently of selection handling.
        /// </summary>
        private async void AnnounanceAccessibilityText(string text, int timeDelay = 0)
        {
            if (timeDelay > 0)
            {
                await Task.Delay(timeDelay);
            }

            PlatformService.AccessibilityAnnouncement(text);
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Every item is cast to StaticDataSelectionCellViewModel, so ListItems must hold only
            // that cell type.
            foreach (var cell in ListItems)
                ((StaticDataSelectionCellViewModel)cell).Selected = false;

            _selectedCell = (StaticDataSelectionCellViewModel) item;

            _selectedCell.Selected = true;
            SaveEnabled = true;

           if(_selectedCell != null)
            {
                AnnounanceAccessibilityText("selected option repeat "+ _selectedCell.Title+", click on save to save the selection", 0);
            }

            return base.ItemSelectedAsync(item);
        }



        /// <summary>
        /// Needs a prior selection. Because CanSave returns SaveEnabled, the command only runs
        /// after ItemSelectedAsync has set _selectedCell.
        /// </summary>
        Task DoSave()
        {
            var inCartProduct = Parameter.InCartProduct;
            // First throws when no purchasing option has the id "repeat-delivery", compared
            // without regard to case.
            var purchasingOptions = _purchasingOptions.First(x =>
                x.Id.Equals("repeat-delivery", StringComparison.OrdinalIgnoreCase));
            // The extra "without repeat delivery" row is recognised by its localized title,
            // because its data item is null.
            if (_selectedCell.Title.Equals(strings.place_order_without_Repeat_Delivery,
                StringComparison.OrdinalIgnoreCase))
            {
                // Only the selected cadence is cleared; the existing FieldNameText date and the
                // FieldId stay as they were.
                inCartProduct.PurchasingOptionsFilled.FieldOptionSelectedId = null;
            }
            else
            {
                // The cadence is found by matching its Name to the row title, ignoring case. First
                // throws when no name matches.
                var purchasingOption = purchasingOptions.RepeatDeliveryOptions.FieldOptions.First(x =>
                    x.Name.Equals(_selectedCell.Title, StringComparison.OrdinalIgnoreCase));
                
                var purchasingOptionsFilled = new ProductOptionFilled
                {
                    FieldId = purchasingOptions.Id,
                    FieldNameText = _shipDatetime.ToString("d"),
                    FieldOptionSelectedId = purchasingOption
                };

                inCartProduct.PurchasingOptionsFilled = purchasingOptionsFilled;
            }

            return CloseAndPublish(new CartItemRepeatCadenceChangedMessage(this, inCartProduct));
        }

        /// <summary>
        /// The stored date comes from Parameter.InCartProduct, while the rows come from the
        /// argument. A row starts selected when its Id equals SelectedItem's Id.
        /// </summary>
        protected override Task Init(StaticDataSelectionListViewModel.StaticDataSelectionModel parameter)
        {
            var purchasingOption = Parameter.InCartProduct.PurchasingOptionsFilled;
            if (DateTime.TryParse(purchasingOption.FieldNameText, out var date))
            {
                UpdateDate(date);
            }
            
            _purchasingOptions = parameter.PurchasingOptions;
            ListItems = new MvxObservableCollection<BaseCellViewModel>(
                parameter.StaticData.Select(p =>
                    new StaticDataSelectionCellViewModel(p.Text, null, null, p,
                        parameter.SelectedItem != null && p.Id.Equals(parameter.SelectedItem.Id)))) {
                // The collection initializer appends the no-repeat row after all data rows. That
                // row never starts selected.
                new StaticDataSelectionCellViewModel(strings.place_order_without_Repeat_Delivery, null, null, null, false)
            };
            return Task.FromResult(0);
        }

        /// <summary>
        /// Keeps the full date for saving and a month-and-day "M" string for display.
        /// </summary>
        void UpdateDate(DateTime date)
        {
            _shipDatetime = date;
            ShipDate = date.ToString("M");
        }

    }
}
