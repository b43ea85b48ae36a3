/*
 * Code-behind for a XAML page whose base class takes ProductFilterPageViewModel as its type
 * argument; its constructor only builds the markup.
 */
using System.Resources;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Resources.Strings;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductFilterPage : BaseAppPage<ProductFilterPageViewModel>
    {
        public ProductFilterPage()
        {
            // Builds the controls declared in the paired XAML, which the XamlCompilation attribute
            // has compiled at build time.
            InitializeComponent();
        }
    }
}
