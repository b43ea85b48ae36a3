/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListingItemContentView : ContentView
    {
        public ProductListingItemContentView()
        {
            // Builds the view's content from its XAML markup.
            InitializeComponent();
        }
    }
}
