/*
 * Builds the login page's navigation bar and opens the notification page when its bell button is
 * tapped. The constructor loads the XAML and binds to Model, then swaps in the application's
 * resource dictionary so later text lookups read from it. The click handler picks a notification
 * page constructor based on stored user details.
 */
using System;
using System.Diagnostics;
using Acr.UserDialogs;
using NewRelic.Xamarin.Plugin;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Core.UI.Entities.PageModels.Auth;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Solvonix.Core.Resources.Constants.Constants;

namespace Solvonix.Core.UI.Pages.Auth
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage
    {
        public LoginPage()
        {
            InitializeComponent();
            BindingContext = Model;
            NavigationPage.SetHasBackButton(this, false);
            // Must come before the resource lookups below, which read their keys from this
            // application dictionary.
            Resources = Application.Current.Resources;
            NavigationPage.SetTitleView(this, new NavigationTitleView(true));
            var notificationIcon = AccessibilityHelper.CreateNavigationBarButton(Resources[AccessibilityConstant.BellIcon].ToString(), ImageConstant.BellIcon, NotificationIconSize, NotificationIconSize);
            notificationIcon.Clicked += OnNotificationIconClicked;
            var layout = AccessibilityHelper.CreateNavigationBarHorizontalLayout(HeaderLeftMargin);
            layout.Children.Add(notificationIcon);
            Title = Resources[AccessibilityConstant.MainPageTitle].ToString();
            // The bell layout goes on LoginContentPage, while this page's own title view keeps the
            // NavigationTitleView set above.
            NavigationPage.SetTitleView(LoginContentPage, layout);
        }
        private void OnNotificationIconClicked(object sender, EventArgs e)
        {
            try
            {
                var userDetails = AppSettings.UserDetails;
                // With no stored user details the default constructor is used; otherwise both
                // flags are passed as false.
                if (userDetails == null)
                {
                    Navigation.PushAsync(new NotificationPage.NotificationPage());
                }
                else
                {
                    Navigation.PushAsync(new NotificationPage.NotificationPage(false, false));
                }
            }
            catch (Exception exception)
            {
                // Failures are logged and shown as a generic alert instead of escaping the event
                // handler.
                Debug.WriteLine($"Unhandled Exception: {nameof(OnNotificationIconClicked)}: Login: {exception.Message}");
                this.DisplayGenericAlert();
            }
        }
    }
}
