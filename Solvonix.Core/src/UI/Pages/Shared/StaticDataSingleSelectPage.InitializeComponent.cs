/*
 * Builds the page's UI in code: the page binds its BindingContext to its own Model, shows a title
 * bar with a save command, and stacks an optional search bar above a single-selection list.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Pages.Shared
{
    [XamlFilePath("UI/Pages/Shared/StaticDataSingleSelectPage.xaml")]
    public partial class StaticDataSingleSelectPage : BaseAppPage<StaticDataSingleSelectPageViewModel>
    {
        /// <summary>
        /// Holds the page itself and is the source of the Model binding.
        /// </summary>
        private StaticDataSingleSelectPage StaticDataSingleContentPage;
        private Grid StaticDataList;
        private CollectionView StaticDataCollectionView;

        private void InitializeComponent()
        {
            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);

            StaticDataSingleContentPage = this;
            nameScope.RegisterName("StaticDataSingleContentPage", this);
            if (StyleId == null)
                StyleId = "StaticDataSingleContentPage";

            SetBinding(BindingContextProperty, new Binding("Model", source: StaticDataSingleContentPage));

            var titleView = new NavigationTitleView
            {
                PrimaryToolBarIconSource = "TopEditButton"
            };
            titleView.SetBinding(NavigationTitleView.TitleTextProperty, "Title");
            titleView.SetValue(NavigationTitleView.IsPrimaryToolBarButtonVisibleProperty, true);
            titleView.SetValue(NavigationTitleView.PrimaryToolBarButtonTextProperty, AppResources.SaveText);
            titleView.SetBinding(NavigationTitleView.PrimaryToolbarButtonCommandProperty, "SaveCommand");
            titleView.PrimaryToolBarIconAccessibilityHelpText = AppResources.DoubleTapToActivate;
            NavigationPage.SetTitleView(this, titleView);

            var contentView = new TemplatedContentView();

            StaticDataList = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                BackgroundColor = (Color)Application.Current.Resources["LineSeperatorColor"]
            };
            nameScope.RegisterName("StaticDataList", StaticDataList);
            if (StaticDataList.StyleId == null)
                StaticDataList.StyleId = "StaticDataList";
            AutomationProperties.SetIsInAccessibleTree(StaticDataList, false);

            var searchContainer = new SearchContainerView
            {
                Margin = Device.RuntimePlatform == Device.iOS
                    ? new Thickness(15, 15, 15, 5)
                    : Device.RuntimePlatform == Device.Android
                        ? new Thickness(10, 10, 10, 5)
                        : default(Thickness)
            };
            Grid.SetRow(searchContainer, 0);
            searchContainer.SetBinding(IsVisibleProperty, "IsSearchBarVisible");
            searchContainer.SetBinding(SearchContainerView.PlaceHolderTextProperty, "SearchPlaceholderText");
            searchContainer.SetBinding(SearchContainerView.SearchTextProperty, "SearchQuery", BindingMode.TwoWay);
            searchContainer.SetValue(SearchContainerView.SearchFieldAccessibilityTextProperty, AppResources.SearchText);
            searchContainer.SetBinding(SearchContainerView.SearchCommandProperty, "SearchCommand");
            StaticDataList.Children.Add(searchContainer);

            StaticDataCollectionView = new CollectionView
            {
                SelectionMode = SelectionMode.Single,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 1 }
            };
            nameScope.RegisterName("StaticDataCollectionView", StaticDataCollectionView);
            if (StaticDataCollectionView.StyleId == null)
                StaticDataCollectionView.StyleId = "StaticDataCollectionView";
            Grid.SetRow(StaticDataCollectionView, 1);
            StaticDataCollectionView.SetBinding(SelectableItemsView.SelectedItemProperty, "SelectedStaticDataItem");
            StaticDataCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "StaticDataDisplayModelList");

            var templateLoader = new ItemTemplateLoader { root = this };
            var itemTemplate = new DataTemplate(templateLoader.LoadDataTemplate);
            templateLoader.parentValues = new object[] { itemTemplate, StaticDataCollectionView, StaticDataList, contentView, this };
            StaticDataCollectionView.ItemTemplate = itemTemplate;
            StaticDataList.Children.Add(StaticDataCollectionView);

            contentView.Content = StaticDataList;
            Content = contentView;
        }
    }
}
