namespace Solvonix.Core
{
    /// <summary>
    /// Last row of the shipping methods list, with the shipping information text of its layout.
    /// </summary>
    public class ShippingInfoCellViewModel : BaseCellViewModel
    {
    }
}
