/*
 * Builds the item template for store-hours rows: a horizontal row with days on the left and times
 * on the right, both bound to the row's item. Screen readers treat the row as one element
 * described by two joined accessibility strings, and both labels are styled through a lookup that
 * checks page resources before application resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    public partial class StoreLocatorDetailPage : BaseAppPage<StoreLocatorDetailPageViewModel>
    {
        private DataTemplate CreateStoreHoursTemplate()
        {
            // The factory runs once per realised item, so each row gets its own layout and labels.
            return new DataTemplate(() =>
            {
                var hoursLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10, 0, 10, 0)
                };
                AutomationProperties.SetIsInAccessibleTree(hoursLayout, true);

                // If the two strings were "Monday to Friday" and "9 to 5", the description would
                // read "Monday to Friday, 9 to 5".
                var descriptionBinding = new MultiBinding { StringFormat = "{0}, {1}" };
                descriptionBinding.Bindings.Add(new Binding("DaysAccessibilityText"));
                descriptionBinding.Bindings.Add(new Binding("TimesAccessibilityText"));
                hoursLayout.SetBinding(SemanticEffect.DescriptionProperty, descriptionBinding);

                var daysLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Padding = new Thickness(1),
                    Style = GetStyle("LabelSize14Style")
                };
                daysLabel.SetBinding(Label.TextProperty, nameof(StoreHoursDisplayModel.Days));
                // Kept out of the accessible tree so only the combined row description is
                // announced, not each label separately.
                AutomationProperties.SetIsInAccessibleTree(daysLabel, false);
                hoursLayout.Children.Add(daysLabel);

                var timesLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Style = GetStyle("LabelSize14Style")
                };
                timesLabel.SetBinding(Label.TextProperty, nameof(StoreHoursDisplayModel.Times));
                AutomationProperties.SetIsInAccessibleTree(timesLabel, false);
                hoursLayout.Children.Add(timesLabel);

                return hoursLayout;
            });
        }

        private Style GetStyle(string key)
        {
            // A page entry under the same key wins over the application one; if that entry is not
            // a Style, the result is null and the application resources are not checked.
            if (Resources != null && Resources.TryGetValue(key, out var pageValue))
            {
                return pageValue as Style;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            {
                return appValue as Style;
            }

            // A key found in neither place gives null, so the label gets no explicit style.
            return null;
        }
    }
}
