// Stand-in for Mono.Android (Android.OS, not served here): bundles keep their values; Build answers a fixed
// description of the stand-in device (API 29); handlers run posted work at once on the caller's thread.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS.Storage
{
	public partial class StorageManager : Java.Lang.Object { }
}
