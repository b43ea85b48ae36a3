namespace Solvonix.Core
{
    /// <summary>
    /// The "secure checkout" note row of the checkout; its layout is the droid template.
    /// </summary>
    public class SecureCheckoutCellViewModel : BaseCellViewModel
    {
    }
}
