namespace Solvonix.Core
{
    /// <summary>
    /// Shop banner about the user's store (e.g. "Find stores near you"); the shop opens the store
    /// locator or the store when it is tapped.
    /// </summary>
    public class MyStoreBannerCellViewModel : BaseBannerCellViewModel
    {
        public MyStoreBannerCellViewModel(string title, string trackingTag) : base(title)
        {
            TrackingTag = trackingTag;
        }
    }
}
