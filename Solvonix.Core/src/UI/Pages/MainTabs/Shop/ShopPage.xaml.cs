/*
 * Builds the shop tab page: the constructor loads the XAML layout and sends accessibility focus to
 * the title label, and LoadDataTemplate supplies a template that shows each recommended product as
 * a white stack of an SVG image above a bold title. Each stack sits in the grid column its item
 * names, and a tap passes that item to a command reached through the page's ShopContentPage
 * element.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.Models.Shop;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopPage : BaseAppPage<ShopPageViewModel>
    {
        public ShopPage()
        {
            // Must run before TitleLabel is used, because named XAML elements are only assigned
            // here.
            InitializeComponent();

            ForceAccessibilityFocus(this.TitleLabel);
        }

        DataTemplate LoadDataTemplate()
        {
            // The factory runs for each displayed item, creating fresh views whose BindingContext
            // is that item, so every binding path below resolves against a
            // RecommendedProductDisplayModel.
            return new DataTemplate(() =>
            {
                //Category Image
                var image = new FFImageLoading.Svg.Forms.SvgCachedImage()
                {
                    AutomationId = "productImageDisplay",
                    WidthRequest = 56,
                    HeightRequest = 56,
                    Margin = new Thickness(0, 10, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    CacheType = FFImageLoading.Cache.CacheType.All,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Center
                };
                // The image and label are hidden from screen readers so the stack is read once,
                // through the description bound further down.
                AutomationProperties.SetIsInAccessibleTree(image, false);
                image.SetBinding(FFImageLoading.Svg.Forms.SvgCachedImage.SourceProperty, nameof(RecommendedProductDisplayModel.ImageUrl));

                var label = new Label
                {
                    Style = (Style)Application.Current.Resources["LabelCircularBoldSize12Style"],
                    HorizontalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 0, 10),

                    TextColor = (Color)Application.Current.Resources["SolvonixNavy"]
                };
                AutomationProperties.SetIsInAccessibleTree(label, false);
                label.SetBinding(Label.TextProperty, nameof(RecommendedProductDisplayModel.Title));

                var grid = new StackLayout
                {
                    BackgroundColor = (Color)Application.Current.Resources["SolvonixWhite"],
                    Children =
                    {
                        image,
                        label
                    }
                };

                // This only positions the stack when its parent is a Grid; an item with Column 2
                // lands in the third column.
                grid.SetBinding(Grid.ColumnProperty, nameof(RecommendedProductDisplayModel.Column));
                grid.SetBinding(TouchEffect.CommandProperty,
                    new Binding("Model.TopRatedCategoryTapped", source: this.ShopContentPage));
                // The "." path passes the whole tapped item as the command parameter.
                grid.SetBinding(TouchEffect.CommandParameterProperty, ".");
                grid.SetBinding(SemanticEffect.DescriptionProperty, nameof(RecommendedProductDisplayModel.AccessibilityText));

                //Do not alter these placements
                grid.HorizontalOptions = LayoutOptions.FillAndExpand;
                grid.VerticalOptions = LayoutOptions.FillAndExpand;

                return grid;
            });
        }
    }
}
