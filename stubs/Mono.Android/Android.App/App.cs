// Stand-in for Mono.Android (Android.App, not served here): plain peers of the host's application, activity,
// service and dialog classes; lifecycle methods do nothing unless the project overrides them.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public partial class Application : ContextWrapper
	{
		public Application () { }
		protected Application (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public partial class Activity : Android.Views.ContextThemeWrapper
	{
		public Activity () { }
		protected Activity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/app/Dialog", DoNotGenerateAcw = true)]
	public partial class Dialog : Java.Lang.Object
	{
		protected Dialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Flags]
	public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

	public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract partial class Service : ContextWrapper
	{
		protected Service () { }
		protected Service (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract Android.OS.IBinder? OnBind (Intent? intent);
		public virtual void OnDestroy () { }
		/// <summary>
		/// Gives StickyCompatibility here, unlike Android, whose default is Sticky for current
		/// target versions.
		/// </summary>
		public virtual StartCommandResult OnStartCommand (Intent? intent, [GeneratedEnum] StartCommandFlags flags, int startId) => default;
	}
}
