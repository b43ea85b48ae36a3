/*
 * Code-behind for a XAML-compiled content view that only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductEntryContentView : ContentView {
        public ProductEntryContentView() {
            // Named XAML elements are unset until this runs.
            InitializeComponent();
        }
    }
}
