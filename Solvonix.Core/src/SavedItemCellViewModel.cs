using System;
using System.Collections.Generic;
using System.Linq;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Cart row for the products saved for later: shows how many there are and opens the saved
    /// items screen with them.
    /// </summary>
    public class SavedItemCellViewModel : BaseCellViewModel, IViewModelDestination
    {
        public SavedItemCellViewModel(IEnumerable<InCartProduct> savedProducts)
        {
            SavedProducts = savedProducts?.ToList() ?? new List<InCartProduct>();
            Title = $"Saved for later ({SavedProducts.Count})";
        }

        public List<InCartProduct> SavedProducts { get; }

        public string Title { get; }

        public bool ShouldNavigate => true;

        public Type ViewModelDestination => typeof(SavedItemsViewModel);

        public object ParameterValue => SavedProducts;
    }
}
