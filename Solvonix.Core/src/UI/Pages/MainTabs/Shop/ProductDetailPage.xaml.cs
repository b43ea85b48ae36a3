/*
 * Scrolls the product detail page to its top on each "ScrollToTopOfPDP" message from a
 * ProductDetailPageViewModel, subscribing at construction and unsubscribing at cleanup.
 */
using System;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailPage : BaseAppPage<Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.ProductDetailPageViewModel>
    {
        public ProductDetailPage()
        {
            InitializeComponent();

            // Messages from any ProductDetailPageViewModel instance are handled, not just this
            // page's own.
            MessagingCenter.Instance.Subscribe<ProductDetailPageViewModel>
                (this, "ScrollToTopOfPDP", (s) =>
                {
                    // Scrolling must run on the UI thread.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        this.MainScrollView.ScrollToAsync(MainScrollViewStack, ScrollToPosition.Start, false);
                    });
                });
        }

        protected override void PageCleanUp()
        {
            base.PageCleanUp();
            // Without this, later messages would still reach this page.
            MessagingCenter.Instance.Unsubscribe<ProductDetailPageViewModel>(this, "ScrollToTopOfPDP");
        }
    }
}
