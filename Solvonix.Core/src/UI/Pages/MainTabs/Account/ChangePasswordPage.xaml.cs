/*
 * Code-behind for a XAML page whose base class, BaseAppPage, takes ChangePasswordPageViewModel as
 * its type argument; it only loads the XAML.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordPage : BaseAppPage<ChangePasswordPageViewModel>
    {
        public ChangePasswordPage()
        {
            // Builds the page's controls from the XAML, compiled ahead because of the
            // XamlCompilation attribute.
            InitializeComponent();
        }
    }
}
