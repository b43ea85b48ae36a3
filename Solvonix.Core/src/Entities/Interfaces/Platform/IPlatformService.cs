/*
 * Declares the device-level operations shared code reaches through an abstraction. They cover the
 * app version and store link, accessibility announcements and state, OS settings, map navigation,
 * photo capture, email, push and activity-tracking permission prompts, app review and the
 * advertising identifier. Members that wait on the OS return tasks so callers can await them.
 */
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.UI.Entities.Enums;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Solvonix.Core.Entities.Interfaces.Platform
{
    using NavigationResult = Solvonix.Core.UI.Entities.Enums.NavigationResult;
    using PlatformSettingSection = Solvonix.Core.Entities.Enums.Shared.PlatformSettingSection;
    /// <summary>
    /// The aliases just above pin NavigationResult and PlatformSettingSection to these exact enum
    /// types for every member below.
    /// </summary>
    public interface IPlatformService
    {
        string StoreUrl { get; }
        string GetVersion();
        void AccessibilityAnnouncement(string message);
        Task<bool> IsPushNotificationEnabledByOsAsync();
        void OpenSettings(PlatformSettingSection settingSection);
        /// <summary>
        /// The noMapsInstalled callback defaults to null, so callers may omit it, and the outcome
        /// is reported as the aliased UI NavigationResult.
        /// </summary>
        Task<NavigationResult> NavigateToLocationAsync(decimal latitude, decimal longitude, string addressName, Action noMapsInstalled = null);
        string GetFormattedPhoneNumber(string phoneNumber);
        Task<FileResult> CapturePhotoAsync(MediaPickerOptions options);
        Task SendEmail(string email);
        bool IsAccessibilityActive();
        bool CanRequestActivityTrackingPermission();
        Task<bool> RequestActivityTrackingPermissionAsync();
        Task<bool> RequestPushNotificationPermissionAsync();
        void RequestUserAppReview();
        bool IsActivityTrackingActive();
        Task<string> GetDeviceAdvertisingIdentifierAsync();
    }
}
