namespace Solvonix.Core
{
    /// <summary>
    /// Shop banner of a curbside pickup in progress; the shop opens its status when it is tapped.
    /// </summary>
    public class CurbsideBannerCellViewModel : BaseBannerCellViewModel
    {
        public CurbsideBannerCellViewModel(string title) : base(title)
        {
        }
    }
}
