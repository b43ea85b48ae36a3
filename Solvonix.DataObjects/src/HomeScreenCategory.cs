/*
 * Category as delivered for the home screen, with a display flag, an order and a nested
 * subcategory array.
 */
using System.Linq;

namespace Solvonix.DataObjects
{
    public class HomeScreenCategory
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public int Order { get; set; }
        public bool HomeScreenDisplay { get; set; }
        public HomeScreenCategory[] SubCategories { get; set; }
        /// <summary>
        /// False for a null or empty array. Category's constructor converts this type into its own
        /// tree.
        /// </summary>
        public bool HasChildren => SubCategories == null ? false : SubCategories.Any();
    }
}
