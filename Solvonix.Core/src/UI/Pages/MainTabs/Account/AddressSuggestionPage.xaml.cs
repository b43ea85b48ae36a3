/*
 * Code-behind for a XAML page compiled at build time, typed to AddressSuggestionPageViewModel
 * through the generic base page.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressSuggestionPage : BaseAppPage<AddressSuggestionPageViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the elements declared in the page's XAML.
        /// </summary>
        public AddressSuggestionPage() => InitializeComponent();
    }
}
