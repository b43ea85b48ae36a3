// Stand-in for Xamarin.AndroidX.Core (androidx.core content, resources, app, view; not served here): the compat
// helpers forward to the platform stand-in (colours and drawables from the context's resources, fonts as the default
// typeface); accessibility delegates are kept but no screen reader calls them.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Core.Content
{
	public partial class ContextCompat : Java.Lang.Object
	{
		public static int GetColor (Context? context, int id) => (context ?? Android.App.Application.Context)?.Resources.GetColor (id).ToArgb () ?? 0;
		public static Drawable? GetDrawable (Context? context, int id) => (context ?? Android.App.Application.Context)?.Resources.GetDrawable (id);
		public static Android.Content.Res.ColorStateList? GetColorStateList (Context? context, int id) => context?.Resources.GetColorStateList (id);
		public static int CheckSelfPermission (Context? context, string permission) => (int) (context?.CheckSelfPermission (permission) ?? Android.Content.PM.Permission.Granted);
		public static void StartActivity (Context? context, Intent intent, Android.OS.Bundle? options) => context?.StartActivity (intent);
	}

	public partial class FileProvider : Android.Content.ContentProvider
	{
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse ($"content://{authority}{file.AbsolutePath}");
	}
}
