using System.Reactive.Linq;
using Solvonix.Core.UI.Entities.Models.Shop;
using Akavache;
using Xamarin.Essentials;
using Xamarin.Essentials.Implementation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Point = Xamarin.Forms.Point;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListingItemContentView : ContentView
    {
    }
}
