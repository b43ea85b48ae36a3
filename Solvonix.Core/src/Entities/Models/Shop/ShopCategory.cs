using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Core.Entities.Models.Shop
{
    public class ShopCategory
    {
        /// <summary>
        /// A null list and an empty list both count as no children.
        /// </summary>
        public bool HasChildren => ChildCategories?.Any() ?? false;

        public bool IsPharmacy { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }

        public List<ShopCategory> ChildCategories { get; set; }
    }
}
