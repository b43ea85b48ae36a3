/*
 * Code-behind for another XAML-compiled content view; the constructor only loads its
 * markup-declared layout.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigatingImageContentView
    {
        public NavigatingImageContentView()
        {
            InitializeComponent();
        }
    }
}
