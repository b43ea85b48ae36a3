namespace Solvonix.Core.Entities.Models.Shop.Search
{
    /// <summary>
    /// Category filters indicate where we are in the search flow
    /// </summary>
    public enum FilterParameterType
    {
        /// <summary>
        /// Tells the search which flow is running: category, barcode, text search, WholeHearted or
        /// sponsored banner.
        /// </summary>
        Category,
        Barcode,
        Search,
        WholeHeartedSearch,
        SponsoredBanner
    }
}
