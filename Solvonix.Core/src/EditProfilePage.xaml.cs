/*
 * Code-behind for a compiled XAML page that MvvmCross presents inside a navigation page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.CommunityToolkit.UI.Views;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class EditProfileXFView
    {
        public EditProfileXFView()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
