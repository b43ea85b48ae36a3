namespace Solvonix.Core.Entities.Models.Shop.Search
{
    /// <summary>
    /// Search autocomplete prediction type that indicates the type of search result.
    /// </summary>
    public enum PredictionType
    {
        /// <summary>
        /// Member names are upper case, so their ToString text is upper case too. Renaming one
        /// changes that text.
        /// </summary>
        CATEGORY,
        BRAND,
        KEYWORD,
    }
}
