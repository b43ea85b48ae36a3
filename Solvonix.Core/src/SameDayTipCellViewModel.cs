using System;
using System.Collections.Generic;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// The driver tip of a same-day delivery: the cart's tip options and a custom amount. Indexes
    /// are 1-based (0: none chosen); choosing option n hands its value and n to the checkout.
    /// </summary>
    public class SameDayTipCellViewModel : BaseCellViewModel
    {
        readonly Action<decimal, int> _tipChanged;
        int _selectedTipIndex;
        decimal _currentTipAmount;
        decimal _customTipValue;
        IMvxCommand<int> _selectTipCommand;

        public SameDayTipCellViewModel(List<TipOption> tipOptions, Action<decimal, int> tipChanged, decimal currentTipAmount, int selectedTipIndex)
        {
            TipOptions = tipOptions ?? new List<TipOption>();
            _tipChanged = tipChanged;
            CurrentTipAmount = currentTipAmount;
            SelectedTipIndex = selectedTipIndex;
        }

        public List<TipOption> TipOptions { get; }

        public int SelectedTipIndex
        {
            get => _selectedTipIndex;
            private set => SetProperty(ref _selectedTipIndex, value);
        }

        public decimal CurrentTipAmount
        {
            get => _currentTipAmount;
            private set => SetProperty(ref _currentTipAmount, value);
        }

        /// <summary>
        /// The amount typed for the custom tip; the checkout reads it when the order is placed.
        /// </summary>
        public decimal CustomTipValue
        {
            get => _customTipValue;
            set => SetProperty(ref _customTipValue, value);
        }

        public IMvxCommand<int> SelectTipCommand => _selectTipCommand ?? (_selectTipCommand = new MvxCommand<int>(SelectTip));

        void SelectTip(int index)
        {
            SelectedTipIndex = index;
            CurrentTipAmount = index >= 1 && index <= TipOptions.Count ? TipOptions[index - 1].Value : 0m;
            _tipChanged?.Invoke(CurrentTipAmount, index);
        }
    }
}
