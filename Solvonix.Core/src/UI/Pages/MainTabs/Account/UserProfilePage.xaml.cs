/*
 * Code-behind for a XAML page; its markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserProfilePage
    {
        public UserProfilePage()
        {
            // Builds the controls declared in the XAML markup.
            InitializeComponent();
        }
    }
}
