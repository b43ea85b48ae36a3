/*
 * Android Application subclass that starts the app's SDKs and tracks the app's lifecycle. OnCreate
 * initializes Xamarin.Essentials, the Branch SDK, the ElnoNix push SDK through AirshipTakeOff, and
 * QuaviLia. It then stores the static context and registers itself for activity callbacks and
 * process lifecycle events. Activity callbacks write MainActivity's foreground or background state
 * through SetAppState and feed QuaviLia's start and stop counts. Each process foregrounding after
 * the first triggers a curbside order status check.
 */
using System;

using Android.App;
using Android.Runtime;
using Solvonix.Droid.Views;
using Serilog;
using Android.Content;
using Android.OS;
using BranchXamarinSDK;
using Solvonix.Core;
using MvvmCross;
using Android.Content.Res;
using QuaviLia.Pickup;
using QuaviLia;
using Com.Belderel.Quavilia.Sdk.Util;
using Kotlin.Jvm.Functions;
using Kotlin;
using Android.Content.Res;
using Android.App;
using Android.Content;
using Android.OS;
using Java.Interop;
using FFImageLoading;
using BranchXamarinSDK;
using AndroidX.Lifecycle;
using AndroidX.AppCompat.App;

namespace Solvonix.Droid
{
    /// <summary>
    /// The two MetaData entries go into the generated manifest's application element for the Branch
    /// SDK, which takes its key from the named string resource.
    /// </summary>
    [Application(Icon =  "@drawable/ic_launcher", RoundIcon = "@mipmap/ic_launcher", LargeHeap = true), MetaData("io.branch.sdk.auto_link_disable", Value = "false"), MetaData("io.branch.sdk.BranchKey", Value = "@string/branch_production_key")]
    public class MainApplication : Application, Application.IActivityLifecycleCallbacks, ILifecycleObserver
    {
		/// <summary>
		/// Set once in OnCreate. SetAppState and AppContext read it, so both see null before that
		/// point.
		/// </summary>
		private static Context mContext;
        public const string SOLVONIX_PUSH_EXTRAS_KEY = "SolvonixPushData";

		public static Android.Content.Context AppContext
		{
			get
			{
				return mContext;
			}
		}
        public static int SessionDepth {get; set;}

        public static void RestartApp(Activity activity)
        {
            Intent intent = new Intent(activity, typeof(SplashScreenActivity));
            intent.AddFlags(ActivityFlags.NewTask);
            activity.StartActivity(intent);
            activity.Finish();
            // The splash activity is started and this activity finished before the process is
            // ended with exit code 0.
            Java.Lang.Runtime.GetRuntime().Exit(0);
        }

        /// <summary>
        /// Xamarin.Android needs this (IntPtr, JniHandleOwnership) constructor to create the
        /// managed peer of the Java application object.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer) : base(handle, transer)
        {

        }

        /// <summary>
        /// Stays true until the first process OnStart, so the launch itself does not trigger the
        /// curbside status check.
        /// </summary>
        private bool _firstRun = true;

        public override void OnCreate()
        {
            base.OnCreate();

            // Only on SDK levels newer than P is the thread policy replaced with one that permits
            // everything, so StrictMode reports nothing for this thread on those devices.
            if (global::Android.OS.Build.VERSION.SdkInt > global::Android.OS.BuildVersionCodes.P)
            {
                var policy = new global::Android.OS.StrictMode.ThreadPolicy.Builder().PermitAll().Build();
                global::Android.OS.StrictMode.SetThreadPolicy(policy);
            }
            Xamarin.Essentials.Platform.Init(this);

            BranchXamarinSDK.BranchAndroid.GetAutoInstance(ApplicationContext);

            // The push SDK takes off with the app's autopilot (the manifest entry that named it is not in the tree).
            ElnoNix.UAirship.TakeOff(this, new AirshipTakeOff());

            SetupQuaviLia();

			// The context is stored before lifecycle callbacks are registered, so SetAppState,
			// when reached from those callbacks, finds mContext already set.
			mContext = this;

			RegisterActivityLifecycleCallbacks(this);

            ProcessLifecycleOwner.Get().Lifecycle.AddObserver(this);
			AndroidX.AppCompat.App.AppCompatDelegate.CompatVectorFromResourcesEnabled = true;
        }

        private void SetupQuaviLia()
        {
            var apikey = "YOUR_QUAVILIA_APP_TOKEN";

            QuaviLia.Core.Configure(this, apikey);
            PickupManager pickup = (PickupManager)PickupManager.Manager.GetInstance(null);
            pickup.Configure(this);

            // The empty callback ignores both the fetch result and any error.
            QuaviLia.Core.Instance.Config.Fetch(true, new QuaviliaFunction2<object>(onInvoked: (value, error) =>
                {
                }
            ));

        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }

        public override void OnTrimMemory([GeneratedEnum] TrimMemory level)
        {
            // Every trim level, however mild, drops FFImageLoading's memory cache and forces a
            // blocking full garbage collection.
            ImageService.Instance.InvalidateMemoryCache();
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            base.OnTrimMemory(level);
        }

        /// <summary>
        /// Export makes the method visible to Java, where the lifecycle library dispatches the
        /// OnStop and OnStart events to this observer.
        /// </summary>
        [Export]
        [Lifecycle.Event.OnStop]
        public void onAppBackgrounded()
        {

        }

        [Export]
        [Lifecycle.Event.OnStart]
        public async void onAppForegrounded()
        {
			if (!_firstRun)
			{
				try
				{
					if (Mvx.CanResolve<MvvmCross.Plugin.Messenger.IMvxMessenger>())
					{
						var fragment = Presenter.Current.GetVisibleFragment();
						// The status is not requested while CurbsideStatusFragment is visible.
						// Otherwise, a non-null status other than NONE is published as a
						// ShowCurbsideStatusMessage. Exceptions from resolution or the request are
						// discarded.
						if (fragment != null && !(fragment is CurbsideStatusFragment))
						{
							var status = await MvvmCross.Mvx.IoCProvider.Resolve<IAccountService>().GetCurbsideStatusAsync();
							if (status != null && status.CurbsideOrderStatus != DataObjects.CurbsideOrderStatus.NONE)
							{
								MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>().Publish(new ShowCurbsideStatusMessage(this, status));
							}
						}
					}
				}
				catch (Exception)
				{

				}
			}
			_firstRun = false;
		}
        public void OnActivityCreated(Activity activity, Android.OS.Bundle savedInstanceState)
        {

        }

        public void OnActivityPaused(Activity activity)
        {
            // Both pause and stop of MainActivity record MainBackgrounded, so the stored state
            // changes as soon as the activity loses focus.
            if (activity is MainActivity)
            {
                SetAppStateBackgrounded();
            }
        }

        public void OnActivityResumed(Activity activity)
        {
                        
            if (activity is MainActivity)
            {
                SetAppStateForeground();                
            }
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {

        }

        public void OnActivityStarted(Activity activity)
        {
            // QuaviLia counts started and stopped activities itself, so every activity is passed on,
            // not only MainActivity.
            QuaviLia.Core.Instance.OnActivityStarted();
        }

        public void OnActivityStopped(Activity activity)
        {
            if (activity is MainActivity)
            {
                SetAppStateBackgrounded();
            }
            QuaviLia.Core.Instance.OnActivityStopped();
        }

        public void OnActivityDestroyed(Activity activity)
        {

        }

        private void SetAppStateStopped()
        {
            SetAppState("AppStoppedServiceBackgrounded");
        }

        private void SetAppStateForeground()
        {
            SetAppState("MainForeground");
        }

        private void SetAppStateBackgrounded()
        {
            SetAppState("MainBackgrounded");
        }

        public static void SetAppState(string state)
        {
            var prefs = mContext.GetSharedPreferences("AppStateSettingsKey", FileCreationMode.Private);
            var editor = prefs.Edit();
            editor.PutString("AppStateKey", state);
            // Commit writes synchronously on the calling thread, unlike Apply.
            editor.Commit();
        }
    }
}
