/*
 * Gathers device-level operations behind one contract, so shared code can open URLs, dial, email,
 * open settings or the app store, scan barcodes, navigate to coordinates, geocode addresses and
 * make accessibility announcements. The calls that return Task are awaitable; the app store,
 * settings, exit and announcement calls are plain synchronous methods.
 */
using System;
using System.Threading.Tasks;
using ZXing.Mobile;

using Xamarin.Essentials;

namespace Solvonix.Core
{
    public interface IPlatformService
    {
        Task OpenUrlAsync(Uri uri);

        Task CallPhoneNumberAsync(string phoneNumber, string name = null);

        Task SendEmail(string email);

        DeviceInfo GetDeviceInfo();

        void OpenAppStore();

        bool IsSimulator { get; }

        void OpenSettings(PlatformSettingSection settingSection);

        MobileBarcodeScanner GetBarCodeScanner(bool showCta = true);

        /// <summary>
        /// Coordinates come in as decimal. The NavigationResult return separates outright failure
        /// from the cases where a maps app is being enabled or downloaded.
        /// </summary>
        Task<NavigationResult> NavigateToLocationAsync(decimal latitude, decimal longitude, string addressName, Action noMapsInstalled = null);

        Task<Location> GeocodeAsync(string address);

        /// <summary>
        /// Returns a bare Task, so scan results come back only through the delegates: one callback
        /// with no arguments and one that receives a string.
        /// </summary>
        Task ScanBarcode(BaseViewModel viewModel, Action subscribeCallback, Action <string> GetFromApi, bool showCta = true);

        void ExitApp();

        string GetVersion();

        void AccessibilityAnnouncement(string message);
    }
}
