/*
 * Builds the dashboard layout in code: a pet summary with two progress rings, a tappable
 * prescriptions row, a dismissed banner and a templated category list.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using Solvonix.Core.UI.Effects;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
	public partial class WholeHealthDashboardMainContentView : ContentView
	{
		/// <summary>
		/// Resource keys resolve locally first, then from the application; both section templates
		/// are set on the selector that the category list uses.
		/// </summary>
		private void InitializeComponent()
		{
			object FindResource(string key) =>
				Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];

			var categorySectionTemplate = new DataTemplate(LoadCategorySectionTemplate);
			Resources.Add("WholeHealthDashboardCategorySectionContentView", categorySectionTemplate);
			var dismissedSectionTemplate = new DataTemplate(LoadDismissedSectionTemplate);
			Resources.Add("WholeHealthDashboardDismissedSectionContentView", dismissedSectionTemplate);
			var sectionTemplateSelector = new HomePetsItemDataTemplateSelector
			{
				WholeHealthDashboardCategorySectionTemplate = categorySectionTemplate,
				WholeHealthDashboardDismissedSectionTemplate = dismissedSectionTemplate
			};
			Resources.Add("WholeHealthDashboardSectionDataTemplateSelector", sectionTemplateSelector);

			var rootLayout = new StackLayout();

			// Pet summary: profile, progress rings and their captions
			PetSummaryGrid = new Grid
			{
				AutomationId = "=petSummaryGrid",
				Margin = new Thickness(20, 10),
				RowSpacing = 0,
				ColumnSpacing = 0,
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition(),
					new ColumnDefinition(),
					new ColumnDefinition()
				}
			};
			AutomationProperties.SetIsInAccessibleTree(PetSummaryGrid, true);
			PetSummaryGrid.SetBinding(SemanticEffect.DescriptionProperty, "PetSummaryAccessibilityDescription");

			LeftLine = new Polyline
			{
				Stroke = (Brush)FindResource("GrayBrush"),
				StrokeThickness = 2
			};
			Grid.SetRow(LeftLine, 0);
			Grid.SetRowSpan(LeftLine, 2);
			Grid.SetColumn(LeftLine, 0);
			Grid.SetColumnSpan(LeftLine, 3);
			PetSummaryGrid.Children.Add(LeftLine);

			RightLine = new Polyline
			{
				Stroke = (Brush)FindResource("GrayBrush"),
				StrokeThickness = 2
			};
			Grid.SetRow(RightLine, 0);
			Grid.SetRowSpan(RightLine, 2);
			Grid.SetColumn(RightLine, 0);
			Grid.SetColumnSpan(RightLine, 3);
			PetSummaryGrid.Children.Add(RightLine);

			PetProfileGrid = new Grid { AutomationId = "petProfileGrid" };
			AutomationProperties.SetIsInAccessibleTree(PetProfileGrid, false);
			Grid.SetRow(PetProfileGrid, 0);
			Grid.SetColumn(PetProfileGrid, 1);

			var profileStack = new StackLayout
			{
				Spacing = 5,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			var petImageGrid = new Grid();

			var petImage = new SvgCachedImage
			{
				Aspect = Aspect.AspectFit,
				BackgroundColor = (Color)FindResource("SolvonixWhite"),
				HeightRequest = 84,
				WidthRequest = 84,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetRow(petImage, 0);
			petImage.SetBinding(CachedImage.ErrorPlaceholderProperty, new Binding(".",
				converter: (IValueConverter)FindResource("StringToSvgImageUrlConverter"),
				source: "DefaultPetFallBackIcon"));
			petImage.SetBinding(CachedImage.SourceProperty, "Dashboard.ImageUrl");
			petImage.SetValue(RoundCornersEffect.CornerRadiusProperty, 42);
			petImage.Transformations.Add(new CircleTransformation());
			var noImageTrigger = new DataTrigger(typeof(SvgCachedImage))
			{
				Binding = new Binding("Dashboard.ImageUrl") { TargetNullValue = "" },
				Value = ""
			};
			noImageTrigger.Setters.Add(new Setter { Property = CachedImage.SourceProperty, Value = "NoImage" });
			petImage.Triggers.Add(noImageTrigger);
			petImageGrid.Children.Add(petImage);

			var petImageBorder = new Ellipse
			{
				HeightRequest = 84,
				WidthRequest = 84,
				Margin = new Thickness(10, 0),
				InputTransparent = true,
				StrokeThickness = 2,
				HorizontalOptions = LayoutOptions.Center,
				Stroke = (Brush)FindResource("GrayBrush")
			};
			Grid.SetRow(petImageBorder, 0);
			petImageBorder.SetBinding(IsVisibleProperty, new Binding("Dashboard.ImageUrl",
				converter: (IValueConverter)FindResource("IsNullOrEmptyConverter")));
			petImageGrid.Children.Add(petImageBorder);
			profileStack.Children.Add(petImageGrid);

			var petNameLabel = new Label
			{
				AutomationId = "dashboardNameLabel",
				Style = (Style)FindResource("LabelCircularBoldSize19Style"),
				TextColor = Color.Black,
				WidthRequest = 105,
				LineBreakMode = LineBreakMode.TailTruncation,
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center
			};
			AutomationProperties.SetIsInAccessibleTree(petNameLabel, false);
			petNameLabel.SetBinding(Label.TextProperty, "Dashboard.Name");
			profileStack.Children.Add(petNameLabel);
			PetProfileGrid.Children.Add(profileStack);
			PetSummaryGrid.Children.Add(PetProfileGrid);

			LeftCircularBarGrid = new Grid { AutomationId = "leftCircularBarGrid" };
			AutomationProperties.SetIsInAccessibleTree(LeftCircularBarGrid, false);
			Grid.SetRow(LeftCircularBarGrid, 1);
			Grid.SetColumn(LeftCircularBarGrid, 0);

			var upToDateLabel = new Label
			{
				AutomationId = "dashboardUpToDateLabel",
				Style = (Style)FindResource("LabelCircularBoldSize14Style"),
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			AutomationProperties.SetIsInAccessibleTree(upToDateLabel, false);
			upToDateLabel.SetBinding(Label.TextProperty, "ProgressUpToDateText");
			LeftCircularBarGrid.Children.Add(upToDateLabel);

			var leftBackgroundBar = new CircularProgressBar();
			leftBackgroundBar.SetValue(CircularProgressBar.ProgressProperty, 1f);
			leftBackgroundBar.Style = (Style)FindResource("CircularProgressBarGrayStyle");
			LeftCircularBarGrid.Children.Add(leftBackgroundBar);

			LeftCircularBar = new CircularProgressBar();
			LeftCircularBar.SetBinding(CircularProgressBar.ProgressProperty, "ProgressUpToDate");
			LeftCircularBar.Style = (Style)FindResource("CircularProgressBarCoolStyle");
			LeftCircularBarGrid.Children.Add(LeftCircularBar);
			PetSummaryGrid.Children.Add(LeftCircularBarGrid);

			var upToDateTitleLabel = new Label
			{
				AutomationId = "itemsUpToDateLabel",
				Style = (Style)FindResource("LabelCircularBoldSize12Style"),
				TextColor = (Color)FindResource("SolvonixDarkGray"),
				CharacterSpacing = 2,
				Margin = new Thickness(0, 6, 0, 0),
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetRow(upToDateTitleLabel, 2);
			Grid.SetColumn(upToDateTitleLabel, 0);
			AutomationProperties.SetIsInAccessibleTree(upToDateTitleLabel, false);
			upToDateTitleLabel.SetBinding(Label.TextProperty, "Dashboard.ProgressBar1Detail.TitleText");
			PetSummaryGrid.Children.Add(upToDateTitleLabel);

			RightCircularBarGrid = new Grid { AutomationId = "rightCircularBarGrid" };
			AutomationProperties.SetIsInAccessibleTree(RightCircularBarGrid, false);
			Grid.SetRow(RightCircularBarGrid, 1);
			Grid.SetColumn(RightCircularBarGrid, 2);

			var needActionLabel = new Label
			{
				AutomationId = "dashboardNeedActionLabel",
				Style = (Style)FindResource("LabelCircularBoldSize14Style"),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			AutomationProperties.SetIsInAccessibleTree(needActionLabel, false);
			needActionLabel.SetBinding(Label.TextProperty, "ProgressNeedsActionText");
			RightCircularBarGrid.Children.Add(needActionLabel);

			var rightBackgroundBar = new CircularProgressBar();
			rightBackgroundBar.SetValue(CircularProgressBar.ProgressProperty, 1f);
			rightBackgroundBar.Style = (Style)FindResource("CircularProgressBarGrayStyle");
			RightCircularBarGrid.Children.Add(rightBackgroundBar);

			RightCircularBar = new CircularProgressBar();
			RightCircularBar.SetBinding(CircularProgressBar.ProgressProperty, "ProgressNeedsAction");
			RightCircularBar.Style = (Style)FindResource("CircularProgressBarWarmStyle");
			RightCircularBarGrid.Children.Add(RightCircularBar);
			PetSummaryGrid.Children.Add(RightCircularBarGrid);

			var needActionTitleLabel = new Label
			{
				AutomationId = "itemsNeedActionLabel",
				Style = (Style)FindResource("LabelCircularBoldSize12Style"),
				TextColor = (Color)FindResource("SolvonixDarkGray"),
				CharacterSpacing = 2,
				Margin = new Thickness(0, 6, 0, 0),
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetRow(needActionTitleLabel, 2);
			Grid.SetColumn(needActionTitleLabel, 2);
			AutomationProperties.SetIsInAccessibleTree(needActionTitleLabel, false);
			needActionTitleLabel.SetBinding(Label.TextProperty, "Dashboard.ProgressBar2Detail.TitleText");
			PetSummaryGrid.Children.Add(needActionTitleLabel);
			rootLayout.Children.Add(PetSummaryGrid);

			// Prescriptions
			var prescriptionsView = new StackLayout
			{
				Spacing = 0,
				AutomationId = "dashboardPrescriptionsView",
				Margin = new Thickness(0, 25, 0, 0)
			};
			prescriptionsView.SetBinding(IsVisibleProperty, "ShowPrescriptions");
			AutomationProperties.SetIsInAccessibleTree(prescriptionsView, true);
			prescriptionsView.SetBinding(SemanticEffect.DescriptionProperty, "PrescriptionsSectionAccessibility");
			prescriptionsView.SetValue(SemanticEffect.HintProperty, AppResources.ViewAllDescriptionsAccessibilityText);
			var viewAllPrescriptionsTap = new TapGestureRecognizer();
			viewAllPrescriptionsTap.SetBinding(TapGestureRecognizer.CommandProperty, "ViewAllPrescriptionsCommand");
			prescriptionsView.GestureRecognizers.Add(viewAllPrescriptionsTap);

			var prescriptionsDivider = new BoxView
			{
				Color = (Color)FindResource("Chalk"),
				HeightRequest = 2,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			prescriptionsView.Children.Add(prescriptionsDivider);

			var prescriptionsTitleLabel = new Label
			{
				Style = (Style)FindResource("LabelSize14Style"),
				AutomationId = "dashboardPrescriptionsTitleDisplay",
				Margin = new Thickness(24, 14, 24, 0)
			};
			prescriptionsTitleLabel.SetBinding(Label.TextProperty, "Dashboard.PrescriptionsDetail.TitleText");
			AutomationProperties.SetIsInAccessibleTree(prescriptionsTitleLabel, false);
			prescriptionsView.Children.Add(prescriptionsTitleLabel);

			var prescriptionsRow = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Spacing = 0,
				Margin = new Thickness(24, 16, 24, 20)
			};

			var prescriptionImagesView = new FlexLayout();
			prescriptionImagesView.SetBinding(BindableLayout.ItemsSourceProperty, "VisiblePrescriptionImages");
			prescriptionImagesView.Wrap = FlexWrap.NoWrap;
			prescriptionImagesView.AlignItems = FlexAlignItems.Start;
			prescriptionImagesView.JustifyContent = FlexJustify.SpaceBetween;
			prescriptionImagesView.WidthRequest = 210;
			prescriptionImagesView.AutomationId = "dashboardPrescriptionsImagesView";
			AutomationProperties.SetIsInAccessibleTree(prescriptionImagesView, false);
			BindableLayout.SetItemTemplate(prescriptionImagesView, new DataTemplate(LoadPrescriptionItemTemplate));
			prescriptionsRow.Children.Add(prescriptionImagesView);

			var morePrescriptionsLabel = new Label
			{
				Style = (Style)FindResource("LabelCircularBoldSize14Style"),
				VerticalOptions = LayoutOptions.Center,
				MaxLines = 1,
				LineBreakMode = LineBreakMode.NoWrap,
				Margin = new Thickness(15, 0, 0, 0)
			};
			morePrescriptionsLabel.SetBinding(Label.TextProperty, "MorePrescriptionsText");
			AutomationProperties.SetIsInAccessibleTree(morePrescriptionsLabel, false);
			prescriptionsRow.Children.Add(morePrescriptionsLabel);

			var rightArrowImage = new SvgCachedImage
			{
				Aspect = Aspect.AspectFit,
				WidthRequest = 12,
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.EndAndExpand,
				VerticalOptions = LayoutOptions.Center
			};
			rightArrowImage.SetBinding(CachedImage.SourceProperty, new Binding(".",
				converter: (IValueConverter)FindResource("StringToSvgImageUrlConverter"),
				source: "RightArrowGrayIcon"));
			AutomationProperties.SetIsInAccessibleTree(rightArrowImage, false);
			prescriptionsRow.Children.Add(rightArrowImage);
			prescriptionsView.Children.Add(prescriptionsRow);
			rootLayout.Children.Add(prescriptionsView);

			// Dismissed feedback banner
			var dismissedFeedbackFrame = new Frame
			{
				Margin = new Thickness(16, 10, 16, 0),
				BackgroundColor = (Color)FindResource("GreenTint"),
				HasShadow = false,
				Padding = new Thickness(0),
				CornerRadius = 8,
				HeightRequest = 52
			};
			dismissedFeedbackFrame.SetBinding(IsVisibleProperty, new Binding("ShowGeneralDismissedFeedbackView") { FallbackValue = false });

			var dismissedFeedbackStack = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				Orientation = StackOrientation.Horizontal
			};

			var checkImage = new SvgCachedImage
			{
				WidthRequest = 15,
				HeightRequest = 15,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center
			};
			checkImage.SetBinding(CachedImage.SourceProperty, new Binding(".",
				converter: (IValueConverter)FindResource("StringToSvgImageUrlConverter"),
				source: "CheckSuccessGreenIcon"));
			dismissedFeedbackStack.Children.Add(checkImage);

			var dismissedLabel = new Label
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				Style = (Style)FindResource("LabelSize14Style"),
				TextColor = Color.Black,
				AutomationId = "itemDismissedDisplay",
				Text = AppResources.DismissedText
			};
			dismissedLabel.SetValue(SemanticEffect.DescriptionProperty, AppResources.ItemDismissedText);
			dismissedFeedbackStack.Children.Add(dismissedLabel);
			dismissedFeedbackFrame.Content = dismissedFeedbackStack;
			rootLayout.Children.Add(dismissedFeedbackFrame);

			// Care categories
			var categoriesLayout = new StackLayout { AutomationId = "careCategoriesDisplay" };
			categoriesLayout.SetBinding(BindableLayout.ItemsSourceProperty, "DashboardCategories");
			BindableLayout.SetItemTemplateSelector(categoriesLayout, sectionTemplateSelector);
			categoriesLayout.Spacing = 32;
			categoriesLayout.Margin = new Thickness(0, 32, 0, 32);
			rootLayout.Children.Add(categoriesLayout);

			Content = rootLayout;
		}
	}
}
