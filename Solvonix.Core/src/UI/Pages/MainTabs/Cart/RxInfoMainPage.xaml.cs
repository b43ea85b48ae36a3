/*
 * Code-behind for a XAML page that passes RxInfoMainPageViewModel to its generic base page.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class RxInfoMainPage : BaseAppPage<RxInfoMainPageViewModel>
    {
        public RxInfoMainPage()
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
