// Stand-in for Microsoft.AppCenter, .Analytics and .Crashes (not served): nothing is sent; the services report
// enabled once started, and there is never a crash of a last session.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        internal static bool Started;

        /// <summary>
        /// The secret and service list are ignored and every service counts as started, unlike App
        /// Center, which starts only the services passed in.
        /// </summary>
        public static void Start(string appSecret, params Type[] services) => Started = true;
        public static void SetUserId(string userId) { }
    }

    public class Device
    {
        public string OsName { get; set; }
        public string OsVersion { get; set; }
        public string Model { get; set; }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        static bool enabled = true;

        public static Task<bool> IsEnabledAsync() => Task.FromResult(AppCenter.Started && enabled);
        public static Task SetEnabledAsync(bool value) { enabled = value; return Task.CompletedTask; }
        public static void TrackEvent(string name, IDictionary<string, string> properties = null) { }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorAttachmentLog
    {
        public string Text { get; private set; }
        public string FileName { get; private set; }

        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) =>
            new ErrorAttachmentLog { Text = text, FileName = fileName };
    }

    public class ErrorReport
    {
        public Device Device { get; set; }
        public DateTimeOffset AppErrorTime { get; set; }
        public string StackTrace { get; set; }
    }

    public static class Crashes
    {
        static bool enabled = true;

        public static Task<bool> IsEnabledAsync() => Task.FromResult(AppCenter.Started && enabled);
        public static Task SetEnabledAsync(bool value) { enabled = value; return Task.CompletedTask; }
        public static Task<bool> HasCrashedInLastSessionAsync() => Task.FromResult(false);
        public static Task<ErrorReport> GetLastSessionCrashReportAsync() => Task.FromResult<ErrorReport>(null);
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments) { }
    }
}
