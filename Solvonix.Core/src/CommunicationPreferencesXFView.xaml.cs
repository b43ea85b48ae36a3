/*
 * Code-behind for the communication-preferences page. MvvmCross shows it inside a navigation page
 * and binds it to CommunicationPreferencesXFViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Solvonix.Core;

namespace Solvonix.Core
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationPreferencesXFView : MvxContentPage<CommunicationPreferencesXFViewModel>
    {
        public CommunicationPreferencesXFView()
        {
            // Loads the compiled XAML. Named elements on the page can't be used until this has
            // run.
            InitializeComponent();
        }
    }
}
