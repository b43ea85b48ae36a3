/*
 * Code-behind for a compiled XAML page whose base page is typed to ProductReviewsPageViewModel;
 * its constructor only loads the markup.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductReviewsPage : BaseAppPage<Entities.PageModels.MainTabs.Shop.ProductReviewsPageViewModel>
    {
        public ProductReviewsPage()
        {
            // Builds the elements declared in the XAML, so it must run before any named element is
            // used.
            InitializeComponent();
        }
    }
}
