// Stand-in for Xamarin.AndroidX.Room.Runtime (androidx.room, not served here): the base class of Room databases, a plain peer.
using System;
using Android.Runtime;

namespace AndroidX.Room
{
	[Register ("androidx/room/RoomDatabase", DoNotGenerateAcw = true)]
	public abstract partial class RoomDatabase : Java.Lang.Object
	{
		protected RoomDatabase (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
