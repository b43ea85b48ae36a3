using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Controls.Map;
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    /// <summary>
    /// The page's named elements, which its XAML (in no folder) would declare; InitializeComponent
    /// (StoreLocatorPage.InitializeComponent) builds them in code.
    /// </summary>
    public partial class StoreLocatorPage
    {
        private BaseAppPage<StoreLocatorPageViewModel> StoreLocatorContentPage;
        private CustomMap MapView;
        private CollectionView DataGroupCollectionView;
        private StackLayout LocationButtonParent;
        private SvgCachedImage CenterToLocationButton;
        private SemanticOrderView StoreLocatorOrderView;
    }
}
