/*
 * Code-behind for a Xamarin.Forms view whose layout comes entirely from its XAML, which is
 * compiled at build time.
 */
using System.Linq.Expressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Home.Controls.Membership
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeNonVCPetBenefitContentView : ContentView
    {
        public HomeNonVCPetBenefitContentView()
        {
            // Builds the element tree declared in the XAML into this view.
            InitializeComponent();
        }
    }
}
