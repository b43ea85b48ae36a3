// Stand-in for Mono.Android (Android.OS, not served here): plain peers of the host's binder and task classes,
// with the invokers GetObject<T> makes for a handle of the interface or abstract class.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/IBinder", DoNotGenerateAcw = true)]
	public partial interface IBinder : IJavaObject, Java.Interop.IJavaPeerable { }

	[Register ("android/os/IBinder", DoNotGenerateAcw = true)]
	internal partial class IBinderInvoker : Java.Lang.Object, IBinder
	{
		public IBinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("android/os/AsyncTask", DoNotGenerateAcw = true)]
	public abstract partial class AsyncTask : Java.Lang.Object
	{
		protected AsyncTask (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected abstract Java.Lang.Object? DoInBackground (params Java.Lang.Object []? @params);
	}

	[Register ("android/os/AsyncTask", DoNotGenerateAcw = true)]
	internal partial class AsyncTaskInvoker : AsyncTask
	{
		public AsyncTaskInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected override Java.Lang.Object? DoInBackground (params Java.Lang.Object []? @params) => null;
	}
}
