/*
 * Category tree node built from a HomeScreenCategory. It converts subcategories recursively and
 * records each child's parent Id.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.DataObjects
{
	public class Category
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public int SortOrder { get; set; }
        public string ImageUrl { get; set; }
        public List<Category> ChildCategories { get; set; }
        /// <summary>
        /// False when the child list is null or empty.
        /// </summary>
        public bool HasChildren => ChildCategories == null ? false : ChildCategories.Any();
        public string ParentCategoryId { get; set; }

        public Category(HomeScreenCategory cat)
        {
            Id = cat.Id;
            Title = cat.Name;
            SortOrder = cat.Order;
            // Each child goes through the private constructor, which runs this one first and then
            // sets ParentCategoryId. The whole tree is converted, and top-level nodes keep a null
            // parent Id.
            ChildCategories = cat.SubCategories?.Select(x => new Category(x, cat.Id)).ToList();
        }

		public Category()
		{
		}

		Category(HomeScreenCategory cat, string parentId) : this(cat) { ParentCategoryId = parentId; }
    }
}
