/*
 * Login page code-behind with compiled XAML that supplies LoginPageViewModel as the type argument
 * of its generic base page.
 */
using Solvonix.Core.UI.Entities.PageModels.Auth;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Auth
{
    [XamlFilePath("UI/Pages/Auth/LoginPage.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : BaseAppPage<LoginPageViewModel>
    {
        public LoginPage()
        {
            // InitializeComponent builds the controls declared in the XAML, so named elements are
            // null until it has run.
            InitializeComponent();
        }
    }
}
