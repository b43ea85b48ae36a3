/*
 * Code-behind for a XAML-compiled content view whose constructor only builds its markup-defined
 * layout.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BannerImageContentView
    {
        public BannerImageContentView()
        {
            InitializeComponent();
        }
    }
}
