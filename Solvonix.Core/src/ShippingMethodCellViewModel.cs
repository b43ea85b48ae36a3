using System;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Checkout row of one shipment's shipping method; tapping it opens the methods of that
    /// shipment.
    /// </summary>
    public class ShippingMethodCellViewModel : BaseCellViewModel, IViewModelDestination
    {
        public ShippingMethodCellViewModel(Shipment shipment)
        {
            Shipment = shipment;
        }

        public Shipment Shipment { get; }

        public string Title => Shipment?.ShippingMethod?.Text;

        public bool ShouldNavigate => Shipment != null;

        public Type ViewModelDestination => typeof(ShippingMethodListViewModel);

        public object ParameterValue => Shipment;
    }
}
