/*
 * Code-behind for a XAML page compiled at build time, with MyPrescriptionsPageViewModel as its
 * base class's type argument.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyPrescriptionsPage : BaseAppPage<MyPrescriptionsPageViewModel>
    {
        public MyPrescriptionsPage()
        {
            // Builds the page's elements from its XAML markup; without it the page stays empty.
            InitializeComponent();
        }
    }
}
