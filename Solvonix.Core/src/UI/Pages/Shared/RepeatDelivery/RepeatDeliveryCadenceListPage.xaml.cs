/*
 * Page code-behind whose view model type is supplied to BaseAppPage as the generic argument.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared.RepeatDelivery;

namespace Solvonix.Core.UI.Pages.Shared.RepeatDelivery
{
    public partial class RepeatDeliveryCadenceListPage : BaseAppPage<RepeatDeliveryCadenceListPageViewModel>
    {
        public RepeatDeliveryCadenceListPage()
        {
            // Creates the controls declared in the page's XAML, so they exist before anything uses
            // them.
            InitializeComponent();
        }
    }
}
