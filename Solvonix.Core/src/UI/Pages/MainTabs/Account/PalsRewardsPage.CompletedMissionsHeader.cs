/*
 * Builds a "view more" header for the completed missions list: a centered label and down-arrow
 * icon stacked inside a tappable container, wrapped in a white outer stack. The label text, the
 * tap command and the accessibility description bind by name to ViewMoreDisplayModel properties,
 * so the header works only once its BindingContext is such an object. The getter sets no
 * BindingContext itself. For accessibility, only the container is exposed, so a screen reader
 * announces it once, as a button.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    public partial class PalsRewardsPage : BaseAppPage<PalsRewardsPageViewModel>
    {
        /// <summary>
        /// The getter builds a new view tree on every read, so each access returns a separate,
        /// unshared instance.
        /// </summary>
        public StackLayout CompletedMissionsHeader
        {
            get
            {
                var viewMoreLabel = new Label
                {
                    AutomationId = "viewMoreLabel",
                    Style = (Style)Application.Current.Resources["Body2Bold"],
                    HorizontalOptions = LayoutOptions.Center,
                };
                viewMoreLabel.SetBinding(Label.TextProperty, nameof(ViewMoreDisplayModel.LabelText));
                AutomationProperties.SetIsInAccessibleTree(viewMoreLabel, false);

                var viewMoreArrow = new SvgCachedImage
                {
                    AutomationId = "viewMoreArrow",
                    WidthRequest = 20,
                    HorizontalOptions =  LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(8),
                };
                // The path "." with a literal string source passes "ArrowDownIcon" straight to the
                // converter, so the icon does not depend on the BindingContext.
                viewMoreArrow.SetBinding(CachedImage.SourceProperty, new Binding(
                    ".",
                    converter: (IValueConverter)Application.Current.Resources["StringToSvgImageUrlConverter"],
                    source: "ArrowDownIcon"));
                AutomationProperties.SetIsInAccessibleTree(viewMoreArrow, false);

                var viewMoreTap = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1,
                };
                // A single tap runs the context's ShowMore command with no CommandParameter.
                viewMoreTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ViewMoreDisplayModel.ShowMore));

                var viewMoreContainer = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Start,
                    Padding = new Thickness(0, 10, 0, 10),
                    Margin = new Thickness(0,0,0,0),
                    AutomationId = "viewMoreContainer",
                    Children =
                    {
                        viewMoreLabel,
                        viewMoreArrow
                    },
                    GestureRecognizers =
                    {
                        viewMoreTap
                    }
                };
                AutomationProperties.SetIsInAccessibleTree(viewMoreContainer, true);
                // The description uses the same LabelText binding as the hidden label, so the
                // spoken text follows the visible text.
                viewMoreContainer.SetBinding(SemanticEffect.DescriptionProperty, nameof(ViewMoreDisplayModel.LabelText));
                viewMoreContainer.SetValue(SemanticEffect.HintProperty, AppResources.ButtonActionAccessibilityText);

                var header = new StackLayout
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Spacing = 0,
                    BackgroundColor = (Color)Application.Current.Resources["SolvonixWhite"],
                    Children =
                    {
                        viewMoreContainer
                    }
                };
                // The outer stack is hidden so the container stays the only focus stop.
                AutomationProperties.SetIsInAccessibleTree(header, false);

                return header;
            }
        }
    }
}
