/*
 * Builds each punch card item's view in code and exposes it as a DataTemplate for the page bound
 * to GroomingPerkPunchCardPageViewModel. Each item is a Grid cell that stacks a tappable pet image
 * and, on top of it, a tooltip bubble with an arrow. Some bindings use the item as the binding
 * context, and others use the page as the source so that the page's Model commands and enrollment
 * state reach every item. Colors, styles and the SVG converter come from FindResource, which
 * checks page resources before application resources.
 */
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Entities.Models.Services;
using Solvonix.Core.UI.Entities.PageModels.MainTabs;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Services
{
	/// <summary>
	/// Grooming perk punch card page
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GroomingPerkPunchCardPage : BaseAppPage<GroomingPerkPunchCardPageViewModel>
	{
		#region Constructors

		/// <summary>
		/// Grooming perk punch card page constructor
		/// </summary>
		/// <param name="viewModel">dependency injected view model</param>
		public GroomingPerkPunchCardPage(GroomingPerkPunchCardPageViewModel viewModel) : base(viewModel)
		{
			InitializeComponent();
		}

		#endregion

		#region Templates

		/// <summary>
		/// Template for a single punch card item
		/// </summary>
		protected DataTemplate CreatePunchCardItemTemplate()
		{
			// Passing the method rather than a built view means each realized item calls
			// CreatePunchCardItemView and gets its own view tree.
			return new DataTemplate(CreatePunchCardItemView);
		}

		private object CreatePunchCardItemView()
		{
			var root = new Grid
			{
				VerticalOptions = LayoutOptions.Start
			};
			// A relative FlexBasis of 0.5 gives the item half of the flex container's main axis,
			// so a 400-unit-wide container gives each item 200.
			FlexLayout.SetAlignSelf(root, FlexAlignSelf.Center);
			FlexLayout.SetBasis(root, new FlexBasis(0.5f, true));

			var itemLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = FindResource<Color>("Transparent"),
				Margin = new Thickness(27, 0, 27, 5)
			};
			FlexLayout.SetAlignSelf(itemLayout, FlexAlignSelf.Center);
			FlexLayout.SetBasis(itemLayout, new FlexBasis(0.5f, true));
			// These two bindings name the page as their source, so every item reads the same
			// page-level enrollment values, while the description on the next line binds to the
			// item itself.
			itemLayout.SetBinding(SemanticEffect.SemanticInclusionProperty, new Binding("Model.AccessibilityInclusionForEnrollStatus", source: this));
			itemLayout.SetBinding(AutomationProperties.IsInAccessibleTreeProperty, new Binding("Model.IsEnrolled", source: this));
			itemLayout.SetBinding(SemanticEffect.DescriptionProperty, nameof(PunchCardItemDisplayModel.AccessibilityText));

			var svgImageUrlConverter = FindResource<IValueConverter>("StringToSvgImageUrlConverter");

			var petImage = new SvgCachedImage
			{
				WidthRequest = 96,
				HeightRequest = 96,
				VerticalOptions = LayoutOptions.StartAndExpand,
				HorizontalOptions = LayoutOptions.Center
			};
			// The binding source is the literal string, so the converter turns that fixed key into
			// the placeholder image and no item data is involved.
			petImage.SetBinding(SvgCachedImage.ErrorPlaceholderProperty, new Binding(".", converter: svgImageUrlConverter, source: "DefaultPetFallBackIcon"));
			petImage.SetBinding(SvgCachedImage.LoadingPlaceholderProperty, new Binding(".", converter: svgImageUrlConverter, source: "DefaultPetFallBackIcon"));
			petImage.SetBinding(SvgCachedImage.SourceProperty, nameof(PunchCardItemDisplayModel.ImageUrl));
			petImage.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);

			var petImageTap = new TapGestureRecognizer
			{
				NumberOfTapsRequired = 1
			};
			// The command comes from the page, and the "." parameter passes the tapped item, so
			// one command can handle every card.
			petImageTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Model.PunchCardClickCommand", source: this));
			petImageTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
			petImage.GestureRecognizers.Add(petImageTap);

			itemLayout.Children.Add(petImage);
			root.Children.Add(itemLayout);

			// The tooltip shares the root Grid's single cell with the image and is added after it,
			// so it draws on top, and the -25 top margin pulls it up over the item.
			var toolTipGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Start,
				HeightRequest = 65,
				Padding = new Thickness(0),
				Margin = new Thickness(0, -25, 0, 0),
				BackgroundColor = FindResource<Color>("Transparent")
			};
			toolTipGrid.SetBinding(VisualElement.IsVisibleProperty, nameof(PunchCardItemDisplayModel.IsToolTipVisible));
			// The grid gives screen readers the tooltip text, and the bubble below is excluded
			// with its children, so the label's copy of the same text is not read again.
			toolTipGrid.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Include);
			toolTipGrid.SetBinding(SemanticEffect.DescriptionProperty, nameof(PunchCardItemDisplayModel.ToolTipDisplayText));

			var toolTipTap = new TapGestureRecognizer();
			toolTipTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Model.HideToolTipCommand", source: this));
			toolTipGrid.GestureRecognizers.Add(toolTipTap);

			// The square rotated 45 degrees shows as a diamond, and with a 7 shift downward about
			// half of it sticks out below the bubble as a pointer, because the bubble is added
			// later and covers the upper half.
			var toolTipArrow = new BoxView
			{
				Rotation = 45,
				WidthRequest = 15,
				HeightRequest = 15,
				BackgroundColor = FindResource<Color>("SolvonixDarkGray"),
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.End,
				TranslationY = 7
			};
			toolTipGrid.Children.Add(toolTipArrow);

			var toolTipBubble = new StackLayout
			{
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				BackgroundColor = FindResource<Color>("SolvonixDarkGray")
			};
			toolTipBubble.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(5));
			toolTipBubble.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.ExcludeWithChildren);

			var toolTipLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				TextColor = FindResource<Color>("SolvonixWhite"),
				Style = FindResource<Style>("LabelSize10Style"),
				Margin = new Thickness(10, 5, 10, 5)
			};
			toolTipLabel.SetBinding(Label.TextProperty, nameof(PunchCardItemDisplayModel.ToolTipDisplayText));

			toolTipBubble.Children.Add(toolTipLabel);
			toolTipGrid.Children.Add(toolTipBubble);
			root.Children.Add(toolTipGrid);

			return root;
		}

		/// <summary>
		/// When neither dictionary has the key, the application indexer throws, and a stored value
		/// of the wrong type makes the cast throw.
		/// </summary>
		private T FindResource<T>(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return (T)value;
			}

			return (T)Application.Current.Resources[key];
		}

		#endregion
	}
}
