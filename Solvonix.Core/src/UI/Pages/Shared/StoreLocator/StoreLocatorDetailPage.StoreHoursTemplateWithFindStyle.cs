/*
 * Builds the row template for a store-hours list, where each row shows days on the left and times
 * on the right, styled by a resource looked up when the row is built. Screen readers get one
 * combined description for the whole row, and the two labels are hidden from them.
 */
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    public partial class StoreLocatorDetailPage : BaseAppPage<StoreLocatorDetailPageViewModel>
    {
        private DataTemplate CreateStoreHoursTemplate()
        {
            // The factory runs once for each created row, so the FindStyle lookups repeat for
            // every item.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10, 0, 10, 0)
                };
                AutomationProperties.SetIsInAccessibleTree(layout, true);

                // For example, "Monday to Friday" and "9 AM to 5 PM" combine to "Monday to Friday,
                // 9 AM to 5 PM".
                var description = new MultiBinding { StringFormat = "{0}, {1}" };
                description.Bindings.Add(new Binding("DaysAccessibilityText"));
                description.Bindings.Add(new Binding("TimesAccessibilityText"));
                layout.SetBinding(SemanticEffect.DescriptionProperty, description);

                var daysLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Padding = new Thickness(1),
                    Style = FindStyle("LabelSize14Style")
                };
                daysLabel.SetBinding(Label.TextProperty, nameof(StoreHoursDisplayModel.Days));
                // Hidden so the visible text is not announced again after the row's description.
                AutomationProperties.SetIsInAccessibleTree(daysLabel, false);
                layout.Children.Add(daysLabel);

                var timesLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Style = FindStyle("LabelSize14Style")
                };
                timesLabel.SetBinding(Label.TextProperty, nameof(StoreHoursDisplayModel.Times));
                AutomationProperties.SetIsInAccessibleTree(timesLabel, false);
                layout.Children.Add(timesLabel);

                return layout;
            });
        }

        private Style FindStyle(string key)
        {
            // Page resources win over application ones. A matching key whose value is not a Style
            // returns null without checking the application resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as Style;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;
            // The label then keeps its default styling.
            return null;
        }
    }
}
