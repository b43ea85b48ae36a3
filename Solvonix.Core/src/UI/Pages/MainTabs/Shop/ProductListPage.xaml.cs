/*
 * Forwards the list's scroll events to the view model so it can record an ad impression for the
 * item at the scroll centre.
 */
using FFImageLoading;
using FFImageLoading.Forms;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListPage : BaseAppPage<ProductListPageViewModel>
    {
        public ProductListPage()
        {
            InitializeComponent();
        }

        private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            // The as cast gives null when the binding context is another type, and then nothing is
            // tracked.
            var viewModel = this.BindingContext as ProductListPageViewModel;
            if (viewModel != null)
            {
                // The call's result is not awaited, so the handler returns without waiting for it.
                viewModel.TrackAdImpressionAsync(null, false, e.CenterItemIndex);
            }
        }
    }
}
