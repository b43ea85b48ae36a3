namespace Solvonix.Core.Entities.Models.Shop.Search
{
    /// <summary>
    /// What a product list shows: for FilterParameterType.Category, the category (and whether it
    /// is a pharmacy category).
    /// </summary>
    public class FilterParameter
    {
        public FilterParameter(FilterParameterType filterParameterType)
        {
            FilterParameterType = filterParameterType;
        }

        public FilterParameterType FilterParameterType { get; }

        public ShopCategory Category { get; set; }

        public bool IsPharmacy { get; set; }
    }
}
