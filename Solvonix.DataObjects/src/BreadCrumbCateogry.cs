/*
 * Holds only a title, used as one breadcrumb entry.
 */
namespace Solvonix.DataObjects
{
	public class BreadCrumbCateogry
	{
		public string Title { get; set; }
	}
}
