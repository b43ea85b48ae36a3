namespace Solvonix.Core
{
    /// <summary>
    /// One attribute row of a product detail (name and value); its layout is the droid template.
    /// </summary>
    public class ProductAttributeCellViewModel : BaseCellViewModel
    {
    }
}
