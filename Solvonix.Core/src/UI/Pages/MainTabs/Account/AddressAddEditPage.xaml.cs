/*
 * Address add/edit screen, whose page behaviour comes from BaseAppPage with
 * AddressAddEditPageViewModel. The constructor switches Android to resize the window for the soft
 * keyboard, then builds the compiled XAML layout.
 */
using Solvonix.Core.UI.Entities.PageModels;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using WindowSoftInputModeAdjust = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust;

namespace Solvonix.Core.UI.Pages.MainTabs.Account {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressAddEditPage : BaseAppPage<AddressAddEditPageViewModel> {
        public AddressAddEditPage() {
            // The setting is made on Application.Current, so it applies app-wide on Android and
            // stays in effect for other pages unless changed elsewhere.
            Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
            InitializeComponent();
        }
    }
}
