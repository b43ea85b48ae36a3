/*
 * A Xamarin.Forms page whose generic base BaseAppPage is typed to InboxPageViewModel, with its
 * layout declared in XAML.
 */
namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    using System.CodeDom.Compiler;

    using Entities.PageModels.MainTabs.Account;

    using Xamarin.CommunityToolkit.Effects;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    public partial class InboxPage : BaseAppPage<InboxPageViewModel>
    {
        public InboxPage()
        {
            // Builds the controls declared in the XAML; without this call the page shows none of
            // them.
            this.InitializeComponent();
        }
    }
}
