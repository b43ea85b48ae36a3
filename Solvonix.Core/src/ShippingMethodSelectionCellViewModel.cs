using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// One shipping method to choose in the shipping methods list; IsSelected marks the chosen one.
    /// </summary>
    public class ShippingMethodSelectionCellViewModel : BaseCellViewModel
    {
        bool _isSelected;

        public ShippingMethodSelectionCellViewModel(ShippingMethod method)
        {
            Method = method;
            IsSelected = method?.Selected == true;
        }

        public ShippingMethod Method { get; }

        public string Title => Method?.Text;

        public bool IsSelected
        {
            get => _isSelected;
            private set => SetProperty(ref _isSelected, value);
        }

        public void SetSelected(bool selected)
        {
            IsSelected = selected;
        }
    }
}
