using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.Models.Cart;

namespace Solvonix.Core.UI.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultOrderSummaryView : ContentView
    {
      
    }
}
