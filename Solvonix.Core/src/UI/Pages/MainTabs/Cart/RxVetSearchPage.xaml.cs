/*
 * Xamarin.Forms code-behind for a page bound to RxVetSearchPageViewModel; it loads the compiled
 * XAML and undoes each search-result selection.
 */
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RxVetSearchPage : BaseAppPage<RxVetSearchPageViewModel>
    {
        public RxVetSearchPage()
        {
            InitializeComponent();
        }

        private void SearchResultsCollectionView_OnSelectionChanged(object sender, Xamarin.Forms.SelectionChangedEventArgs e)
        {
            // Clearing the selection keeps no row highlighted and lets the same row be picked
            // again.
            SearchResultsCollectionView.SelectedItem = null;
        }
    }
}
