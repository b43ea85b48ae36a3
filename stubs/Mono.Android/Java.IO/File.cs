// Stand-in for Mono.Android (Java.IO, not served here): a plain peer of java.io.File.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public partial class File : Java.Lang.Object
	{
		protected File (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
