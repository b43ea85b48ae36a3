/*
 * XAML page code-behind, typed by its view model; the constructor only loads the markup.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class PalsPerksLearnMorePage : BaseAppPage<PalsPerksLearnMorePageViewModel>
    {
        public PalsPerksLearnMorePage()
        {
            // Creates the elements declared in the page's XAML.
            InitializeComponent();
        }
    }
}
