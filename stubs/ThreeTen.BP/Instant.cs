// Stand-in for the ThreeTen backport binding (org.threeten.bp.Instant, not served here): a plain peer.
using System;
using Android.Runtime;

namespace ThreeTen.BP
{
	[Register ("org/threeten/bp/Instant", DoNotGenerateAcw = true)]
	public sealed partial class Instant : Java.Lang.Object
	{
		internal Instant (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
