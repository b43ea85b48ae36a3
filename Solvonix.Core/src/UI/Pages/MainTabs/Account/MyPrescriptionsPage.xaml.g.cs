using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Account {
    ///<summary>
    /// MyPrescriptionsPage : UI/Pages/MainTabs/Account/MyPrescriptionsPage.xaml
    ///</summary>
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("UI/Pages/MainTabs/Account/MyPrescriptionsPage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MyPrescriptionsPage : BaseAppPage<Solvonix.Core.UI.Entities.PageModels.MainTabs.Account.MyPrescriptionsPageViewModel> {
        
        #line hidden
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private BaseAppPage<Solvonix.Core.UI.Entities.PageModels.MainTabs.Account.MyPrescriptionsPageViewModel> MyPrescriptionsContentPage;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime() {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(MyPrescriptionsPage));
            MyPrescriptionsContentPage = this.FindByName<BaseAppPage<Solvonix.Core.UI.Entities.PageModels.MainTabs.Account.MyPrescriptionsPageViewModel>>("MyPrescriptionsContentPage");
        }
    }
}
