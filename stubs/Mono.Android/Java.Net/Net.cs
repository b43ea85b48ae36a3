// Stand-in for Mono.Android (Java.Net, not served here): plain peers of java.net.URL and URLConnection.
using System;
using Android.Runtime;

namespace Java.Net
{
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public sealed partial class URL : Java.Lang.Object
	{
		public URL (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/net/URLConnection", DoNotGenerateAcw = true)]
	public partial class URLConnection : Java.Lang.Object
	{
		protected URLConnection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
