/*
 * Holds four cell templates for the product list page, each creating a fresh view of one cell type
 * whenever a template is asked for a view and giving that view its own name scope.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Pages.MainTabs.Shop.Cells;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Controls.Views;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class ProductListPage : BaseAppPage<ProductListPageViewModel>
    {
        /// <summary>
        /// Each template is built once per page instance, but its factory lambda runs again for
        /// every cell it creates.
        /// </summary>
        private readonly DataTemplate sponsoredBannerTemplate = new DataTemplate(() =>
        {
            var newView = new SponsoredBannerView();
            // A separate NameScope per cell keeps names registered inside one cell from clashing
            // with those in other cells or the page.
            NameScope.SetNameScope(newView, new NameScope());
            return newView;
        });

        private readonly DataTemplate bannerImageTemplate = new DataTemplate(() =>
        {
            var newView = new BannerImageContentView();
            NameScope.SetNameScope(newView, new NameScope());
            return newView;
        });

        private readonly DataTemplate navigatingImageTemplate = new DataTemplate(() =>
        {
            var newView = new NavigatingImageContentView();
            NameScope.SetNameScope(newView, new NameScope());
            return newView;
        });

        private readonly DataTemplate productListingItemTemplate = new DataTemplate(() =>
        {
            var newView = new ProductListingItemContentView();
            NameScope.SetNameScope(newView, new NameScope());
            return newView;
        });
    }
}
