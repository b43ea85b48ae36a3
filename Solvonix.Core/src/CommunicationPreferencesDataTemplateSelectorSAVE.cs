/*
 * Picks a cell template for each list item by comparing the item's ToString() text with the full
 * names of three view-model types. Any other item gets a placeholder template.
 */
using Xamarin.Forms;
using FFImageLoading.Forms;
using Xamarin.CommunityToolkit.ObjectModel;
using FFImageLoading.Transformations;
using Xamarin.Forms.Internals;

namespace Solvonix.Core
{
    public class CommunicationPreferencesDataTemplateSelectorSAVE : DataTemplateSelector
    {
        private readonly DataTemplate cell_email;
        private readonly DataTemplate cell_toggle;
        private readonly DataTemplate cell_medium_icon_detail_with_seperator;
        private readonly DataTemplate no_contentview_found;

        /// <summary>
        /// Each template is built once from the view type that shares the field's name, so all
        /// matching items reuse the same template instance.
        /// </summary>
        public CommunicationPreferencesDataTemplateSelectorSAVE()
        {
            no_contentview_found = new DataTemplate(typeof(no_contentview_found));
            cell_email = new DataTemplate(typeof(cell_email));
            cell_medium_icon_detail_with_seperator = new DataTemplate(typeof(cell_medium_icon_detail_with_seperator));
            cell_toggle = new DataTemplate(typeof(cell_toggle));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // This relies on ToString() returning the full type name. A subclass or an overridden
            // ToString() yields a different string and falls through to the placeholder. A null
            // item throws before any check.
            if (item.ToString() == typeof(MediumIconDetailNavigationCellViewModel).ToString())
            {
                return cell_medium_icon_detail_with_seperator;
            }
            else if (item.ToString() == typeof(EmailCellViewModel).ToString())
            {
                return cell_email;
            }
            else if (item.ToString() == typeof(ToggleCellViewModel).ToString())
            {
                return cell_toggle;
            }
            else
            {
                return no_contentview_found;
            }
        }
    }
}
