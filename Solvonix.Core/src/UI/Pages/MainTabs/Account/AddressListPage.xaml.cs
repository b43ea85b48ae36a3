/*
 * Address list page whose markup is compiled ahead of time, typed to AddressListPageViewModel
 * through the generic BaseAppPage base.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressListPage : BaseAppPage<AddressListPageViewModel>
    {
        public AddressListPage()
        {
            // Builds the controls declared in this page's XAML.
            InitializeComponent();
        }
    }
}
