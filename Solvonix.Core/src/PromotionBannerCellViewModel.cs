namespace Solvonix.Core
{
    /// <summary>
    /// A promotion banner row; its layout is the droid template.
    /// </summary>
    public class PromotionBannerCellViewModel : BaseCellViewModel
    {
    }
}
