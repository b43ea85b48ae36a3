// Stand-in for Xamarin.AndroidX.Core (androidx.core content, resources, app, view; not served here): the compat
// helpers forward to the platform stand-in (colours and drawables from the context's resources, fonts as the default
// typeface); accessibility delegates are kept but no screen reader calls them.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Core.Content.PM
{
	public partial class PackageInfoCompat : Java.Lang.Object
	{
		public static long GetLongVersionCode (Android.Content.PM.PackageInfo info) => info.LongVersionCode;
	}
}
