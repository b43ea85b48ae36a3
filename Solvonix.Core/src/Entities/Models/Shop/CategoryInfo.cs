/*
 * Wraps a single category name string, with no other data or logic.
 */
namespace Solvonix.Core.Entities.Models.Shop
{
    public class CategoryInfo
    {
        public string CategoryName { get; set; }
    }
}
