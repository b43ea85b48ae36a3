/*
 * Switches a store-locator view between a map and a list through a two-tab segmented control, and
 * announces each switch for accessibility. Finishing the search entry copies its text into the
 * bound view model and runs the model's find-stores command with that text.
 */
using FFImageLoading.Forms;
using MvvmCross;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public partial class fragment_store_locator : BaseContentView
    {
        public fragment_store_locator()
        {
            InitializeComponent();
            // Order matters: index 0 is Map and index 1 is List, which the tab handler depends on.
            SegmentedControlView.TabButtonsSource = new List<string> { "Map", "List" };
        }

        void SegmentedControlView_SelectedTabIndexChanged(object sender, SelectedTabIndexEventArgs e)
        {
            // Any other index leaves visibility unchanged.
            if (e.SelectedTabIndex.Equals(0))
            {
                MapView.IsVisible = true;
                CenterToLocationButton.IsVisible = true;
                DataGroupCollectionView.IsVisible = false;
                Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement("Map tab Selected");
            }
            else if (e.SelectedTabIndex.Equals(1))
            {
                MapView.IsVisible = false;
                CenterToLocationButton.IsVisible = false;
                DataGroupCollectionView.IsVisible = true;
                Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement("List tab Selected");
            }
        }

        /// <summary>
        /// SearchText is set before the command runs, and the command also gets the same text as
        /// its parameter.
        /// </summary>
        void Entry_Completed(System.Object sender, System.EventArgs e)
        {
            (BindingContext as StoreLocatorXFViewModel).SearchText = (sender as Entry).Text;
            (BindingContext as StoreLocatorXFViewModel).FindStoresCommand.Execute((sender as Entry).Text);
        }
    }
}
