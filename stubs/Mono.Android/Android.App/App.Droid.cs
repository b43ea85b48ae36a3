// Stand-in for Mono.Android (Android.App, not served here): the activity and application members the Android head
// calls. The host does Android's part: it creates an activity, sets its Intent and runs PerformCreate, PerformStart,
// PerformResume; Finish raises Finished so the host can run the rest of the lifecycle, and InvalidateOptionsMenu raises
// OptionsMenuInvalidated so the host builds the options menu. The lifecycle methods tell
// the application's registered IActivityLifecycleCallbacks, as Android does. Views found by id are created on demand.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public partial class Application
	{
		static Application? current;
		readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks> ();

		/// <summary>The application context (the first Application created in the process).</summary>
		public static Context? Context => current;
		internal static Application? Current => current;

		/// <summary>
		/// Application.Context stays null until this base method runs, unlike Android, where the
		/// context exists before OnCreate, so an override must call base.
		/// </summary>
		public virtual void OnCreate () => current = this;
		public virtual void OnTerminate () { }
		public virtual void OnTrimMemory ([GeneratedEnum] TrimMemory level) { }
		public virtual void OnLowMemory () { }

		public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) { lock (callbacks) callbacks.Add (callback); }
		public void UnregisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) { lock (callbacks) callbacks.Remove (callback); }

		internal void Dispatch (Action<IActivityLifecycleCallbacks> call)
		{
			IActivityLifecycleCallbacks [] list;
			lock (callbacks) list = callbacks.ToArray ();
			foreach (var callback in list)
				call (callback);
		}

		public interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated (Activity activity, Bundle? savedInstanceState);
			void OnActivityDestroyed (Activity activity);
			void OnActivityPaused (Activity activity);
			void OnActivityResumed (Activity activity);
			void OnActivitySaveInstanceState (Activity activity, Bundle outState);
			void OnActivityStarted (Activity activity);
			void OnActivityStopped (Activity activity);
		}
	}

	public enum TrimMemory { Complete = 80, Moderate = 60, Background = 40, UiHidden = 20, RunningCritical = 15, RunningLow = 10, RunningModerate = 5 }

	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

	public partial class Activity
	{
		/// <summary>Stand-in hook: raised by Finish, so the host can pause, stop and destroy the activity.</summary>
		public static event Action<Activity>? Finished;

		/// <summary>Stand-in hook: raised when the options menu is to be built again (after a resume, or when asked), so
		/// the host builds it later (PerformCreateOptionsMenu), as Android does once the current work is done.</summary>
		public static event Action<Activity>? OptionsMenuInvalidated;

		Window? window;
		Intent? intent;

		public virtual Intent Intent { get => intent ??= new Intent (Intent.ActionMain); set => intent = value; }
		public Application? Application => Application.Current;
		public virtual Window Window => window ??= new Window (this);
		public virtual IWindowManager WindowManager => new WindowManagerImpl ();
		public virtual LayoutInflater LayoutInflater => new LayoutInflater (this);
		public virtual MenuInflater MenuInflater => new MenuInflater (this);
		public virtual View? CurrentFocus => null;
		public virtual bool IsFinishing { get; private set; }
		public virtual bool IsDestroyed { get; private set; }
		public virtual Result ResultCode { get; private set; }
		public Intent? ResultData { get; private set; }
		public virtual Activity? Parent => null;
		public virtual ComponentName? CallingActivity => null;
		public virtual string? Title { get; set; }

		// Android's hidden performX calls, for the host.
		public void PerformCreate (Bundle? savedInstanceState) => OnCreate (savedInstanceState);
		public void PerformStart () => OnStart ();
		public void PerformResume () { OnResume (); OnPostResume (); InvalidateOptionsMenu (); }
		public void PerformCreateOptionsMenu () => CreateOptionsMenu (MenuInflater.NewMenu (this));
		public void PerformPause () => OnPause ();
		public void PerformStop () => OnStop ();
		public void PerformDestroy () { OnDestroy (); IsDestroyed = true; }
		public void PerformNewIntent (Intent intent) => OnNewIntent (intent);
		public void PerformActivityResult (int requestCode, Result resultCode, Intent? data) => OnActivityResult (requestCode, resultCode, data);

		protected virtual void OnCreate (Bundle? savedInstanceState) => Application.Current?.Dispatch (c => c.OnActivityCreated (this, savedInstanceState));
		protected virtual void OnStart () => Application.Current?.Dispatch (c => c.OnActivityStarted (this));
		protected virtual void OnResume () => Application.Current?.Dispatch (c => c.OnActivityResumed (this));
		protected virtual void OnPostCreate (Bundle? savedInstanceState) { }
		protected virtual void OnPostResume () { }
		protected virtual void OnRestart () { }
		protected virtual void OnPause () => Application.Current?.Dispatch (c => c.OnActivityPaused (this));
		protected virtual void OnStop () => Application.Current?.Dispatch (c => c.OnActivityStopped (this));
		protected virtual void OnDestroy () => Application.Current?.Dispatch (c => c.OnActivityDestroyed (this));
		protected virtual void OnNewIntent (Intent? intent) { }
		protected virtual void OnSaveInstanceState (Bundle outState) { }
		protected virtual void OnRestoreInstanceState (Bundle savedInstanceState) { }
		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent? data) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Android.Content.PM.Permission [] grantResults) { }
		public virtual void OnBackPressed () => Finish ();
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual bool OnCreateOptionsMenu (IMenu menu) => true;
		public virtual bool OnPrepareOptionsMenu (IMenu menu) => true;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual bool OnKeyDown ([GeneratedEnum] Keycode keyCode, KeyEvent? e) => false;
		public virtual void OnAttachedToWindow () { }
		public virtual void OnWindowFocusChanged (bool hasFocus) { }

		public virtual void SetContentView (int layoutResID) => Window.SetContentView (layoutResID);
		public virtual void SetContentView (View view) => Window.SetContentView (view);
		public virtual T FindViewById<T> (int id) where T : View => Window.DecorView.FindViewById<T> (id)!;
		public virtual View? FindViewById (int id) => Window.DecorView.FindViewById (id);

		public virtual void Finish ()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Finished?.Invoke (this);
			// As Android does, an activity started for a result hands its result to the activity that started it.
			if (Intent.resultTo is Activity caller) {
				Intent.resultTo = null;
				caller.PerformActivityResult (Intent.requestCode, ResultCode, ResultData);
			}
		}
		public virtual void FinishAffinity () => Finish ();
		public virtual void FinishAndRemoveTask () => Finish ();
		public void SetResult ([GeneratedEnum] Result resultCode) => ResultCode = resultCode;
		public void SetResult ([GeneratedEnum] Result resultCode, Intent? data) { ResultCode = resultCode; ResultData = data; }

		public virtual void StartActivityForResult (Intent intent, int requestCode)
		{
			intent.resultTo = this;
			intent.requestCode = requestCode;
			StartActivity (intent);
		}
		/// <summary>
		/// The request code is dropped and no caller is recorded, so Finish hands no result back,
		/// unlike Android.
		/// </summary>
		public virtual void StartActivityForResult (Type activityType, int requestCode) => StartActivity (new Intent (this, activityType));
		public void StartActivity (Type type) => StartActivity (new Intent (this, type));
		public void RunOnUiThread (Action action) { if (Android.OS.Looper.MainLooper.IsCurrentThread) action (); else new Android.OS.Handler (Android.OS.Looper.MainLooper).Post (action); }
		/// <summary>
		/// Runs at once on the calling thread, unlike Android, which posts to the UI thread when
		/// called from another thread.
		/// </summary>
		public void RunOnUiThread (Java.Lang.IRunnable runnable) => runnable.Run ();
		public virtual void InvalidateOptionsMenu () => OptionsMenuInvalidated?.Invoke (this);
		/// <summary>The options menu is built: the activity's items (the fragment activity adds its fragments').</summary>
		protected virtual void CreateOptionsMenu (IMenu menu) => OnCreateOptionsMenu (menu);
		/// <summary>
		/// No permission prompt is shown and OnRequestPermissionsResult is never called, unlike
		/// Android, which always reports a result.
		/// </summary>
		public void RequestPermissions (string [] permissions, int requestCode) { }
		public virtual bool MoveTaskToBack (bool nonRoot) => true;
		public void OverridePendingTransition (int enterAnim, int exitAnim) { }
		public void SetTheme (int resid) { }
	}

	public partial class Dialog : IDialogInterface
	{
		public Dialog (Context context) { Context = context; }
		public Dialog (Context context, int themeResId) { Context = context; }
		public Context? Context { get; }
		public bool IsShowing { get; private set; }
		public virtual Window? Window => null;
		public virtual void Show () => IsShowing = true;
		/// <summary>
		/// DismissEvent is never raised here, unlike Android, and Cancel raises no CancelEvent
		/// either.
		/// </summary>
		public virtual void Dismiss () => IsShowing = false;
		public virtual void Cancel () => Dismiss ();
		public virtual void Hide () => IsShowing = false;
		public virtual void SetContentView (int layoutResID) { }
		public virtual void SetContentView (View view) { }
		public virtual void SetCancelable (bool flag) { }
		public virtual void SetCanceledOnTouchOutside (bool cancel) { }
		public virtual void SetTitle (string? title) { }
		/// <summary>
		/// Always null here, unlike Android, which finds views in the dialog's content.
		/// </summary>
		public virtual T? FindViewById<T> (int id) where T : View => null;
		public event EventHandler? DismissEvent;
		public event EventHandler? CancelEvent;
	}

	public partial class AlertDialog : Dialog
	{
		protected AlertDialog (Context context) : base (context) { }

		public partial class Builder : Java.Lang.Object
		{
			readonly Context context;
			public Builder (Context context) { this.context = context; }
			public Builder (Context context, int themeResId) { this.context = context; }
			public Builder SetTitle (string? title) => this;
			public Builder SetMessage (string? message) => this;
			public Builder SetCancelable (bool cancelable) => this;
			public Builder SetView (View? view) => this;
			public Builder SetPositiveButton (string? text, EventHandler<DialogClickEventArgs>? handler) => this;
			public Builder SetNegativeButton (string? text, EventHandler<DialogClickEventArgs>? handler) => this;
			public Builder SetNeutralButton (string? text, EventHandler<DialogClickEventArgs>? handler) => this;
			public AlertDialog Create () => new AlertDialog (context);
			public AlertDialog Show () { var dialog = Create (); dialog.Show (); return dialog; }
		}
	}


	public partial class NotificationManager : Java.Lang.Object
	{
		public void Notify (int id, Notification? notification) { }
		public void Notify (string? tag, int id, Notification? notification) { }
		public void Cancel (int id) { }
		public void CancelAll () { }
		public void CreateNotificationChannel (NotificationChannel channel) { }
	}

	public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

	public partial class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, string? name, [GeneratedEnum] NotificationImportance importance) { Id = id; }
		public string Id { get; }
		public string? Description { get; set; }
	}

	public partial class Notification : Java.Lang.Object
	{
		public const string ExtraTitle = "android.title";
		public const string ExtraText = "android.text";
		public Bundle Extras { get; } = new Bundle ();
	}

	[Flags]
	public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000, Immutable = 0x04000000 }

	public sealed partial class PendingIntent : Java.Lang.Object
	{
		PendingIntent (Intent intent) { Intent = intent; }
		public Intent Intent { get; }
		public static PendingIntent GetActivity (Context? context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent (intent);
		public static PendingIntent GetBroadcast (Context? context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent (intent);
	}
}
