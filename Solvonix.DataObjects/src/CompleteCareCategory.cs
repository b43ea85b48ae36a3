/*
 * Named group of care subcategories.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class CompleteCareCategory
    {
        public string Name { get; set; }
        public List<CompleteCareSubCategory> CompleteCareSubCategories { get; set; }
    }
}
