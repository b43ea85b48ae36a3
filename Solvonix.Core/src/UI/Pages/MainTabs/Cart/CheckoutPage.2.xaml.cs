using System.Runtime.CompilerServices;
using Solvonix.Core.UI.Entities.Models.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckoutPage : BaseAppPage<CheckoutPageViewModel>
    {
    }
}
