namespace Solvonix.Core
{
    /// <summary>
    /// The header row above the shipping methods of the checkout; its layout is the droid template.
    /// </summary>
    public class ShippingMethodHeaderCellViewModel : BaseCellViewModel
    {
    }
}
