/*
 * Builds, in code, the row view for one store service on the store locator detail page: a
 * horizontal stack holding an SVG icon and a title label, each bound to the row's binding context.
 * The row carries the accessibility name, and the icon and label are hidden from the accessibility
 * tree, so a screen reader announces one combined text. The label style is looked up in the row
 * itself, then in parentValues, then in application resources.
 */
using System.Collections.Generic;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    [XamlFilePath("UI/Pages/Shared/StoreLocator/StoreLocatorDetailPage.xaml")]
    public partial class StoreLocatorDetailPage : BaseAppPage<StoreLocatorDetailPageViewModel>
    {
        private sealed class ServiceCellTemplate
        {
            /// <summary>
            /// Extra places to search for styles after the row, in array order; entries may be
            /// visual elements or resource dictionaries, and null means they are skipped.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var serviceCell = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    AutomationId = "serviceCellParent"
                };
                AutomationProperties.SetIsInAccessibleTree(serviceCell, true);
                // Bindings are path-only, so they resolve against whatever binding context the row
                // later receives.
                serviceCell.SetBinding(AutomationProperties.NameProperty, nameof(StoreServicesDisplayModel.AccessibilityText));

                var icon = new SvgCachedImage
                {
                    WidthRequest = 15d,
                    HeightRequest = 15d,
                    Margin = new Thickness(15d, 0d, 0d, 0d)
                };
                AutomationProperties.SetIsInAccessibleTree(icon, false);
                icon.SetBinding(CachedImage.SourceProperty, nameof(StoreServicesDisplayModel.ImagePath));
                serviceCell.Children.Add(icon);

                var titleLabel = new Label();
                titleLabel.SetBinding(Label.TextProperty, nameof(StoreServicesDisplayModel.Title));
                titleLabel.AutomationId = "titleLabel";
                titleLabel.Margin = new Thickness(20d, 15d, 0d, 0d);
                // The style is assigned once while the row is built, so later resource changes do
                // not restyle this label.
                titleLabel.Style = FindStyle("BaseLabelCircularRegularStyle", serviceCell);
                AutomationProperties.SetIsInAccessibleTree(titleLabel, false);
                serviceCell.Children.Add(titleLabel);

                return serviceCell;
            }

            /// <summary>
            /// The first match wins: a key defined in both a parent element and the application
            /// resolves to the parent's style. A non-Style value throws InvalidCastException.
            /// </summary>
            private Style FindStyle(string key, VisualElement owner)
            {
                var candidates = new List<object> { owner };
                if (parentValues != null)
                {
                    candidates.AddRange(parentValues);
                }

                foreach (var candidate in candidates)
                {
                    if (candidate is VisualElement element
                        && element.Resources != null
                        && element.Resources.TryGetValue(key, out var resource))
                    {
                        return (Style)resource;
                    }

                    if (candidate is ResourceDictionary dictionary
                        && dictionary.TryGetValue(key, out var dictionaryResource))
                    {
                        return (Style)dictionaryResource;
                    }
                }

                if (Application.Current?.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out var applicationResource))
                {
                    return (Style)applicationResource;
                }

                // With no match anywhere, building the row fails.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
