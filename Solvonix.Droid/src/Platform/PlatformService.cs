/*
 * Answers platform queries and launches Android screens for shared app code, from version and
 * accessibility checks to maps, email and store pages. The class holds no state besides two
 * package-name constants. It reaches Android through the Xamarin.Essentials app context or current
 * activity. Navigation, review and settings requests build intents and start them on the current
 * activity. Most failures are caught and logged, so callers receive default results rather than
 * exceptions.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.Content;
using Android.Content.PM;
using Android.Views.Accessibility;
using AndroidX.Core.App;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Initializers;
using Solvonix.Core.UI.Entities.Enums;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Essentials;
using DryIoc;
using AppResources = Solvonix.Core.UI.Resources.Strings.AppResources;
using System.Diagnostics;
using Google.Ads.Identifier;

namespace Solvonix.Droid.Platform
{
    public class PlatformService : IPlatformService
    {
        private const string AppPackageName = "com.solvonix.mobile";
        private const string GoogleMapsPackageName = "com.google.android.apps.maps";

        public string StoreUrl => $"https://play.google.com/store/apps/details?id={AppPackageName}";

        public string GetVersion()
        {
            var context = Xamarin.Essentials.Platform.AppContext;
            var packageManager = context.PackageManager;
            if (context.PackageName is null)
            {
                return string.Empty;
            }

            // Flag 0 requests only the basic package info. A missing package manager or info gives
            // an empty string.
            return packageManager?.GetPackageInfo(context.PackageName, 0)?.VersionName ?? string.Empty;
        }

        public void AccessibilityAnnouncement(string message)
        {
            var context = Xamarin.Essentials.Platform.AppContext;
            var accessibilityManager = (AccessibilityManager)context.GetSystemService(Context.AccessibilityService);

            // Announcements are dropped when accessibility is off.
            if (!(accessibilityManager?.IsEnabled ?? false))
            {
                return;
            }

            var accessibilityEvent = AccessibilityEvent.Obtain();

            if (accessibilityEvent is null)
            {
                return;
            }

            // The event carries the announcement type, this app's class and package, and the
            // message as text, and it is sent straight to the accessibility manager.
            accessibilityEvent.EventType = EventTypes.Announcement;
            accessibilityEvent.ClassName = context.Class.Name;
            accessibilityEvent.PackageName = context.PackageName;
            accessibilityEvent.Text.Add(new Java.Lang.String(message));
            accessibilityManager.SendAccessibilityEvent(accessibilityEvent);
        }

        public async Task<bool> IsPushNotificationEnabledByOsAsync()
        {
            try
            {
                var notificationManagerCompat = NotificationManagerCompat.From(Xamarin.Essentials.Platform.AppContext);
                var isNotificationEnabled = notificationManagerCompat.AreNotificationsEnabled();
                return await Task.FromResult(isNotificationEnabled);
            }
            catch (Exception)
            {
                // If the check throws, notifications are reported as enabled.
                return true;
            }
        }

        public async Task<bool> RequestPushNotificationPermissionAsync()
        {
            // Completes with true without showing any permission prompt.
            return await Task.FromResult(true);
        }


        public void OpenSettings(PlatformSettingSection settingSection)
        {
            try
            {
                var activity = Xamarin.Essentials.Platform.CurrentActivity;

                var intent = new Intent();
                // Settings opens this app's details page through a package: URI, and Gps opens the
                // location settings. Any other value throws, and the catch logs it, so no screen
                // starts.
                switch (settingSection)
                {
                    case PlatformSettingSection.Settings:
                        intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                        var uri = Android.Net.Uri.FromParts("package", activity.PackageName, null);
                        intent.SetData(uri);
                        break;
                    case PlatformSettingSection.Gps:
                        intent.SetAction(Android.Provider.Settings.ActionLocationSourceSettings);
                        break;
                    default:
                        intent.SetAction(Android.Provider.Settings.ActionSettings);
                        throw new ArgumentOutOfRangeException();
                }

                activity.StartActivity(intent);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public async Task<NavigationResult> NavigateToLocationAsync(decimal latitude, decimal longitude, string locationName, Action noMapsInstalled = null)
        {
            NavigationResult result = NavigationResult.None;
            // Invariant formatting keeps a period as the decimal separator, so 47.6 and -122.3
            // give geo:47.6,-122.3?q=47.6,-122.3 in every culture; a comma-decimal culture would
            // otherwise break the URI.
            var geoUri = FormattableString.Invariant($"geo:{latitude},{longitude}?q={latitude},{longitude}");

            var topActivity = Xamarin.Essentials.Platform.CurrentActivity;

            try
            {
                var mapIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUri));
                // A chooser is shown only when some installed app can handle the geo intent.
                if (CanResolveIntent(topActivity, mapIntent))
                {
                    topActivity.StartActivity(Intent.CreateChooser(mapIntent, AppResources.SelectMapApplicationText));
                    result = NavigationResult.OpenedMap;
                }
            }
            catch (System.Exception ex)
            {
                result = NavigationResult.None;
            }

            // The fallback runs only when no map app opened, including after an exception.
            if (result is NavigationResult.None)
            {
                try
                {
                    // If the maps package is installed, the geo intent still did not resolve, so
                    // its app details page is offered. The settings screen starts only when the
                    // confirm dialog returns false.
                    if (IsPackageInstalled(GoogleMapsPackageName))
                    {
                        Intent settingsIntent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, Android.Net.Uri.Parse($"package:{GoogleMapsPackageName}"));
                        if (CanResolveIntent(topActivity, settingsIntent))
                        {
                            if (!await UserDialogs.Instance.ConfirmAsync("Looks like there are no navigation apps installed", AppResources.ErrorText, null, null))
                            {
                                topActivity.StartActivity(settingsIntent);
                                result = NavigationResult.OpenedApplicationSettings;
                            }
                        }
                        return result;
                    }
                    // Without the package, confirming the dialog opens its store page and returns
                    // OpenStore, while declining leaves None.
                    if (await UserDialogs.Instance.ConfirmAsync("Google Maps not installed", AppResources.ErrorText, null, null))
                    {
                        OpenAppStoreDetail(GoogleMapsPackageName);
                        result = NavigationResult.OpenStore;
                    }
                    return result;
                }
                catch (System.Exception)
                { }
            }

            return result;
        }
        
        /// <summary>
        /// A null resolve result means no activity can handle the intent.
        /// </summary>
        bool CanResolveIntent(Android.App.Activity activity, Intent i)
        {
            var resolveInfo = activity.PackageManager.ResolveActivity(i, 0);

            return resolveInfo != null;
        }

        /// <summary>
        /// GetApplicationInfo throws NameNotFoundException for an absent package, which becomes
        /// false; other exceptions reach the caller.
        /// </summary>
        bool IsPackageInstalled(string packageName)
        {
            try
            {
                var packageInfo = Xamarin.Essentials.Platform.CurrentActivity.PackageManager.GetApplicationInfo(GoogleMapsPackageName, 0);

                return packageInfo != null;
            }
            catch (PackageManager.NameNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// market: URIs open in the store app. Nothing is caught here, so a failure goes to the
        /// caller, whose try block catches it.
        /// </summary>
        void OpenAppStoreDetail(string appId)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + appId));
            Xamarin.Essentials.Platform.CurrentActivity.StartActivity(intent);
        }

        public string GetFormattedPhoneNumber(string phoneNumber)
        {
            string result = phoneNumber;

            // Null, blank and one-character input comes back as given.
            if (string.IsNullOrWhiteSpace(phoneNumber) || phoneNumber.Length <= 1)
            {
                return result;
            }

            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                // A leading 1 is dropped before US formatting, so 15551234567 is formatted as
                // 5551234567.
                phoneNumber = phoneNumber.StartsWith("1") ? phoneNumber.Substring(1, phoneNumber.Length - 1) : phoneNumber;
                result = Android.Telephony.PhoneNumberUtils.FormatNumber(phoneNumber, Java.Util.Locale.Us.Country);
            }
            else
            {
                // On this branch a leading 1 is kept.
                result = Android.Telephony.PhoneNumberUtils.FormatNumber(phoneNumber);
            }
            return result;
        }

        public Task SendEmail(string email)
        {
            try
            {
                // Uses ACTION_SEND with the address in the EXTRA_EMAIL array, shown through a
                // chooser. Any failure is logged, and the task still completes successfully.
                var emailIntent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
                emailIntent.SetType("plain/text");
                emailIntent.PutExtra(Android.Content.Intent.ExtraEmail, new[] { email });
                Xamarin.Essentials.Platform.CurrentActivity.StartActivity(Intent.CreateChooser(emailIntent, AppResources.SendEmailText));

                return Task.CompletedTask;
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
                return Task.CompletedTask;
            }
        }

        public bool IsAccessibilityActive()
        {
            try
            {
                if (Xamarin.Essentials.Platform.CurrentActivity.GetSystemService(Android.Content.Context.AccessibilityService) is Android.Views.Accessibility.AccessibilityManager am)
                {
                    // Both general accessibility and touch exploration must be on. A missing
                    // manager or an exception gives false.
                    return am.IsEnabled && am.IsTouchExplorationEnabled;
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine($"****** {ex} ******");
            }

            return false;
        }

        /// <summary>
        /// The tracking answers are fixed: permission cannot be requested, a request reports true,
        /// and tracking reads as active.
        /// </summary>
        public bool CanRequestActivityTrackingPermission()
        {
            return false;
        }

        public Task<bool> RequestActivityTrackingPermissionAsync()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Because this is async void, callers cannot await it or observe failures, so every
        /// exception is caught here. The dialog helper is resolved from the shared container at
        /// call time, and confirming opens this app's store page.
        /// </summary>
        public async void RequestUserAppReview()
        {
            try
            {
                var dialogHelper = CoreInitializer.Container.Resolve<IDialogHelper>();
                var shouldReview = await dialogHelper.ConfirmAsync(
                    AppResources.StoreReviewDialogTitleText,
                    AppResources.StoreReviewDialogMessageText,
                    AppResources.StoreReviewDialogConfirmText,
                    AppResources.StoreReviewDialogCancelText);
                if (shouldReview)
                {
                    OpenAppStoreDetail(AppPackageName);
                }
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }

        public bool IsActivityTrackingActive()
        {
            return true;
        }

        public async Task<string> GetDeviceAdvertisingIdentifierAsync()
        {
            try
            {
                string advertisingIdentifier = string.Empty;
                // GetAdvertisingIdInfo blocks and must not run on the main thread, so it runs on
                // the thread pool. Any exception gives an empty string.
                await Task.Run(() =>
               {
                   var context = Xamarin.Essentials.Platform.AppContext;
                   AdvertisingIdClient.SetShouldSkipGmsCoreVersionCheck(true);
                   AdvertisingIdClient.Info adInfo = AdvertisingIdClient.GetAdvertisingIdInfo(context);
                   advertisingIdentifier = adInfo.Id;
               });
                return advertisingIdentifier;
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
            }
            return string.Empty;
        }
    }
}
