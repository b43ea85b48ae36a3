/*
 * Builds one expandable FAQ row for the FreshPet quiz landing page, with its header, description
 * and tap command all bound by property name to a FreshPetFAQItem. The bindings resolve against
 * whatever BindingContext the row receives, so they only take effect once that context is such an
 * item. The description's visibility follows the item's IsExpanded value. For screen readers, only
 * the title stays in the accessibility tree.
 */
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Svg.Forms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Solvonix.Core.UI.Entities.Models.Pets.FreshPet;
using Solvonix.Core.UI.ContentViews;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    public partial class FreshPetQuizLandingPage : BaseAppPage<FreshPetQuizLandingPageViewModel>
    {
        /// <summary>
        /// Each call returns a new, independent layout with no BindingContext of its own.
        /// </summary>
        private StackLayout FAQItems()
        {
            var titleLabel = new Label
            {
                Style = Application.Current.Resources["Body2Bold"] as Xamarin.Forms.Style,
                AutomationId = "faqTitleLabel",
                TextColor = (Color)Application.Current.Resources["SolvonixNavy"],
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            titleLabel.SetBinding(Label.TextProperty, nameof(FreshPetFAQItem.PrimaryHeader));
            // SemanticEffect.Description gives screen readers ReaderText instead of the visible
            // header.
            titleLabel.SetBinding(SemanticEffect.DescriptionProperty, nameof(FreshPetFAQItem.ReaderText));
            AutomationProperties.SetIsInAccessibleTree(titleLabel, true);

            var descriptionLabel = new Label
            {
                StyleId = "DescriptionLabel",
                Style = Application.Current.Resources["Caption1"] as Xamarin.Forms.Style,
                TextColor = (Color)Application.Current.Resources["SolvonixNavy"],
                AutomationId = "faqDescriptionLabel"
            };
            descriptionLabel.SetBinding(Label.TextProperty, nameof(FreshPetFAQItem.Description));
            // The description stays hidden until IsExpanded is true, and shows or hides as that
            // binding updates.
            descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(FreshPetFAQItem.IsExpanded));
            AutomationProperties.SetIsInAccessibleTree(descriptionLabel, false);

            var tapGesture = new TapGestureRecognizer();
            // The gesture sits on the whole StackLayout, so a tap on either label runs
            // HandleExpansion.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(FreshPetFAQItem.HandleExpansion));

            var faqItem = new StackLayout
            {
                Children =
                {
                    titleLabel,
                    descriptionLabel
                },
                AutomationId = "freshPetFAQ",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Vertical,
                Spacing = 8,
                Margin = new Thickness(0, 12),
                GestureRecognizers =
                {
                    tapGesture
                }
            };
            // With the container and description excluded, the title is the row's only accessible
            // element.
            AutomationProperties.SetIsInAccessibleTree(faqItem, false);

            return faqItem;
        }
    }
}
