// Stand-in for Xamarin.AndroidX.Work.Runtime (androidx.work, not served here): plain peers of the worker base classes;
// without a work manager nothing schedules them.
using System;
using Android.Runtime;

namespace AndroidX.Work
{
	[Register ("androidx/work/WorkerParameters", DoNotGenerateAcw = true)]
	public sealed partial class WorkerParameters : Java.Lang.Object
	{
		internal WorkerParameters (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("androidx/work/ListenableWorker", DoNotGenerateAcw = true)]
	public abstract partial class ListenableWorker : Java.Lang.Object
	{
		protected ListenableWorker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual void OnStopped () { }

		[Register ("androidx/work/ListenableWorker$Result", DoNotGenerateAcw = true)]
		public partial class Result : Java.Lang.Object
		{
			protected Result (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		}
	}

	[Register ("androidx/work/Worker", DoNotGenerateAcw = true)]
	public abstract partial class Worker : ListenableWorker
	{
		protected Worker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract ListenableWorker.Result? DoWork ();
	}

	[Register ("androidx/work/CoroutineWorker", DoNotGenerateAcw = true)]
	public abstract partial class CoroutineWorker : ListenableWorker
	{
		protected CoroutineWorker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract Java.Lang.Object? DoWork (Kotlin.Coroutines.IContinuation? p0);
	}
}
