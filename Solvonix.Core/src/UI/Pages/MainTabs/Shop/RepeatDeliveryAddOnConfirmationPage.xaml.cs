/*
 * Code-behind for a XAML page, with its view model type fixed by the generic argument to
 * BaseAppPage.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RepeatDeliveryAddOnConfirmationPage : BaseAppPage<RepeatDeliveryAddOnConfirmationPageViewModel>
    {
        public RepeatDeliveryAddOnConfirmationPage()
        {
            // Builds the controls declared in the XAML, so they exist before anything uses them.
            InitializeComponent();
        }
    }
}
