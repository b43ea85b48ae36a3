/*
 * Builds the page from its compiled XAML and points every binding on it at Model.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressAddEditPage : BaseAppPage<AddressAddEditPageViewModel>
    {
        public AddressAddEditPage()
        {
            InitializeComponent();
            // Child controls created by InitializeComponent inherit this context, so their XAML
            // bindings read from Model.
            this.BindingContext = Model;
        }
    }
}
