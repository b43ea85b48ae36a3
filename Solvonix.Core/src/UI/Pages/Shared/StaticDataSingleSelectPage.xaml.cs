/*
 * Code-behind for a XAML page whose view model type is supplied to the generic base page; its
 * constructor only loads the layout.
 */
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.Shared
{
    [XamlFilePath("UI/Pages/Shared/StaticDataSingleSelectPage.xaml")]
    public partial class StaticDataSingleSelectPage : BaseAppPage<StaticDataSingleSelectPageViewModel>
    {
        public StaticDataSingleSelectPage()
        {
            // Builds the controls declared in the linked XAML file, so named elements exist before
            // anything uses them.
            InitializeComponent();
        }       
    }
}
