using Xamarin.Forms;
using Solvonix.Core.UI.Entities.Models.Cart;

namespace Solvonix.Core.UI.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultOrderSummaryView : ContentView
    {
      
    }
}
