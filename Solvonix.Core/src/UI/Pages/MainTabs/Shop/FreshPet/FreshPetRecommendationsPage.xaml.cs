/*
 * Xamarin.Forms code-behind, compiled from XAML and bound through the generic base page to its
 * view model type, adding only a constructor.
 */
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop.FreshPet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreshPetRecommendationsPage : BaseAppPage<FreshPetRecommendationsPageViewModel>
    {
        public FreshPetRecommendationsPage()
        {
            // Builds the controls declared in the XAML; anything touching those controls must come
            // after this call.
            InitializeComponent();
        }
    }
}
