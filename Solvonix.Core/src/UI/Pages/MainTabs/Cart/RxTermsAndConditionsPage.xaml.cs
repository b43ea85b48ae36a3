/*
 * Code-behind for a XAML page whose generic base takes RxTermsAndConditionsPageViewModel; it only
 * loads its markup.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RxTermsAndConditionsPage : BaseAppPage<RxTermsAndConditionsPageViewModel>
    {
        public RxTermsAndConditionsPage()
        {
            // Builds the controls declared in the page's XAML, which the XamlCompilation attribute
            // compiles ahead of time.
            InitializeComponent();
        }
    }
}
