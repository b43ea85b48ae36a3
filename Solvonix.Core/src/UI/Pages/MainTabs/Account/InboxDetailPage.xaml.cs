/*
 * Code-behind for a compiled XAML page whose generic base class ties it to the inbox detail view
 * model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InboxDetailPage : BaseAppPage<Entities.PageModels.MainTabs.Account.InboxDetailPageViewModel>
    {
        public InboxDetailPage()
        {
            // Builds the controls declared in XAML, so they exist before the page or its base uses
            // them.
            InitializeComponent();
        }
    }
}
