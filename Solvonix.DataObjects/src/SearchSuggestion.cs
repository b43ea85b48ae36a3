using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// A search prediction with its type, id, text, result count and optional breadcrumb path.
    /// </summary>
    public class SearchSuggestion
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public PredictionType PredictionType { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Id { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Result { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int Count { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<string>? BreadCrumbs { get; set; }
    }
}
