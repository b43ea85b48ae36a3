/*
 * Builds the wallet page in code: a pull-to-refresh list of WalletListItems, with a title-bar Add
 * button and an empty-state action that both bind to AddNewCardCommand.
 */
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletListPage: BaseAppPage<WalletListPageViewModel>
    {
        /// <summary>
        /// BindingContext is bound to the page's own Model, so the string binding paths resolve
        /// against that model.
        /// </summary>
        private void InitializeComponent()
        {
            WalletListContentPage = this;
            if (StyleId == null)
                StyleId = "WalletListContentPage";

            var changeLinkLabelStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)Application.Current.Resources["LabelCircularBoldSize14Style"]
            };
            changeLinkLabelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand });
            changeLinkLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            changeLinkLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Application.Current.Resources["SolvonixNavy"] });
            changeLinkLabelStyle.Setters.Add(new Setter { Property = Label.TextProperty, Value = AppResources.ChangeText });
            changeLinkLabelStyle.Setters.Add(new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.Underline });

            Resources = new ResourceDictionary
            {
                { "ChangeLinkLabelStyle", changeLinkLabelStyle }
            };

            SetBinding(BindingContextProperty, new Binding("Model", source: this));
            BackgroundColor = (Color)Application.Current.Resources["SolvonixPageBackground"];

            var titleView = new NavigationTitleView
            {
                ShowLogo = false
            };
            titleView.SetBinding(NavigationTitleView.TitleTextProperty, "Title");
            titleView.SetValue(NavigationTitleView.PrimaryToolBarButtonTextProperty, AppResources.AddText);
            titleView.SetValue(NavigationTitleView.IsPrimaryToolBarButtonVisibleProperty, true);
            titleView.SetBinding(NavigationTitleView.PrimaryToolbarButtonCommandProperty, "AddNewCardCommand");
            NavigationPage.SetTitleView(this, titleView);

            var refreshView = new RefreshView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            refreshView.SetValue(SemanticEffect.SemanticInclusionProperty, SemanticInclusion.Exclude);

            var walletCollectionView = new CollectionView
            {
                IsGrouped = false,
                Margin = new Thickness(0, 15, 0, 0),
                SelectionMode = SelectionMode.None,
                ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 15 }
            };
            walletCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "WalletListItems");

            var emptyStateView = new EmptyStateView();
            emptyStateView.SetBinding(EmptyStateView.PrimaryImageSourceProperty,
                new Binding(".",
                    converter: (IValueConverter)Application.Current.Resources["StringToSvgImageUrlConverter"],
                    source: "EmptyWalletIcon"));
            emptyStateView.PrimaryImageWidthRequest = 135;
            emptyStateView.PrimaryImageHeightRequest = 135;
            emptyStateView.SetValue(EmptyStateView.TitleTextProperty, AppResources.NoPaymentMethodSavedYetText);
            emptyStateView.TitleLabelMargin = new Thickness(30, 0);
            emptyStateView.SetValue(EmptyStateView.PrimaryActionTextProperty, AppResources.EmptyViewAddCardText);
            emptyStateView.SetBinding(EmptyStateView.PrimaryActionCommandProperty, "AddNewCardCommand");
            walletCollectionView.EmptyView = emptyStateView;

            walletCollectionView.ItemTemplate = new DataTemplate(LoadWalletItemTemplate);

            refreshView.Content = walletCollectionView;

            var templatedContentView = new TemplatedContentView
            {
                Content = refreshView
            };
            Content = templatedContentView;
        }
    }
}
