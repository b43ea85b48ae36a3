/*
 * Loads the compiled XAML markup for a Xamarin.Forms page, then sets its navigation back-button
 * title.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopCategoryListPage : ContentPage
    {
        public ShopCategoryListPage()
        {
            InitializeComponent();
            // Applies to pages pushed on top of this one, whose back button shows this title.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }
    }
}
