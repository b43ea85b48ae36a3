using System.CodeDom.Compiler;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account {
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("UI/Pages/MainTabs/Account/AddressAddEditPage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class AddressAddEditPage : BaseAppPage<AddressAddEditPageViewModel>{
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private BaseAppPage<global::Solvonix.Core.UI.Entities.PageModels.MainTabs.Account.AddressAddEditPageViewModel> AddressAddEditContentPage;
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(AddressAddEditPage));
            AddressAddEditContentPage = this.FindByName<global::Solvonix.Core.UI.Pages.BaseAppPage<global::Solvonix.Core.UI.Entities.PageModels.MainTabs.Account.AddressAddEditPageViewModel>>("AddressAddEditContentPage");
        }
    }
}
