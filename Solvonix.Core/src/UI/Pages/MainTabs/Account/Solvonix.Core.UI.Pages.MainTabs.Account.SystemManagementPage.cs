/*
 * Defines a XAML-compiled page built on the shared base page, with the system-management view
 * model as its type argument.
 */
namespace Solvonix.Core.UI.Pages.MainTabs.Account {
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SystemManagementPage : global::Solvonix.Core.UI.Pages.BaseAppPage<Solvonix.Core.UI.Entities.PageModels.MainTabs.Account.SystemManagementPageViewModel> {
        
        public SystemManagementPage() {
            // Builds the controls declared in the paired XAML markup, so none of them exist before
            // this call.
            this.InitializeComponent();
        }
    }
}
