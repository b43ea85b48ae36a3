/*
 * Page for OrderHistoryListXFViewModel that, on reappearing with a list item still selected,
 * scrolls back to the view model's saved position and clears the selection.
 */
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderHistoryListXFView : MvvmCross.Forms.Views.MvxContentPage<OrderHistoryListXFViewModel>
    {
        public OrderHistoryListXFView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (DataGroupCollectionView.SelectedItem != null)
            {
                var viewModel = BindingContext.DataContext as OrderHistoryListXFViewModel;
                // A group index of -1 treats ScrollPosition as a flat item index, and scrolling is
                // not animated.
                DataGroupCollectionView.ScrollTo(viewModel.ScrollPosition, -1, ScrollToPosition.MakeVisible, false);
                // Clearing the selection keeps later appearances from scrolling again until
                // another item is selected.
                DataGroupCollectionView.SelectedItem = null;
            }
        }
    }
}
