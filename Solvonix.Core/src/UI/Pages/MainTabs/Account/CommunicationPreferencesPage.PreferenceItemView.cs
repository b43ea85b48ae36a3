/*
 * Builds the row layout for each communication preference as a grid with a bound title, a
 * display-only switch and a full-width separator beneath. A tap anywhere on the row sends the
 * row's bound item to the page view model's toggle command. Colours and styles are resolved from
 * page resources first, then application resources.
 */
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    public partial class CommunicationPreferencesPage
    {
        #region Methods
        private View LoadCommunicationPreferenceItemTemplate()
        {
            // The 65-unit row holds the content and the 1-unit row holds the separator; the
            // 75-unit column holds the switch while the title takes the remaining width.
            var itemGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = 65 },
                    new RowDefinition { Height = 1 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 75 }
                },
                AutomationId = "actionToggle"
            };
            // The whole row carries a single accessibility description, which is why the title and
            // switch are excluded from semantics below.
            itemGrid.SetBinding(SemanticEffect.DescriptionProperty, nameof(CommunicationPreferencesItemDisplayModel.AccessibilityText));

            var toggleTap = new TapGestureRecognizer();
            // The command is looked up on the nearest ancestor binding context of the page view
            // model type, because the row's own binding context is the item.
            toggleTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ToggleCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CommunicationPreferencesPageViewModel))));
            // The item itself is passed as the command parameter, so the view model knows which
            // preference was tapped.
            toggleTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            itemGrid.GestureRecognizers.Add(toggleTap);

            var titleLabel = new Label
            {
                Margin = new Thickness(25, 0, 30, 0),
                Style = (Style)FindResource("Body1Bold"),
                TextColor = (Color)FindResource("SolvonixCharcoal"),
                VerticalOptions = LayoutOptions.Center,
                AutomationId = "settingsTitleDisplay"
            };
            titleLabel.SetBinding(Label.TextProperty, nameof(CommunicationPreferencesItemDisplayModel.Title));
            titleLabel.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);
            itemGrid.Children.Add(titleLabel, 0, 0);

            var preferenceSwitch = new Switch
            {
                VerticalOptions = LayoutOptions.Center,
                OnColor = (Color)FindResource("SolvonixNavy"),
                ThumbColor = (Color)FindResource("SolvonixWhite"),
                Margin = new Thickness(0, 0, 30, 0),
                InputTransparent = true
            };
            preferenceSwitch.SetBinding(Switch.IsToggledProperty, nameof(CommunicationPreferencesItemDisplayModel.IsSwitchOn));
            preferenceSwitch.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);
            itemGrid.Children.Add(preferenceSwitch, 1, 0);

            var separator = new BoxView
            {
                BackgroundColor = (Color)FindResource("Chalk"),
                Style = (Style)FindResource("BaseSeparatorStyle")
            };
            // The separator sits in the second row and spans both columns to draw a full-width
            // line.
            Grid.SetRow(separator, 1);
            Grid.SetColumnSpan(separator, 2);
            itemGrid.Children.Add(separator);

            return itemGrid;
        }

        /// <summary>
        /// On a duplicate key, the page resource wins over the application one.
        /// </summary>
        private object FindResource(string key) =>
            Resources != null && Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];
        #endregion
    }
}
