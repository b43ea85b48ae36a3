using Solvonix.Core.Entities.Constants;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    public partial class StoreLocatorPage : BaseAppPage<StoreLocatorPageViewModel>
    {
    }
}
