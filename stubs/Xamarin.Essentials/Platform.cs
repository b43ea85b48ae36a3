// Stand-in for Xamarin.Essentials' Android platform part (Xamarin.Essentials.Platform, not served for net10): the app
// context, and the current activity (the one last created or resumed, from the application's activity callbacks).
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Essentials
{
    public static partial class Platform
    {
        static readonly ActivityTracker tracker = new ActivityTracker();
        static Application application;

        public static Context AppContext => application ?? Application.Context;

        public static Activity CurrentActivity => tracker.Current;

        public static void Init(Application application)
        {
            if (Platform.application == application)
                return;
            Platform.application = application;
            application.RegisterActivityLifecycleCallbacks(tracker);
        }

        public static void Init(Activity activity, Bundle bundle)
        {
            if (activity.Application != null)
                Init(activity.Application);
            tracker.Current = activity;
        }

        /// <summary>
        /// Results are dropped here; in Xamarin.Essentials this call completes the pending
        /// permission requests.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults) { }

        sealed class ActivityTracker : Java.Lang.Object, Application.IActivityLifecycleCallbacks
        {
            public Activity Current { get; set; }
            public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => Current = activity;
            public void OnActivityResumed(Activity activity) => Current = activity;
            public void OnActivityDestroyed(Activity activity) { if (Current == activity) Current = null; }
            public void OnActivityPaused(Activity activity) { }
            public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }
            public void OnActivityStarted(Activity activity) { }
            public void OnActivityStopped(Activity activity) { }
        }
    }
}
