/*
 * Carries search and product-list request settings between screens: query, barcode, category,
 * paging offset and size, sort, selected filters and earlier results. The constructor also records
 * where it was created, using the caller file, member and line that the compiler supplies. Clone
 * copies a subset of these settings into a new instance. GetFilters turns the selected filter
 * pairs into Filter objects, which FilterEqualityComparer compares without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class FilterParameter
    {
        public bool OnInitGetFilterDataAndRequestProducts { get; set; }

        public IDictionary<string, string> FilterAndRequestParameters { get; set; }

        public string ProductListViewModelTitle { get; set; }

        public string EnteredQuery { get; set; }

        public string Query { get; set; }

        public string Barcode { get; set; }

        public Category Category { get; set; }

        public SearchSuggestion SearchSuggestion { get; set; }

        public FilterParameterType FilterParameterType { get; set; }

        /// <summary>
        /// Unless set otherwise, paging starts at offset 1 and asks for 50 items.
        /// </summary>
        public int Offset { get; set; } = 1;

        public int NumberOfItems { get; set; } = 50;

        /// <summary>
        /// Each instance gets its own default sort bucket whose value is SORT_DEFAULT.
        /// </summary>
        public CategoryBucket Sort { get; set; } = new CategoryBucket { Value = SORT_DEFAULT };

        public string ShopImageUrl { get; set; }

        public bool IsFromCompleteCare { get; set; }

        /// <summary>
        /// These two are public fields rather than properties, but Clone still copies both.
        /// </summary>
        public bool CompleteCareUserHasNoPurchasesInCategory;
        public string CompleteCareShopCategoryName;

        public bool SameDayDeliveryFilter { get; set; }

        public string CalledFrom { get; set; }

        public int CallerLineNumber { get; set; }

        public string CallerViewModel { get; set; }

        public List<KeyValuePair<CategoryFilter, CategoryBucket>> SelectedFilters { get; set; }

        public ProductListingSearchResponse SearchResults { get; set; }

        const string SORT_DEFAULT = "6";

        /// <summary>
        /// The compiler fills the three caller arguments at each call site, so callers normally
        /// pass only the type.
        /// </summary>
        public FilterParameter(FilterParameterType type, [CallerFilePath] string filePath = null, [CallerMemberName] string caller = null, [CallerLineNumber] int callerLineNum = 0)
        {
            FilterParameterType = type;
            CalledFrom = caller;
            CallerLineNumber = callerLineNum;

            try
            {
                // Keeps the file name after the last "/" with ".cs" removed, so
                // "/src/Views/HomeViewModel.cs" gives "HomeViewModel". A null path gives
                // "unknown". With no "/", LastIndexOf returns -1 and the whole path is kept. Any
                // exception is swallowed, which leaves CallerViewModel null.
                CallerViewModel = filePath?.Substring(filePath.LastIndexOf("/") + 1, filePath.Length - filePath.LastIndexOf("/") - 1).Replace(".cs", string.Empty) ?? "unknown";
            }
            catch
            {
            }
        }

        public static FilterParameter Clone(FilterParameter parameter)
        {

                // Because the constructor is called here, the clone records Clone as its caller,
                // not the original call site. Category, Sort, SelectedFilters and SearchResults
                // are shared references. EnteredQuery, ProductListViewModelTitle,
                // FilterAndRequestParameters, OnInitGetFilterDataAndRequestProducts and
                // SameDayDeliveryFilter keep their defaults.
                var clone = new FilterParameter(parameter.FilterParameterType)
                {
                    Query = parameter.Query,
                    Barcode = parameter.Barcode,
                    Category = parameter.Category,
                    FilterParameterType = parameter.FilterParameterType,
                    Offset = parameter.Offset,
                    NumberOfItems = parameter.NumberOfItems,
                    Sort = parameter.Sort,
                    SelectedFilters = parameter.SelectedFilters,
                    SearchResults = parameter.SearchResults,
                    ShopImageUrl = parameter.ShopImageUrl,
                    IsFromCompleteCare = parameter.IsFromCompleteCare,
                    CompleteCareUserHasNoPurchasesInCategory = parameter.CompleteCareUserHasNoPurchasesInCategory,
                    CompleteCareShopCategoryName = parameter.CompleteCareShopCategoryName
                };

            return clone;
        }

        public List<Filter> GetFilters()
        {
            if (SelectedFilters == null)
            {
                return new List<Filter>();
            }

            // Each pair maps the filter's FilterName to Fn and the bucket's Value to Bv; with no
            // selection the result is a new empty list.
            return new List<Filter>(SelectedFilters.Select(kv => new Filter() { Fn = kv.Key.FilterName, Bv = kv.Value.Value }));
        }
    }

    public class FilterEqualityComparer : IEqualityComparer<Filter>
    {
        public bool Equals(Filter first, Filter second)
        {
            if (second == null && first == null)
                return true;
            // Reached only when at least one side is non-null, so this returns false when exactly
            // one is null.
            if (first == null | second == null)
                return false;
            // Names and values are both compared ordinally, ignoring case, so "Size"/"L" equals
            // "size"/"l".
            if (first.Fn.Equals(second.Fn, StringComparison.OrdinalIgnoreCase) && first.Bv.Equals(second.Bv, StringComparison.OrdinalIgnoreCase))
                return true;
            else
                return false;
        }

        public int GetHashCode(Filter filter)
        {
            // Combines the two string hashes by XOR; calling GetHashCode on the resulting int
            // returns that same int.
            int hCode = filter.Fn.GetHashCode() ^ filter.Bv.GetHashCode();
            return hCode.GetHashCode();
        }
    }
}
