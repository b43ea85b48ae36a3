/*
 * Code-behind for a Xamarin.Forms page whose base type is parameterized by
 * NotSeeingPurchasesPageViewModel.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared
{
    public partial class NotSeeingPurchasesPage : BaseAppPage<NotSeeingPurchasesPageViewModel>
    {
        public NotSeeingPurchasesPage()
        {
            // Builds the elements declared in the page's XAML.
            InitializeComponent();
        }
    }
}
