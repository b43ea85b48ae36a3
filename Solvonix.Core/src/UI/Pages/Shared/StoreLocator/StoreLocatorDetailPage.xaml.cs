/*
 * Xamarin.Forms page typed to StoreLocatorDetailPageViewModel through BaseAppPage; its constructor
 * loads the page's XAML layout.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    public partial class StoreLocatorDetailPage : BaseAppPage<StoreLocatorDetailPageViewModel>
    {
        public StoreLocatorDetailPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
