/*
 * Xamarin.Forms code-behind for a XAML page whose base class is typed with
 * SimpleInformationPageViewModel.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared;

using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared
{
    public partial class SimpleInformationPage : BaseAppPage<SimpleInformationPageViewModel>
    {

        public SimpleInformationPage()
        {
            // Builds the controls declared in the page's XAML, which don't exist before this call.
            InitializeComponent();
        }
    }
}
