/*
 * Constructs the Rx info page, bound to its view model type, with the base page's menu navigation
 * button turned on.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RxInfoMainPage : BaseAppPage<RxInfoMainPageViewModel>
    {
        public RxInfoMainPage() : base (showMenuNavButton: true)
        {
            // Builds the page's XAML-defined controls, which happens after the base constructor
            // has run.
            InitializeComponent ();
        }
    }
}
