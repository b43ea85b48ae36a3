/*
 * Code-behind for a compiled XAML page whose generic base class is typed to
 * CreateAccountPageViewModel.
 */
using Solvonix.Core.UI.Entities.PageModels.Auth;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities;

namespace Solvonix.Core.UI.Pages.Auth
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccountPage : BaseAppPage<CreateAccountPageViewModel>
    {
        public CreateAccountPage()
        {
            // Builds the element tree from the compiled XAML, so named elements stay null until
            // this call runs.
            InitializeComponent();
        }
    }
}
