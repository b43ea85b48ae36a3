using System;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using BaseAppPage = Solvonix.Core.UI.Pages.BaseAppPage<Solvonix.Core.UI.Entities.PageModels.Shared.SolvonixWebPageViewModel>;

namespace Solvonix.Core.UI.Pages.Shared
{
    public sealed partial class SolvonixWebPage
    {
        /// <summary>
        /// Subscribes to the model's changes; no unsubscribe appears here, so the handler stays
        /// attached for the page's lifetime.
        /// </summary>
        public SolvonixWebPage()
        {
            InitializeComponent();
            Model.PropertyChanged += Model_PropertyChanged;
        }

        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The soft-input adjust mode is an Android-only platform configuration, so other
            // platforms ignore the change.
            if (Device.RuntimePlatform != Device.Android)
                return;

            // Resize when the model asks for it, otherwise fall back to Unspecified.
            if(e.PropertyName == nameof(Model.ShouldResizeForAndroidKeyboard))
            {
                try
                {
                    Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>()
                       .UseWindowSoftInputModeAdjust(Model.ShouldResizeForAndroidKeyboard ? Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize : Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Unspecified);
                }
                catch (Exception)
                {
                    //one edge case where app crashes if close to back button and quickly tap this.
                }
            }
        }

        //re-setting user input confugration when page is disappearing
        protected override void OnDisappearing()
        {
            // Resets the mode application-wide on every platform, so later pages do not inherit
            // this page's resize setting.
            try
            {
                Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>()
                   .UseWindowSoftInputModeAdjust(Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Unspecified);
            }
            catch (Exception)
            {
                //one edge case where app crashes if close to back button and quickly tap this.
            }
        }

    }
}
