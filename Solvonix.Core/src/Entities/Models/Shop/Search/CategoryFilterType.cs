namespace Solvonix.Core.Entities.Models.Shop.Search
{
    /// <summary>
    /// Filters types control how the filter is rendered and some of the on tap behaviors
    ///
    /// Values correspond to category filter types in the private API
    /// </summary>
    public enum CategoryFilterType
    {
        /// <summary>
        /// Unknown is the zero value, so any unset filter type reads as Unknown.
        /// </summary>
        Unknown,
        Stars,
        Boolean,
        MultiSelect,
        SingleSelect,
        MultiSelectMutext,
    }
}
