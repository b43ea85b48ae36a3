/*
 * Code-behind for a Xamarin.Forms page bound through BaseAppPage to RepeatDeliveryPageViewModel;
 * its constructor just loads the compiled XAML layout.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RepeatDeliveryPage : BaseAppPage<RepeatDeliveryPageViewModel>
    {
        public RepeatDeliveryPage()
        {
            // Builds the controls declared in the paired XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
