/*
 * Code-behind for a Xamarin.Forms page whose layout comes from the XAML file named on the class,
 * typed with SavedForLaterPageViewModel.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlFilePath("UI/Pages/MainTabs/Cart/SavedForLaterPage.xaml")]
    public partial class SavedForLaterPage : BaseAppPage<SavedForLaterPageViewModel>
    {
        public SavedForLaterPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
