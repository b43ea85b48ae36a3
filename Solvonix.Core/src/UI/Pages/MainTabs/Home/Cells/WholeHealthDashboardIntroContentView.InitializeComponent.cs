/*
 * Builds, in code, a five-row card with a title, a pet image area, two text lines and an action
 * button, each bound to WholeHealthDashboardIntroDisplayModel properties through the binding
 * context. Bound flags switch the image area between one circular avatar, a grid of up to five
 * round pet frames and a fallback picture. Helper methods build the round frames and
 * circle-cropped images. FindResource resolves styles, colors and converters.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Entities.Models.Home.Cells;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Cells
{
	public partial class WholeHealthDashboardIntroContentView : ContentView
	{
		private void InitializeComponent()
		{
			var rootGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = FindResource<Color>("SolvonixWhite")
			};
			rootGrid.RowDefinitions = new RowDefinitionCollection
			{
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Auto }
			};

			var titleLabel = new Label
			{
				AutomationId = "titleLabel",
				Style = FindResource<Style>("LabelCircularBoldSize18Style"),
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(16, 16, 16, 0)
			};
			titleLabel.SetBinding(SemanticEffect.DescriptionProperty, nameof(WholeHealthDashboardIntroDisplayModel.TitleDesc));
			titleLabel.SetBinding(Label.TextProperty, nameof(WholeHealthDashboardIntroDisplayModel.Title));
			Grid.SetRow(titleLabel, 0);
			rootGrid.Children.Add(titleLabel);

			var imagesLayout = new StackLayout { Spacing = 0 };
			Grid.SetRow(imagesLayout, 1);
			imagesLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding(
				nameof(WholeHealthDashboardIntroDisplayModel.IsImageInvisible),
				converter: FindResource<IValueConverter>("InvertedBoolConverter")));

			var singleImageFrame = CreateRoundFrame("singleImage");
			singleImageFrame.Margin = new Thickness(0, 15, 0, 0);
			singleImageFrame.SetBinding(VisualElement.IsVisibleProperty, nameof(WholeHealthDashboardIntroDisplayModel.IsJustOneImageVisible));
			var petAvatarImage = CreateCircleImage("petAvatarImage", nameof(WholeHealthDashboardIntroDisplayModel.PetImage1));
			petAvatarImage.SetBinding(VisualElement.IsVisibleProperty, nameof(WholeHealthDashboardIntroDisplayModel.IsJustOneImageVisible));
			singleImageFrame.Content = petAvatarImage;
			imagesLayout.Children.Add(singleImageFrame);

			var multipleImagesLayout = new StackLayout();
			multipleImagesLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(WholeHealthDashboardIntroDisplayModel.IsMoreThanOneImageVisible));

			var petImagesGrid = new Grid
			{
				RowSpacing = 0,
				Margin = new Thickness(0, 15, 0, 0),
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			petImagesGrid.RowDefinitions = new RowDefinitionCollection
			{
				new RowDefinition { Height = GridLength.Star }
			};
			petImagesGrid.SetBinding(VisualElement.IsVisibleProperty, nameof(WholeHealthDashboardIntroDisplayModel.IsMoreThanOneImageVisible));
			AutomationProperties.SetIsInAccessibleTree(petImagesGrid, false);

			petImagesGrid.Children.Add(CreatePetImageFrame("petImage1", "firstPetImage",
				nameof(WholeHealthDashboardIntroDisplayModel.PetImage1), nameof(WholeHealthDashboardIntroDisplayModel.MarginPetImage1)));
			petImagesGrid.Children.Add(CreatePetImageFrame("petImage2", "secondPetImage",
				nameof(WholeHealthDashboardIntroDisplayModel.PetImage2), nameof(WholeHealthDashboardIntroDisplayModel.MarginPetImage2)));
			petImagesGrid.Children.Add(CreatePetImageFrame("petImage3", "thirdPetImage",
				nameof(WholeHealthDashboardIntroDisplayModel.PetImage3), nameof(WholeHealthDashboardIntroDisplayModel.MarginPetImage3)));
			petImagesGrid.Children.Add(CreatePetImageFrame("petImage4", "fourPetImage",
				nameof(WholeHealthDashboardIntroDisplayModel.PetImage4), nameof(WholeHealthDashboardIntroDisplayModel.MarginPetImage4)));
			petImagesGrid.Children.Add(CreatePetImageFrame("petImage5", "fifthPetImage",
				nameof(WholeHealthDashboardIntroDisplayModel.PetImage5), nameof(WholeHealthDashboardIntroDisplayModel.MarginPetImage5)));

			multipleImagesLayout.Children.Add(petImagesGrid);
			imagesLayout.Children.Add(multipleImagesLayout);

			var dogCatImage = new SvgCachedImage
			{
				Margin = new Thickness(0, 10, 0, 10),
				AutomationId = "dogCatImage",
				Aspect = Aspect.AspectFit,
				HorizontalOptions = LayoutOptions.Center,
				HeightRequest = 100,
				WidthRequest = 100,
				VerticalOptions = LayoutOptions.Center
			};
			AutomationProperties.SetIsInAccessibleTree(dogCatImage, false);
			dogCatImage.SetBinding(CachedImage.SourceProperty, nameof(WholeHealthDashboardIntroDisplayModel.ImageSource));
			dogCatImage.SetBinding(VisualElement.IsVisibleProperty, nameof(WholeHealthDashboardIntroDisplayModel.AreSortedPurchasesOrAreMoreThanFiveImages));
			imagesLayout.Children.Add(dogCatImage);

			rootGrid.Children.Add(imagesLayout);

			var lineText1Label = new Label
			{
				AutomationId = "lineText1Label",
				Style = FindResource<Style>("LabelSize14Style"),
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(16, 16, 16, 16)
			};
			Grid.SetRow(lineText1Label, 2);
			lineText1Label.SetBinding(Label.TextProperty, nameof(WholeHealthDashboardIntroDisplayModel.Line1Text));
			rootGrid.Children.Add(lineText1Label);

			var lineText2Label = new Label
			{
				AutomationId = "lineText2Label",
				HorizontalTextAlignment = TextAlignment.Center,
				Style = FindResource<Style>("LabelSize14Style"),
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(16, 0, 16, 0)
			};
			Grid.SetRow(lineText2Label, 3);
			lineText2Label.SetBinding(Label.TextProperty, nameof(WholeHealthDashboardIntroDisplayModel.Line2Text));
			rootGrid.Children.Add(lineText2Label);

			var actionButton = new Button
			{
				AutomationId = "actionButton",
				Style = FindResource<Style>("PrimaryBlueRoundedButtonStyle"),
				Margin = new Thickness(16, 0, 16, 0),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(actionButton, 4);
			actionButton.SetBinding(Button.CommandProperty, nameof(WholeHealthDashboardIntroDisplayModel.ActionButtonCommand));
			actionButton.SetBinding(Button.TextProperty, nameof(WholeHealthDashboardIntroDisplayModel.ActionButtonText));
			rootGrid.Children.Add(actionButton);

			Content = rootGrid;
		}

		private CustomFrame CreateRoundFrame(string automationId)
		{
			var frame = new CustomFrame
			{
				AutomationId = automationId,
				BorderColor = FindResource<Color>("SolvonixWhite"),
				HasShadow = false,
				Padding = new Thickness(3),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.Center,
				CornerRadius = 44f,
				HeightRequest = 84,
				WidthRequest = 84,
				BackgroundColor = FindResource<Color>("SolvonixWhite"),
				IsClippedToBounds = true
			};
			AutomationProperties.SetIsInAccessibleTree(frame, false);
			return frame;
		}

		private CustomFrame CreatePetImageFrame(string frameAutomationId, string imageAutomationId, string imagePath, string marginPath)
		{
			var frame = CreateRoundFrame(frameAutomationId);
			// Each slot's visibility follows its image path through EmptyStringToBoolConverter, so
			// slots show or hide independently.
			frame.SetBinding(VisualElement.IsVisibleProperty, new Binding(
				imagePath,
				converter: FindResource<IValueConverter>("EmptyStringToBoolConverter")));
			// All five frames share one grid cell, so this bound margin is what positions each
			// one.
			frame.SetBinding(View.MarginProperty, marginPath);
			frame.Content = CreateCircleImage(imageAutomationId, imagePath);
			return frame;
		}

		private static SvgCachedImage CreateCircleImage(string automationId, string sourcePath)
		{
			var image = new SvgCachedImage
			{
				AutomationId = automationId,
				Aspect = Aspect.AspectFit
			};
			AutomationProperties.SetIsInAccessibleTree(image, false);
			image.SetBinding(CachedImage.SourceProperty, sourcePath);
			// Crops the image to a circle inside the 84-unit frame whose corner radius is 44.
			image.Transformations.Add(new CircleTransformation());
			return image;
		}

		private T FindResource<T>(string key)
		{
			// Local resources win. Otherwise the application dictionary is used, whose indexer
			// throws on a missing key. A wrong type fails the cast.
			if (Resources.TryGetValue(key, out var value))
				return (T)value;
			return (T)Application.Current.Resources[key];
		}
	}
}
