/*
 * Code-behind for the store locator page, typed to StoreLocatorPageViewModel: it builds the XAML
 * view, reacts when the binding context is replaced, and clears the grouped list's selection after
 * each pick.
 */
using FFImageLoading.Svg.Forms;
using Solvonix.Core.UI.Controls.Map;
using Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DeviceInfo = Xamarin.Essentials.DeviceInfo;

namespace Solvonix.Core.UI.Pages.Shared.StoreLocator
{
    using DeviceInfo = Xamarin.Essentials.DeviceInfo;
    [XamlFilePath("UI/Pages/Shared/StoreLocator/StoreLocatorPage.xaml")]
    public partial class StoreLocatorPage : BaseAppPage<StoreLocatorPageViewModel>
    {
        public StoreLocatorPage()
        {
			InitializeComponent();
		}

        protected override void OnBindingContextChanged()
        {
            // The base call goes first so the new context reaches child views before any ordering
            // step runs.
            base.OnBindingContextChanged();
            SetAccessibilityViewOrder();
        }

		private void SetAccessibilityViewOrder()
		{
			if (BindingContext != null)
			{

				if (DeviceInfo.Platform == DevicePlatform.iOS)
				{
				}
			}
		}

		private void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Clearing the selection lets a second tap on the same item raise SelectionChanged
			// again; the extra event this raises with null sets null again, so no further event
			// follows.
			DataGroupCollectionView.SelectedItem = null;
		}
	}
}
