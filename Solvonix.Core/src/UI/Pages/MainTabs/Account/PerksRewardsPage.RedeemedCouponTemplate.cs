/*
 * Builds in code a collapsible card for one redeemed coupon: a tappable header with the redeemed
 * date and an arrow, above a details block with the coupon title and full name. Every value is
 * bound to the card's binding context, so tapping the header runs its DoToggle command, and
 * IsExpanded then decides both the arrow icon and whether the details are shown. Styles, colors
 * and the converter come from FindStaticResource.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Effects;

using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;

using Solvonix.Core.UI.Pages;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PerksRewardsPage : BaseAppPage<PerksRewardsPageViewModel>
	{
		private View LoadRedeemedCouponTemplate()
		{
			var container = new StackLayout
			{
				BackgroundColor = Color.White,
				Margin = new Thickness(0, 8, 0, 0),
				VerticalOptions = LayoutOptions.Start
			};
			// Only the header joins the accessibility tree. Its bound description and hint are
			// read in place of the date label, arrow and details, which are all hidden from it.
			AutomationProperties.SetIsInAccessibleTree(container, false);

			var header = new StackLayout
			{
				Margin = new Thickness(16),
				Orientation = StackOrientation.Horizontal
			};
			AutomationProperties.SetIsInAccessibleTree(header, true);
			header.SetBinding(SemanticEffect.DescriptionProperty, "RedeemedDateAccessibility");
			header.SetBinding(SemanticEffect.HintProperty, "StateAccessibilityText");

			var toggleTap = new TapGestureRecognizer();
			toggleTap.SetBinding(TapGestureRecognizer.CommandProperty, "DoToggle");
			header.GestureRecognizers.Add(toggleTap);

			var dateLabel = new Label();
			dateLabel.SetBinding(Label.TextProperty, "RedeemedDate");
			AutomationProperties.SetIsInAccessibleTree(dateLabel, false);
			dateLabel.Style = (Style)FindStaticResource("Headline5");
			// The expanding date label takes the spare width, which pushes the arrow to the end of
			// the row.
			dateLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
			header.Children.Add(dateLabel);

			var arrowIcon = new SvgCachedImage
			{
				HeightRequest = 15,
				WidthRequest = 15
			};
			AutomationProperties.SetIsInAccessibleTree(arrowIcon, false);

			// The two triggers compare IsExpanded with "True" and "False" to choose ArrowUpIcon or
			// ArrowDownIcon. Each icon key string is passed through the converter resource to set
			// the image source.
			var expandedTrigger = new DataTrigger(typeof(SvgCachedImage))
			{
				Binding = new Binding("IsExpanded"),
				Value = "True"
			};
			expandedTrigger.Setters.Add(new Setter
			{
				Property = CachedImage.SourceProperty,
				Value = new Binding(".",
					converter: (IValueConverter)FindStaticResource("StringToSvgImageUrlConverter"),
					source: "ArrowUpIcon")
			});
			arrowIcon.Triggers.Add(expandedTrigger);

			var collapsedTrigger = new DataTrigger(typeof(SvgCachedImage))
			{
				Binding = new Binding("IsExpanded"),
				Value = "False"
			};
			collapsedTrigger.Setters.Add(new Setter
			{
				Property = CachedImage.SourceProperty,
				Value = new Binding(".",
					converter: (IValueConverter)FindStaticResource("StringToSvgImageUrlConverter"),
					source: "ArrowDownIcon")
			});
			arrowIcon.Triggers.Add(collapsedTrigger);

			header.Children.Add(arrowIcon);
			container.Children.Add(header);

			var details = new StackLayout();
			// Collapsing the card hides the title and name together.
			details.SetBinding(VisualElement.IsVisibleProperty, "IsExpanded");
			details.Margin = new Thickness(16, 0, 16, 16);
			AutomationProperties.SetIsInAccessibleTree(details, false);

			var titleLabel = new Label
			{
				AutomationId = "redeem_title"
			};
			titleLabel.SetBinding(Label.TextProperty, "RedeemedTitle");
			titleLabel.TextColor = (Color)FindStaticResource("SolvonixDarkGray");
			titleLabel.Style = (Style)FindStaticResource("Caption3");
			// The hint is set once from a fixed resource string, not bound.
			titleLabel.SetValue(SemanticEffect.HintProperty, AppResources.HeaderText);
			details.Children.Add(titleLabel);

			var fullNameLabel = new Label
			{
				Margin = new Thickness(0, 3, 0, 0),
				AutomationId = "full_name"
			};
			fullNameLabel.SetBinding(Label.TextProperty, "RedeemedFullName");
			details.Children.Add(fullNameLabel);

			container.Children.Add(details);
			return container;
		}

		/// <summary>
		/// The page's own resources are checked first, then the application's. A key found in
		/// neither makes the application indexer throw.
		/// </summary>
		private object FindStaticResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;

			return Application.Current.Resources[key];
		}
	}
}
