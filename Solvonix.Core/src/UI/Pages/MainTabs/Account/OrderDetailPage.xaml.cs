/*
 * Xamarin.Forms page typed by its base class to the order-detail view model; its constructor only
 * loads the markup.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailPage : BaseAppPage<OrderDetailPageViewModel>
    {
        public OrderDetailPage()
        {
            // Builds the controls declared in the page's paired XAML.
            InitializeComponent();
        }
    }
}
