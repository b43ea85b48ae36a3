// Stand-in for Mono.Android (Java.Util, not served here): a plain peer of java.util.UUID.
using System;
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/UUID", DoNotGenerateAcw = true)]
	public sealed partial class UUID : Java.Lang.Object
	{
		internal UUID (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
