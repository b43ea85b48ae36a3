/*
 * Holds only a category name.
 */
namespace Solvonix.DataObjects
{
	public class CategoryInfo
	{
		public string CategoryName { get; set; }
	}
}
