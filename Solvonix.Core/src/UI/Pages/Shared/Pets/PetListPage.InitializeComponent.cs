/*
 * Builds the pet list page in code: a pull-to-refresh scroll view holding a grid with an add
 * button, active and deceased pet lists and an empty state, all bound to the page's Model.
 */
using System.Collections.Generic;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.Shared.Pets;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.Pets
{
    public partial class PetListPage : BaseAppPage<PetListPageViewModel>
    {
        private void InitializeComponent()
        {
            PetListContentPage = this;
            SetBinding(BindingContextProperty, new Binding("Model", source: this));
            NavigationPage.SetTitleView(this, new NavigationTitleView { ShowLogo = true });

            var templatedContentView = new TemplatedContentView();

            var refreshView = new RefreshView
            {
                AutomationId = "petsDataRefresh",
                Padding = new Thickness(0, 1, 0, 0),
                BackgroundColor = GetStaticResource<Color>("Chalk"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(PetListPageViewModel.RefreshCommand));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(PetListPageViewModel.IsRefreshing));

            var scrollView = new ScrollView();

            var parentGrid = new Grid
            {
                BackgroundColor = GetStaticResource<Color>("Chalk"),
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var addPetButton = new Button
            {
                Padding = new Thickness(0),
                Margin = new Thickness(10, 20),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 172,
                AutomationId = "AddPetAction",
                Text = AppResources.AddPetText,
                Style = GetStaticResource<Style>("SecondaryBlueRoundedButtonStyle")
            };
            Grid.SetRow(addPetButton, 0);
            Grid.SetColumn(addPetButton, 1);
            addPetButton.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(PetListPageViewModel.IsEmptyViewVisible), converter: GetStaticResource<IValueConverter>("InvertedBoolConverter")));
            addPetButton.SetBinding(Button.CommandProperty, nameof(PetListPageViewModel.NavigateToAddPetAsyncCommand));
            var addPetHint = new OnPlatform<string>();
            addPetHint.Platforms.Add(new On { Platform = new List<string> { Device.Android }, Value = string.Empty });
            addPetHint.Platforms.Add(new On { Platform = new List<string> { Device.iOS }, Value = AppResources.DoubleTapToActivate });
            addPetButton.SetValue(SemanticEffect.HintProperty, (string)addPetHint);
            parentGrid.Children.Add(addPetButton);

            var activePetLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(activePetLayout, 1);
            Grid.SetColumn(activePetLayout, 0);
            Grid.SetColumnSpan(activePetLayout, 2);
            activePetLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(PetListPageViewModel.IsActivePetsVisible));
            activePetLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(PetListPageViewModel.ActivePetList));
            var activePetTemplateLoader = new ActivePetItemTemplate { root = this };
            var activePetTemplate = new DataTemplate(activePetTemplateLoader.LoadDataTemplate);
            activePetTemplateLoader.parentValues = new object[] { activePetTemplate, activePetLayout, parentGrid, scrollView, refreshView, templatedContentView, this };
            BindableLayout.SetItemTemplate(activePetLayout, activePetTemplate);
            parentGrid.Children.Add(activePetLayout);

            var memoryPetLayout = new StackLayout
            {
                BackgroundColor = GetStaticResource<Color>("Chalk"),
                AutomationId = "memoryPetLayout",
                Margin = new Thickness(0),
                Spacing = 0,
                Orientation = StackOrientation.Vertical
            };
            Grid.SetRow(memoryPetLayout, 2);
            Grid.SetColumnSpan(memoryPetLayout, 2);
            memoryPetLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(PetListPageViewModel.IsDeceasedPetsVisible));
            AutomationProperties.SetIsInAccessibleTree(memoryPetLayout, false);

            var memoryTitleLabel = new Label
            {
                AutomationId = "titleLabelDisplay",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(10, 50, 0, 15),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = GetStaticResource<Color>("SolvonixNavy"),
                Style = GetStaticResource<Style>("Headline4"),
                Text = AppResources.InLovingMemory
            };
            AutomationProperties.SetIsInAccessibleTree(memoryTitleLabel, true);
            memoryTitleLabel.SetValue(SemanticEffect.DescriptionProperty, AppResources.InLovingMemory);
            memoryTitleLabel.SetValue(SemanticEffect.HintProperty, AppResources.HeadingAccessibility);
            memoryPetLayout.Children.Add(memoryTitleLabel);

            var deceasedTextLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Spacing = 0,
                BackgroundColor = GetStaticResource<Color>("Color39"),
                Orientation = StackOrientation.Horizontal
            };
            AutomationProperties.SetIsInAccessibleTree(deceasedTextLayout, false);

            var heartIconImage = new SvgCachedImage
            {
                Margin = new Thickness(20, 25, 15, 0),
                WidthRequest = 28,
                HeightRequest = 24,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                AutomationId = "heartIconImage"
            };
            AutomationProperties.SetIsInAccessibleTree(heartIconImage, false);
            heartIconImage.SetBinding(CachedImage.SourceProperty, new Binding(Binding.SelfPath, converter: GetStaticResource<IValueConverter>("StringToSvgImageUrlConverter"), source: "BlueHearth"));
            deceasedTextLayout.Children.Add(heartIconImage);

            var descriptionLabel = new Label
            {
                AutomationId = "descriptionLabelDisplay",
                Margin = new Thickness(0, 15, 20, 20),
                Style = GetStaticResource<Style>("Body2")
            };
            AutomationProperties.SetIsInAccessibleTree(descriptionLabel, true);
            descriptionLabel.SetBinding(SemanticEffect.DescriptionProperty, nameof(PetListPageViewModel.DeceasedDescriptionText));
            descriptionLabel.SetBinding(Label.TextProperty, nameof(PetListPageViewModel.DeceasedDescriptionText));
            deceasedTextLayout.Children.Add(descriptionLabel);

            memoryPetLayout.Children.Add(deceasedTextLayout);
            parentGrid.Children.Add(memoryPetLayout);

            var deceasedPetLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = GetStaticResource<Color>("Chalk")
            };
            Grid.SetRow(deceasedPetLayout, 3);
            Grid.SetColumn(deceasedPetLayout, 0);
            Grid.SetColumnSpan(deceasedPetLayout, 2);
            deceasedPetLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(PetListPageViewModel.IsDeceasedPetsVisible));
            deceasedPetLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(PetListPageViewModel.DeceasedPetList));
            var deceasedPetTemplateLoader = new DeceasedPetItemTemplate { root = this };
            var deceasedPetTemplate = new DataTemplate(deceasedPetTemplateLoader.LoadDataTemplate);
            deceasedPetTemplateLoader.parentValues = new object[] { deceasedPetTemplate, deceasedPetLayout, parentGrid, scrollView, refreshView, templatedContentView, this };
            BindableLayout.SetItemTemplate(deceasedPetLayout, deceasedPetTemplate);
            parentGrid.Children.Add(deceasedPetLayout);

            var emptyStateView = new EmptyStateView();
            Grid.SetRow(emptyStateView, 0);
            Grid.SetColumn(emptyStateView, 0);
            Grid.SetColumnSpan(emptyStateView, 2);
            emptyStateView.SetBinding(VisualElement.IsVisibleProperty, nameof(PetListPageViewModel.IsEmptyViewVisible));
            emptyStateView.SetBinding(EmptyStateView.PrimaryImageSourceProperty, new Binding(Binding.SelfPath, converter: GetStaticResource<IValueConverter>("StringToSvgImageUrlConverter"), source: "EmptyPetsLogo"));
            emptyStateView.SetValue(EmptyStateView.TitleTextProperty, AppResources.NoPetsYetText);
            emptyStateView.SetValue(EmptyStateView.DescriptionTextProperty, AppResources.AddYourPetDescriptionText);
            emptyStateView.SetValue(EmptyStateView.PrimaryActionTextProperty, AppResources.AddAPetText);
            emptyStateView.SetBinding(EmptyStateView.PrimaryActionCommandProperty, nameof(PetListPageViewModel.NavigateToAddPetAsyncCommand));
            parentGrid.Children.Add(emptyStateView);

            scrollView.Content = parentGrid;
            refreshView.Content = scrollView;
            templatedContentView.Content = refreshView;
            Content = templatedContentView;
        }

        private static T GetStaticResource<T>(string key)
        {
            // The cast throws if the stored resource is not a T.
            return (T)Application.Current.Resources[key];
        }
    }
}
