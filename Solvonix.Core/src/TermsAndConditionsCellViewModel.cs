namespace Solvonix.Core
{
    /// <summary>
    /// Cart row linking the pet services terms of use; the cart opens them when it is tapped.
    /// </summary>
    public class TermsAndConditionsCellViewModel : BaseCellViewModel
    {
    }
}
