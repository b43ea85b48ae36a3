// Stand-in for the ElnoNix push/messaging SDK (packages com.elnonix.reactive, .remotedata, .util; not served here):
// plain peers of the base classes and values the binding parts use.
using System;
using Android.Runtime;

namespace ElnoNix.Reactive
{
	[Register ("com/elnonix/reactive/Subscription", DoNotGenerateAcw = true)]
	public partial class Subscription : Java.Lang.Object
	{
		protected Subscription (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace ElnoNix.RemoteData
{
	[Register ("com/elnonix/remotedata/RemoteData", DoNotGenerateAcw = true)]
	public partial class RemoteData : Java.Lang.Object
	{
		protected RemoteData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("com/elnonix/remotedata/RemoteDataPayload", DoNotGenerateAcw = true)]
	public partial class RemoteDataPayload : Java.Lang.Object
	{
		protected RemoteDataPayload (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace ElnoNix.Util
{
	[Register ("com/elnonix/util/DataManager", DoNotGenerateAcw = true)]
	public abstract partial class DataManager : Java.Lang.Object
	{
		protected DataManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected abstract void OnCreate (Android.Database.Sqlite.SQLiteDatabase db);
	}
}
