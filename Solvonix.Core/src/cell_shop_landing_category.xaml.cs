/*
 * Code-behind for a XAML view; its constructor only loads the layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cell_shop_landing_category : BaseContentView
    {
        public cell_shop_landing_category()
        {
            // With XAML compilation, markup errors show up at build time rather than here.
            InitializeComponent();
        }
    }
}
