/*
 * Code-behind for a legal information page whose base class takes LegalInformationPageViewModel as
 * its type argument; the single constructor only loads the layout declared in the page's XAML.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppResources = Solvonix.Core.UI.Resources.Strings.AppResources;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Controls.Views;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;

namespace Solvonix.Core.UI.Pages.MainTabs.Account
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class LegalInformationPage : BaseAppPage<LegalInformationPageViewModel>
    {
        public LegalInformationPage()
        {
            // Builds the controls declared in the XAML, which the attribute above has compiled at
            // build time; any x:Name fields stay null until this call runs.
            InitializeComponent();
        }
    }
}
