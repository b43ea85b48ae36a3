/*
 * Code-behind for a XAML page whose base class is parameterized with AssetViewerPageViewModel.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    public partial class AssetViewerPage : BaseAppPage<Entities.PageModels.MainTabs.Shop.AssetViewerPageViewModel>
    {
        public AssetViewerPage()
        {
            // Builds the controls declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
