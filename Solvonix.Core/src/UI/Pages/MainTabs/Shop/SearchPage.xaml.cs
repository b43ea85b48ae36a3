/*
 * Moves keyboard focus into the search entry whenever the view model raises its focus flag, and
 * lowers that flag again when the page disappears. Focusing is posted to the main thread.
 */
using System.ComponentModel;
using Solvonix.Core.UI.Controls.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Pages.MainTabs.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPage : BaseAppPage<SearchPageViewModel>
    {
        #region Constructors

        public SearchPage()
        {
            InitializeComponent();

            Model.PropertyChanged += Model_PropertyChanged;
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only when the focus flag becomes true; other property changes and a false
            // value are ignored.
            if (e.PropertyName != nameof(Model.ShouldFocusSearchEntry) || !Model.ShouldFocusSearchEntry)
                return;

            Device.BeginInvokeOnMainThread(() => SearchContainer.FocusSearchEntry());
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Resetting here keeps a stale request from outliving the page.
            Model.ShouldFocusSearchEntry = false;
        }

        #endregion
    }
}
