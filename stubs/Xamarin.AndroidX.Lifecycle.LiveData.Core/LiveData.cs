// Stand-in for Xamarin.AndroidX.Lifecycle.LiveData.Core (androidx.lifecycle, not served here): plain peers of
// LiveData and its Observer interface.
using System;
using Android.Runtime;

namespace AndroidX.Lifecycle
{
	[Register ("androidx/lifecycle/LiveData", DoNotGenerateAcw = true)]
	public partial class LiveData : Java.Lang.Object
	{
		protected LiveData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("androidx/lifecycle/Observer", DoNotGenerateAcw = true)]
	public partial interface IObserver : IJavaObject, Java.Interop.IJavaPeerable { }
}
