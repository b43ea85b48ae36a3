// Stand-in for Xamarin.Essentials device features (the served 1.8.1 throws on net10): this host has no GPS, browser,
// dialer or vibrator: a location is not known, the file picker comes back as cancelled, the rest does nothing; the
// camera and photo library hand back MediaPicker.ChosenPhoto (cancelled unless a test sets it); permissions read as granted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location() { }
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public enum GeolocationAccuracy { Default, Lowest, Low, Medium, High, Best }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    public static class Geolocation
    {
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult<Location>(null);
        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult<Location>(null);
    }

    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode = BrowserLaunchMode.SystemPreferred) => Task.CompletedTask;
        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode = BrowserLaunchMode.SystemPreferred) => Task.CompletedTask;
    }

    public static class PhoneDialer
    {
        public static void Open(string number) { }
    }

    public static class Vibration
    {
        public static void Vibrate(TimeSpan duration) { }
    }

    public class FileResult
    {
        public FileResult(string fullPath, string contentType = null)
        {
            FullPath = fullPath;
            ContentType = contentType;
        }

        public string FullPath { get; }
        public string FileName => Path.GetFileName(FullPath);
        public string ContentType { get; }
        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public static class MediaPicker
    {
        /// <summary>The photo a user takes or picks; null, as a user who cancels, unless a test sets it.</summary>
        public static FileResult ChosenPhoto { get; set; }
        /// <summary>
        /// Capture is always reported as supported here, unlike Xamarin.Essentials, which reports
        /// whether the device has a camera.
        /// </summary>
        public static bool IsCaptureSupported => true;
        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Task.FromResult(ChosenPhoto);
        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Task.FromResult(ChosenPhoto);
    }

    public class FilePickerFileType
    {
        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes) => FileTypes = fileTypes;
        public IDictionary<DevicePlatform, IEnumerable<string>> FileTypes { get; }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }
        public FilePickerFileType FileTypes { get; set; }
    }

    public static class FilePicker
    {
        public static Task<FileResult> PickAsync(PickOptions options = null) => Task.FromResult<FileResult>(null);
    }

    public enum PermissionStatus { Unknown, Denied, Disabled, Granted, Restricted }

    public static class Permissions
    {
        public abstract class BasePermission
        {
            /// <summary>
            /// Every permission reads as granted without asking, unlike Xamarin.Essentials, which
            /// checks and requests it through Android.
            /// </summary>
            public virtual Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);
            public virtual Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        public class Camera : BasePermission { }
        public class Photos : BasePermission { }
        public class StorageRead : BasePermission { }
    }
}
