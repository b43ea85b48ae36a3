/*
 * Xamarin.Forms page whose constructor only builds its XAML layout, with
 * ProductPersonalizationPageViewModel as the base class's type argument.
 */
using Solvonix.Core.UI.ContentViews;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    public partial class ProductPersonalizationPage : BaseAppPage<ProductPersonalizationPageViewModel>
    {
        public ProductPersonalizationPage()
		{
			// Builds the XAML-declared controls; named elements stay null until this runs.
			InitializeComponent();
		}
    }
}
