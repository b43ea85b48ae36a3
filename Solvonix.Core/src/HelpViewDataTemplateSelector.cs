/*
 * Chooses which cell view renders each item in the help list. The four templates are built once in
 * the constructor and reused for every item, and the item's string form selects among them.
 */
using Xamarin.Forms;

namespace Solvonix.Core
{
	public class HelpViewDataTemplateSelector : DataTemplateSelector
	{
		readonly DataTemplate cell_open_url;
		readonly DataTemplate cell_items_header;
		readonly DataTemplate cell_version;
		readonly DataTemplate no_contentview_found;

		public HelpViewDataTemplateSelector()
		{
			cell_open_url = new DataTemplate(typeof(cell_open_url_XF2));
			cell_items_header = new DataTemplate(typeof(cell_items_header));
			cell_version = new DataTemplate(typeof(cell_version));
			no_contentview_found = new DataTemplate(typeof(no_contentview_found));
		}

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			// This compares item.ToString() with the type's full name, so it only matches items
			// that do not override ToString; a subclass prints its own name and will not match.
			if (item.ToString() == typeof(OpenUrlCellViewModel).ToString())
			{
				return cell_open_url;
			}
			else if (item.ToString() == typeof(ItemsHeaderViewModel).ToString())
			{
				return cell_items_header;
			}
			else if (item.ToString() == typeof(VersionCellViewModel).ToString())
			{
				return cell_version;
			}
			// Any other item gets the fallback template instead of null.
			return no_contentview_found;
		}
	}
}
