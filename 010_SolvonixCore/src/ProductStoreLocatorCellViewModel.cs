namespace Solvonix.Core
{
    /// <summary>
    /// The pickup-store row of a product detail; its layout is the droid template.
    /// </summary>
    public class ProductStoreLocatorCellViewModel : BaseCellViewModel
    {
    }
}
