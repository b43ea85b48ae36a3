/*
 * Builds the row template for the preferences list: each item gets a title label and a switch laid
 * out side by side in a two-column grid. The label, switch and row are bound to a
 * CommunicationPreferencesItemDisplayModel, and the switch writes its state back to that model.
 */
using FFImageLoading.Forms;
using Solvonix.Core.UI.Entities.Enums;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationPreferencesPage : BaseAppPage<CommunicationPreferencesPageViewModel>, IAppStateAware
    {
        private static DataTemplate CreatePreferenceItemTemplate()
        {
            // The factory runs once per rendered item, so each row gets its own label and switch.
            return new DataTemplate(() =>
            {
                var titleLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center
                };
                titleLabel.SetBinding(Label.TextProperty, nameof(CommunicationPreferencesItemDisplayModel.Title));

                var preferenceSwitch = new Switch
                {
                    VerticalOptions = LayoutOptions.Center
                };
                // TwoWay makes a user toggle update IsSwitchOn on the item; the default mode would
                // only copy from model to switch.
                preferenceSwitch.SetBinding(Switch.IsToggledProperty, nameof(CommunicationPreferencesItemDisplayModel.IsSwitchOn), BindingMode.TwoWay);

                // The star column takes the width the switch leaves, so long titles don't push the
                // switch off the row.
                var row = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                // Screen readers announce the row's AccessibilityText instead of the label text
                // alone.
                row.SetBinding(AutomationProperties.NameProperty, nameof(CommunicationPreferencesItemDisplayModel.AccessibilityText));
                // Arguments are column then row: title in column 0, switch in column 1, both in
                // row 0.
                row.Children.Add(titleLabel, 0, 0);
                row.Children.Add(preferenceSwitch, 1, 0);

                return row;
            });
        }
    }
}
