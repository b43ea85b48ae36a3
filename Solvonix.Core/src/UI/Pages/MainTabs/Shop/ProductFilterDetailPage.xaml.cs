/*
 * Page code-behind tied to ProductFilterDetailPageViewModel through its generic base class.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class ProductFilterDetailPage : BaseAppPage<ProductFilterDetailPageViewModel>
    {
        public ProductFilterDetailPage()
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
