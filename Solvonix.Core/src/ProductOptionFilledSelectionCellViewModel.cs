/*
 * Wraps one product option as a selectable cell. The option's text goes to the base cell, and the
 * bindable Selected and Option let the owner mark and read the choice. A null option throws during
 * construction.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ProductOptionFilledSelectionCellViewModel : IconDetailCellViewModel
    {
        public ProductOptionFilledSelectionCellViewModel(StaticDataObject option) : base(option.Text, null, null, false)
        {
            Option = option;
        }

        private bool _selected;
        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        private StaticDataObject _option;
        public StaticDataObject Option
        {
            get => _option;
            set => SetProperty(ref _option, value);
        }
    }
}
