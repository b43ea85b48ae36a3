/*
 * Carries out device actions on Android: emulator detection, a store review prompt, app and device
 * info, opening URLs, dialing, settings screens, barcode scanning, map navigation, email and
 * accessibility announcements. Most actions build an Intent and start it from the current
 * activity, taken either from Xamarin.Essentials or from the MvvmCross top activity. Failures are
 * logged or swallowed rather than thrown. Navigation first tries a geo intent and then falls back
 * to dialogs that point the user to Google Maps.
 */
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using MvvmCross;
using MvvmCross.Navigation;
using Solvonix.Core;
using Solvonix.Core.Resources.Localization;
using System;
using System.Threading.Tasks;
using ZXing.Mobile;
using static System.String;
using ActivityCompat = AndroidX.Core.App.ActivityCompat;
using Intent = Android.Content.Intent;
using Uri = Android.Net.Uri;

namespace Solvonix.Droid
{
    public class PlatformService : IPlatformService
    {
        public const string GoogleMapsPackageName = "com.google.android.apps.maps";
        private readonly ILogger _logger;

        public PlatformService(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// A heuristic over Build fields; any single match reports an emulator, and a device
        /// matching none reports false.
        /// </summary>
        public bool IsSimulator => 
            Build.Fingerprint.StartsWith("generic", StringComparison.Ordinal)
            || Build.Fingerprint.StartsWith("unknown", StringComparison.Ordinal)
            || Build.Model.Contains("google_sdk")
            || Build.Model.Contains("Emulator")
            || Build.Model.Contains("Android SDK built for x86")
            || Build.Manufacturer.Contains("Genymotion")
            || (Build.Brand.StartsWith("generic", StringComparison.Ordinal) && Build.Device.StartsWith("generic", StringComparison.Ordinal))
            || "google_sdk".Equals(Build.Product);

        public void OpenAppStore()
        {
            // The flag is set before the dialog is shown, so choosing "maybe later" also counts as
            // presented.
            Settings.HasPresentedAppReview = true;

      var confirmConfig = new ConfirmConfig
      {
        Message = strings.store_review_message,
        Title = strings.store_review_title,
        OkText = strings.rate,
        CancelText = strings.store_review_maybe_later,
        OnAction = (isOk) =>
        {
          if (isOk)
          {
            var activity = Xamarin.Essentials.Platform.CurrentActivity;
            const string appPackageName = "com.solvonix.mobile";

            try
            {
              // The market: scheme needs a store app; when no activity handles it, the web page
              // for the same package is opened instead.
              activity.StartActivity(new Intent(Intent.ActionView, Uri.Parse($"market://details?id={appPackageName}")));
            }
            catch (ActivityNotFoundException)
            {
              activity.StartActivity(new Intent(Intent.ActionView, Uri.Parse($"https://play.google.com/store/apps/details?id={appPackageName}")));
            }
          }
        }
      };

			UserDialogs.Instance.Confirm(confirmConfig);
		}

		public DeviceInfo GetDeviceInfo()
		{
			try
			{
				var context = Xamarin.Essentials.Platform.CurrentActivity;
				var info = context.PackageManager.GetPackageInfo(context.PackageName, 0);

				return new DeviceInfo(
				Platform.Android,
				info.VersionName,
				info.VersionCode.ToString(),
				$"Brand: {Build.Brand ?? "Unknown"}, Model: {Build.Model ?? "Unknown"}, Product: {Build.Product ?? "Unknown"}",
				Build.VERSION.Release
			  );
			}
			catch (Exception)
			{
				// Any failure reading package info yields empty strings rather than an exception.
				return new DeviceInfo(Platform.Android, string.Empty, string.Empty, string.Empty, string.Empty);
			}
		}

		public Task OpenUrlAsync(System.Uri uri)
		{
      var urlString = IsNullOrWhiteSpace(uri.Scheme) ? Format("{0}://{1}", System.Uri.UriSchemeHttp + uri.AbsoluteUri) : uri.AbsoluteUri;

		  // Errors starting the activity are only logged, and the returned task completes
		  // successfully either way.
		  try
      {
        var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;
        var intent = new Intent(Intent.ActionView, Uri.Parse($"{urlString}"));

        currentActivity.StartActivity(intent);
      }
      catch (Exception e)
      {
        _logger.Error(e, nameof(OpenUrlAsync));
      }

      return Task.FromResult(0);
    }

		public Task CallPhoneNumberAsync(string phoneNumber, string name = null)
		{
			var url = $"tel:{phoneNumber}";
			var uri = Uri.Parse(url);
			var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;

      try
      {
        // ActionDial opens the dialer with the number filled in but does not place the call.
        var intent = new Intent(Intent.ActionDial, uri);
        currentActivity.StartActivity(intent);
      }
      catch (Exception e)
      {
        _logger.Error(e, nameof(CallPhoneNumberAsync));
      }

      return Task.FromResult(0);
    }

		public void OpenSettings(PlatformSettingSection settingSection)
		{
			var settingsIntent = new Intent();

			// Any section without its own case opens the general settings screen.
			switch (settingSection)
			{
				case PlatformSettingSection.LocationServices:
					settingsIntent.SetAction(Android.Provider.Settings.ActionLocationSourceSettings);
					break;
				case PlatformSettingSection.ApplicationSettings:
					settingsIntent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
					break;
				default:
					settingsIntent.SetAction(Android.Provider.Settings.ActionSettings);
					break;
			}

      try
      {
        var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;
        // The package URI is attached only for the app details screen, which uses it to pick
        // this app.
        var intentData = Uri.FromParts("package", currentActivity.PackageName, null);

        if (settingsIntent.Action == Android.Provider.Settings.ActionApplicationDetailsSettings)
          settingsIntent.SetData(intentData);
        currentActivity.StartActivity(settingsIntent);
      }
      catch (Exception e)
      {
        _logger.Error(e, nameof(OpenSettings));
      }
    }

		/// <summary>
		/// The overlay and the view model are wired both ways: the view model becomes the overlay's
		/// DataContext and keeps a reference to the scanner it drives.
		/// </summary>
		public MobileBarcodeScanner GetBarCodeScanner(bool showCta = true)
		{
			var scanner = new MobileBarcodeScanner { UseCustomOverlay = true };
			var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;

			var overlay = new ScannerOverlay(currentActivity, showCta);
			var pVm = new BarcodeScanViewModel(Mvx.IoCProvider.Resolve<IMvxNavigationService>(), Mvx.IoCProvider.Resolve<IPlatformService>());
			overlay.DataContext = pVm;
			pVm.Scanner = scanner;
			scanner.CustomOverlay = overlay;
			return scanner;
		}

		/// <summary>
		/// Geocoding is not offered on Android; every call throws.
		/// </summary>
		public Task<Xamarin.Essentials.Location> GeocodeAsync(string address)
		{
			throw new NotSupportedException();
		}

    /// <summary>
    /// A null ResolveActivity result means no installed app can handle the intent.
    /// </summary>
    private bool CanResolveIntent(Activity activity, Intent intent)
    {
      return activity.PackageManager.ResolveActivity(intent, 0) != null;
    }

		/// <summary>
		/// Probes the Google Maps package with GetApplicationInfo, which throws
		/// NameNotFoundException when the package is absent.
		/// </summary>
		private bool IsPackageInstalled(string packageName)
		{
			try
			{
				var applicationInfo = Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity>().Activity.PackageManager.GetApplicationInfo(GoogleMapsPackageName, 0);
				return applicationInfo != null;
			}
			catch (global::Android.Content.PM.PackageManager.NameNotFoundException)
			{
				return false;
			}
		}

    /// <summary>
    /// Opens the store page through the market: scheme only; a failure to start it propagates to
    /// the caller.
    /// </summary>
    private void OpenAppStoreDetail(string appId)
		{
			var intent = new Intent(Intent.ActionView, Uri.Parse($"market://details?id={appId}"));
			Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity>().Activity.StartActivity(intent);
		}

		/// <summary>
		/// Tries a geo intent through a chooser first. If no app can handle it, or starting it
		/// fails, this falls back to Google Maps. If Maps is installed the user is offered its app
		/// settings, otherwise its store page. Declining or a failed fallback leaves Failure.
		/// </summary>
		public async Task<NavigationResult> NavigateToLocationAsync(decimal latitude, decimal longitude, string locationName, System.Action noMapsInstalled = null)
		{
      NavigationResult result = NavigationResult.Failure;

      // Invariant formatting keeps '.' as the decimal separator: 47.6 and -122.3 give
      // "geo:47.6,-122.3?q=47.6,-122.3" even under a locale that would write 47,6.
      var navigationUrl = FormattableString.Invariant($"geo:{latitude},{longitude}?q={latitude},{longitude}");
      var topActivity = Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity>().Activity;

      try
      {

        var navigationIntent = new Intent(Intent.ActionView, Uri.Parse(navigationUrl));
        if (CanResolveIntent(topActivity, navigationIntent))
        {
          // Success means the chooser was shown, not that the user picked an app.
          topActivity.StartActivity(Intent.CreateChooser(navigationIntent, strings.SelectMapApplication));
          result = NavigationResult.Success;
        }
      }
      catch (Exception ex)
      {
        result = NavigationResult.Failure;
      }

      if (result == NavigationResult.Failure)
      {
        try
        {

          if (IsPackageInstalled(GoogleMapsPackageName))
          {
            var settingsIntent = new Intent("android.settings.APPLICATION_DETAILS_SETTINGS", Uri.Parse("package:com.google.android.apps.maps"));

            if (CanResolveIntent(topActivity, settingsIntent))
            {
              // ConfigureAwait(true) resumes on the captured context, so the settings activity is
              // started from there after the dialog.
              var confirm = await UserDialogs.Instance.ConfirmAsync("Looks like there are no navigation apps installed", strings.Error).ConfigureAwait(true);
              if (confirm == true)
              {
                topActivity.StartActivity(settingsIntent);
                result = NavigationResult.EnablingMapsApp;
              }
            }

          }
          else
          {
            var confirm = await UserDialogs.Instance.ConfirmAsync("Google Maps not installed", strings.Error).ConfigureAwait(true);
            if (confirm == true)
            {
              OpenAppStoreDetail(GoogleMapsPackageName);
              result = NavigationResult.DownloadingMapsApp;
            }
          }
        }
        catch (Exception ex)
        {
          // An exception in the fallback keeps whatever result was last set, Failure unless a step
          // succeeded.
          ;
        }
      }
      return result;			
		}

    public async Task SendEmail(string email)
		{
			var emailIntent = new Intent(Intent.ActionSend);
			emailIntent.SetType("plain/text");
			emailIntent.PutExtra(Intent.ExtraEmail, new[] { email });
			try {
				// Failures to show the chooser are swallowed, and the caller gets no signal.
				Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity>().Activity.StartActivity(Intent.CreateChooser(emailIntent, "Send Email"));
			} catch {
				;
			}
		}

    public async Task ScanBarcode(Core.BaseViewModel viewModel, Action subscribeCallback, Action<string> GetFromApi, bool showCta = true)
    {
      // The subscribe callback runs only when camera access is granted, and it runs before the
      // scanner opens.
      var cameraPermissionStatus = await PermissionHelper.RequestNonLocationPermission(Plugin.Permissions.Abstractions.Permission.Camera);

      if (cameraPermissionStatus == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
      {
        subscribeCallback();
        var scanner = this.GetBarCodeScanner(showCta);
        var opts = new MobileBarcodeScanningOptions
        {
          AutoRotate = false,
          UseNativeScanning = true,
          TryHarder = true,
          PossibleFormats = new System.Collections.Generic.List<ZXing.BarcodeFormat>
                  {
                    ZXing.BarcodeFormat.UPC_A,
                    ZXing.BarcodeFormat.CODE_128
                  }
        };
        // Scan returns null when the scan is cancelled or fails; otherwise the decoded text,
        // limited to UPC-A or Code 128, is passed to GetFromApi.
        var result = await scanner.Scan(opts);
        if (result == null)
          _logger.Debug(nameof(ScanBarcode), "Barcode Scan Failed or Cancelled.");
        else
        GetFromApi(result.Text);
      };
    }

		public void ExitApp()
    {
      // Ends the app's own process at once, with no activity lifecycle callbacks running first.
      Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
		}

		public string GetVersion()
		{
			// Uses the application context, so the version can be read without a current activity.
			var context = global::Android.App.Application.Context;
			var pm = context.PackageManager;
			global::Android.Content.PM.PackageInfo info = pm.GetPackageInfo(context.PackageName, 0);
			return info.VersionName;
		}

		public void AccessibilityAnnouncement(string message)
		{
			try
			{
        // The announcement is sent only when accessibility is enabled, and any error is logged
        // through a logger resolved at that moment.
        var mainActivity = MainActivity.Instance;

				// Get an instance of the accessibility manager, by calling getSystemService() on the Context object
				var am = (Android.Views.Accessibility.AccessibilityManager) mainActivity.GetSystemService(Context.AccessibilityService);
				// Check whether accessibility is enabled
				if (am.IsEnabled)
				{
					// Create an accessibility event
					var e = Android.Views.Accessibility.AccessibilityEvent.Obtain();
					// Set the event type
					e.EventType = Android.Views.Accessibility.EventTypes.Announcement;
					// Set the information source
					e.ClassName = mainActivity.Class.Name;  // (or "this.getClass().getName())
					e.PackageName = mainActivity.PackageName;
					// Fill event data
					e.Text.Add(new Java.Lang.String(message));
					// Send event
					am.SendAccessibilityEvent(e);
				}
			}
			catch (Exception exception)
			{
				Mvx.IoCProvider.Resolve<ILogger>().Error(exception);
			}
		}
	}
}
