/*
 * Builds, in code, the view for one pet slide in the home screen's pet carousel, and sets tablet
 * sizing when the binding context changes. CreatePetsSliderItemView puts together a padded grid
 * holding a white card and a row of two red alert badges on top of it. The card shows either a
 * single pet image or two overlapping ones, then a description and a profile link. A
 * "CommonStates" visual state group changes the padding and which badge is visible, depending on
 * whether the slide is the previous, next or current item. The setters find their elements through
 * names registered in the grid's own name scope, and styles, colours and converters come from
 * GetStaticResource.
 */
using System;
using System.Windows.Input;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Effects;
using Solvonix.Core.UI.Entities.Models.Home;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using FFImageLoading.Work;
using FFImageLoading.Forms;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Pets
{
    using DeviceInfo = Xamarin.Essentials.DeviceInfo;
	public partial class HomePetsSliderContentView: ContentView
	{
		#region Fields

		/// <summary>
		/// Starts true and is recomputed on every binding context change, so it is true only when
		/// the device idiom is Phone.
		/// </summary>
		private bool _isSmartphoneTablet = true;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="HomePetsSliderContentView"/> class.
		/// </summary>
		public HomePetsSliderContentView()
		{
			InitializeComponent();
		}

	    #region Page/ViewModel Event Handlers

	    /// <summary>
	    /// Logics to perform on the binding context has been changed
	    /// </summary>
	    protected override void OnBindingContextChanged()
	    {
			// Only Phone gives true, so tablets, desktops and unknown idioms all give false.
			_isSmartphoneTablet = DeviceInfo.Idiom == DeviceIdiom.Phone;

			// Check if the device is a tablet
			if (DeviceInfo.Idiom == DeviceIdiom.Tablet)
			{
				// Only the width request is set here and it is never reset, so once a tablet
				// applies it, the grid keeps the 500 width.
				PetsSliderGrid.WidthRequest = 500;
			}

			// Called after the width change, so handlers raised by the base call already see the
			// tablet width.
			base.OnBindingContextChanged();
	    }

	    #endregion

		#region Pet Slide Template

		/// <summary>
		/// Builds the view shown for a single pet in the slider.
		/// </summary>
		private View CreatePetsSliderItemView()
		{
			// Only the first subcategory of the first category drives the badges; if either
			// collection is empty, the path cannot resolve.
			const string hasAlertVisiblePath = "CompleteCarePet.CompleteCareCategories[0].CompleteCareSubCategories[0].HasAlertVisible";

			var petsSliderGrid = new Grid
			{
				StyleId = "PetsSliderGrid",
				RowSpacing = 0,
				Padding = new Thickness(10),
				Margin = new Thickness(0)
			};
			AutomationProperties.SetIsInAccessibleTree(petsSliderGrid, false);

			// Setters with a TargetName are resolved through the name scope of the element that
			// owns the visual states. Without this scope and the registrations, the three states
			// could not reach the grid or the badges.
			var nameScope = new Xamarin.Forms.Internals.NameScope();
			Xamarin.Forms.Internals.NameScope.SetNameScope(petsSliderGrid, nameScope);
			nameScope.RegisterName("PetsSliderGrid", petsSliderGrid);

			// Visual states applied by the carousel to the previous, next and current slide
			var commonStates = new VisualStateGroup { Name = "CommonStates" };

			var previousItemState = new VisualState { Name = "PreviousItem" };
			// Previous and next slides get 20 of vertical padding against 10 for the current
			// slide, so side slides look shorter. A previous slide can show only its right badge,
			// a next slide only its left one.
			previousItemState.Setters.Add(new Setter { TargetName = "PetsSliderGrid", Property = Layout.PaddingProperty, Value = new Thickness(10, 20, 10, 20) });
			previousItemState.Setters.Add(new Setter { TargetName = "LeftAlertFrame", Property = VisualElement.IsVisibleProperty, Value = false });
			previousItemState.Setters.Add(new Setter { TargetName = "RightAlertFrame", Property = VisualElement.IsVisibleProperty, Value = new Binding(hasAlertVisiblePath) });
			commonStates.States.Add(previousItemState);

			var nextItemState = new VisualState { Name = "NextItem" };
			nextItemState.Setters.Add(new Setter { TargetName = "PetsSliderGrid", Property = Layout.PaddingProperty, Value = new Thickness(10, 20, 10, 20) });
			nextItemState.Setters.Add(new Setter { TargetName = "LeftAlertFrame", Property = VisualElement.IsVisibleProperty, Value = new Binding(hasAlertVisiblePath) });
			nextItemState.Setters.Add(new Setter { TargetName = "RightAlertFrame", Property = VisualElement.IsVisibleProperty, Value = false });
			commonStates.States.Add(nextItemState);

			var currentItemState = new VisualState { Name = "CurrentItem" };
			currentItemState.Setters.Add(new Setter { TargetName = "PetsSliderGrid", Property = Layout.PaddingProperty, Value = new Thickness(10) });
			currentItemState.Setters.Add(new Setter { TargetName = "LeftAlertFrame", Property = VisualElement.IsVisibleProperty, Value = false });
			currentItemState.Setters.Add(new Setter { TargetName = "RightAlertFrame", Property = VisualElement.IsVisibleProperty, Value = false });
			commonStates.States.Add(currentItemState);

			// The state names match the ones CarouselView applies to its item views; any other
			// names would never be entered.
			VisualStateManager.GetVisualStateGroups(petsSliderGrid).Add(commonStates);

			var slideTap = new TapGestureRecognizer();
			// The slide's own binding context is the pet item, so the command is looked up on the
			// nearest ancestor whose BindingContext is a HomePageViewModel. No CommandParameter is
			// set, so the command receives null.
			slideTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("PetProfileCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(HomePageViewModel))));
			petsSliderGrid.GestureRecognizers.Add(slideTap);

			// Pet card
			var cardFrame = new Frame
			{
				CornerRadius = 5,
				Padding = new Thickness(0),
				BackgroundColor = (Color)GetStaticResource("SolvonixWhite"),
				HasShadow = false,
				IsClippedToBounds = true
			};
			AutomationProperties.SetIsInAccessibleTree(cardFrame, false);

			var cardStack = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Spacing = 0
			};
			AutomationProperties.SetIsInAccessibleTree(cardStack, false);

			var imagesGrid = new Grid { RowSpacing = 0 };
			AutomationProperties.SetIsInAccessibleTree(imagesGrid, false);

			// Single pet image
			var singleImageFrame = new Frame { Style = (Style)GetStaticResource("PetFrame") };
			// The inverted converter makes this frame visible only when IsDoubleImageVisible is
			// false, while the double grid binds the same flag directly. Exactly one of the two
			// layouts shows.
			singleImageFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDoubleImageVisible", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter")));
			AutomationProperties.SetIsInAccessibleTree(singleImageFrame, false);

			var petAvatarImage = new SvgCachedImage
			{
				AutomationId = "petAvatarImage",
				Aspect = Aspect.AspectFit,
				HorizontalOptions = LayoutOptions.Center,
				HeightRequest = 70,
				WidthRequest = 70,
				VerticalOptions = LayoutOptions.Center
			};
			AutomationProperties.SetIsInAccessibleTree(petAvatarImage, false);
			petAvatarImage.SetBinding(CachedImage.SourceProperty, "PetImage1");
			// The binding path "." with a literal string source hands the key text itself to the
			// converter, which turns it into the SVG source shown when loading fails.
			petAvatarImage.SetBinding(CachedImage.ErrorPlaceholderProperty, new Binding(".", converter: (IValueConverter)GetStaticResource("StringToSvgImageUrlConverter"), source: "DefaultPetFallBackIcon"));
			petAvatarImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDoubleImageVisible", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter")));
			// Crops the loaded bitmap to a circle inside the styled frame.
			petAvatarImage.Transformations.Add(new CircleTransformation());
			singleImageFrame.Content = petAvatarImage;
			imagesGrid.Children.Add(singleImageFrame);

			// Two overlapping pet images
			var doubleImageGrid = new Grid { RowSpacing = 0 };
			doubleImageGrid.SetBinding(VisualElement.IsVisibleProperty, "IsDoubleImageVisible");
			AutomationProperties.SetIsInAccessibleTree(doubleImageGrid, false);

			// The two frames share one grid cell, and the opposite 55 margins shift them apart so
			// that they overlap around the centre.
			var firstImageFrame = new Frame
			{
				Style = (Style)GetStaticResource("PetFrame"),
				Margin = new Thickness(-55, 0, 0, 0)
			};
			AutomationProperties.SetIsInAccessibleTree(firstImageFrame, false);

			var firstPetImage = new SvgCachedImage
			{
				AutomationId = "firstPetImage",
				Aspect = Aspect.AspectFit
			};
			AutomationProperties.SetIsInAccessibleTree(firstPetImage, false);
			firstPetImage.SetBinding(CachedImage.ErrorPlaceholderProperty, new Binding(".", converter: (IValueConverter)GetStaticResource("StringToSvgImageUrlConverter"), source: "DefaultPetFallBackIcon"));
			// The first image of the pair reuses PetImage1, the same source as the single avatar.
			firstPetImage.SetBinding(CachedImage.SourceProperty, "PetImage1");
			firstPetImage.Transformations.Add(new CircleTransformation());
			firstImageFrame.Content = firstPetImage;
			doubleImageGrid.Children.Add(firstImageFrame);

			var secondImageFrame = new Frame
			{
				Style = (Style)GetStaticResource("PetFrame"),
				Margin = new Thickness(55, 0, 0, 0)
			};
			AutomationProperties.SetIsInAccessibleTree(secondImageFrame, false);

			var secondPetImage = new SvgCachedImage
			{
				AutomationId = "secondPetImage",
				Aspect = Aspect.AspectFit
			};
			AutomationProperties.SetIsInAccessibleTree(secondPetImage, false);
			secondPetImage.SetBinding(CachedImage.ErrorPlaceholderProperty, new Binding(".", converter: (IValueConverter)GetStaticResource("StringToSvgImageUrlConverter"), source: "DefaultPetFallBackIcon"));
			secondPetImage.SetBinding(CachedImage.SourceProperty, "PetImage2");
			secondPetImage.Transformations.Add(new CircleTransformation());
			secondImageFrame.Content = secondPetImage;
			doubleImageGrid.Children.Add(secondImageFrame);

			imagesGrid.Children.Add(doubleImageGrid);
			cardStack.Children.Add(imagesGrid);

			// Pet description
			var descriptionLabel = new Label
			{
				AutomationId = "description",
				LineBreakMode = LineBreakMode.NoWrap,
				Style = (Style)GetStaticResource("Headline3"),
				TextColor = (Color)GetStaticResource("SolvonixBlack"),
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				Margin = new Thickness(0, 10),
				Padding = new Thickness(0)
			};
			// Both the screen reader description and the visible text come from Description, so
			// they always match; NoWrap keeps the text to one line.
			descriptionLabel.SetBinding(SemanticEffect.DescriptionProperty, "Description");
			AutomationProperties.SetIsInAccessibleTree(descriptionLabel, true);
			descriptionLabel.SetBinding(Label.TextProperty, "Description");
			cardStack.Children.Add(descriptionLabel);

			// Add / edit pet profile link
			var petProfileLabel = new Label
			{
				Style = (Style)GetStaticResource("LabelBlueUnderlineStyle"),
				TextColor = (Color)GetStaticResource("SolvonixNavy"),
				AutomationId = "addEditPetLink",
				HorizontalOptions = LayoutOptions.Center
			};
			AutomationProperties.SetIsInAccessibleTree(petProfileLabel, true);
			petProfileLabel.SetBinding(SemanticEffect.DescriptionProperty, "PetProfileText");
			// The hint is set once from localized resources and is not bound, so it does not
			// change with the pet.
			petProfileLabel.SetValue(SemanticEffect.HintProperty, AppResources.LinkActionAccessibilityText);
			petProfileLabel.SetBinding(Label.TextProperty, "PetProfileText");

			var petProfileTap = new TapGestureRecognizer();
			// This uses the same ancestor lookup and command as the slide-wide tap, so tapping the
			// link or the card both reach PetProfileCommand.
			petProfileTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("PetProfileCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(HomePageViewModel))));
			petProfileLabel.GestureRecognizers.Add(petProfileTap);
			cardStack.Children.Add(petProfileLabel);

			cardFrame.Content = cardStack;
			petsSliderGrid.Children.Add(cardFrame);

			// Alert badges of the neighbouring slides
			var alertsStack = new StackLayout
			{
				Margin = new Thickness(-10, -10, -10, 0),
				Orientation = StackOrientation.Horizontal,
				HeightRequest = 20,
				Padding = new Thickness(0),
				Spacing = 0
			};
			AutomationProperties.SetIsInAccessibleTree(alertsStack, false);

			var leftAlertFrame = new Frame
			{
				StyleId = "LeftAlertFrame",
				HorizontalOptions = LayoutOptions.Start,
				HasShadow = false,
				VerticalOptions = LayoutOptions.Start,
				Padding = new Thickness(0),
				CornerRadius = 10,
				WidthRequest = 20,
				HeightRequest = 20,
				BackgroundColor = (Color)GetStaticResource("ErrorRed")
			};
			AutomationProperties.SetIsInAccessibleTree(leftAlertFrame, false);
			// A StyleId alone is not found by TargetName lookup; the name scope registration is
			// what lets the visual state setters reach this badge.
			nameScope.RegisterName("LeftAlertFrame", leftAlertFrame);

			var leftAlertLabel = new Label
			{
				FontSize = 12,
				Text = "!",
				FontAttributes = FontAttributes.Bold,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				TextColor = (Color)GetStaticResource("SolvonixWhite")
			};
			AutomationProperties.SetIsInAccessibleTree(leftAlertLabel, false);
			leftAlertFrame.Content = leftAlertLabel;
			alertsStack.Children.Add(leftAlertFrame);

			var rightAlertFrame = new Frame
			{
				StyleId = "RightAlertFrame",
				HorizontalOptions = LayoutOptions.EndAndExpand,
				HasShadow = false,
				VerticalOptions = LayoutOptions.Start,
				Padding = new Thickness(0),
				CornerRadius = 10,
				WidthRequest = 20,
				HeightRequest = 20,
				BackgroundColor = (Color)GetStaticResource("ErrorRed")
			};
			AutomationProperties.SetIsInAccessibleTree(rightAlertFrame, false);
			nameScope.RegisterName("RightAlertFrame", rightAlertFrame);

			var rightAlertLabel = new Label
			{
				FontSize = 12,
				Text = "!",
				FontAttributes = FontAttributes.Bold,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				TextColor = (Color)GetStaticResource("SolvonixWhite")
			};
			AutomationProperties.SetIsInAccessibleTree(rightAlertLabel, false);
			rightAlertFrame.Content = rightAlertLabel;
			alertsStack.Children.Add(rightAlertFrame);

			petsSliderGrid.Children.Add(alertsStack);

			// Each call builds a fresh tree with its own name scope, so the repeated names
			// "PetsSliderGrid", "LeftAlertFrame" and "RightAlertFrame" do not clash between
			// slides.
			return petsSliderGrid;
		}

		/// <summary>
		/// Looks up a resource in this view first and then in the application.
		/// </summary>
		private object GetStaticResource(string key)
		{
			// Only this view's own dictionary is checked before the application; resources defined
			// on parent pages are not found here.
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}

			// The indexer throws when the key is missing from the application resources. Callers
			// cast the result directly, so a value of the wrong type fails with a cast exception.
			return Application.Current.Resources[key];
		}

		#endregion
	}
}
