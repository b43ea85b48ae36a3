/*
 * Code-behind for a XAML page compiled at build time, with its base class typed to the order
 * history view model.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderHistoryListPage : BaseAppPage<Entities.PageModels.MainTabs.Account.OrderHistoryListPageViewModel>
    {
        public OrderHistoryListPage()
        {
            // Builds the elements declared in the page's XAML; without this call the page shows
            // none of them.
            InitializeComponent();
        }
    }
}
