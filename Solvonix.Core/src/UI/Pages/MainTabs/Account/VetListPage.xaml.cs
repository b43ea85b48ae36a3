/*
 * Code-behind for a XAML page typed to VetListPageViewModel via BaseAppPage; it only loads its
 * markup.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VetListPage : BaseAppPage<VetListPageViewModel>
    {
        public VetListPage()
        {
            // Creates the controls declared in this page's compiled XAML.
            InitializeComponent();
        }
    }
}
