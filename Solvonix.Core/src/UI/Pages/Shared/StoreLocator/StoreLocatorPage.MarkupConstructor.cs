/*
 * Gives the store locator page a parameterless constructor that builds its XAML-declared content
 * when created.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    using Solvonix.Core.UI.Controls.Map;
    using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
    using Xamarin.Forms;

    public partial class StoreLocatorPage : BaseAppPage<StoreLocatorPageViewModel>
	{
        public StoreLocatorPage()
        {
            // Loads the page's XAML markup; controls declared in it cannot be used until this
            // runs.
            InitializeComponent();
        }
    }
}
