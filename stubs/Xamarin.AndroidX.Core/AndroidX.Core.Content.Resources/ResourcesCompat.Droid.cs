// Stand-in for Xamarin.AndroidX.Core (androidx.core content, resources, app, view; not served here): the compat
// helpers forward to the platform stand-in (colours and drawables from the context's resources, fonts as the default
// typeface); accessibility delegates are kept but no screen reader calls them.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Core.Content.Resources
{
	public sealed partial class ResourcesCompat : Java.Lang.Object
	{
		public static Typeface? GetFont (Context? context, int id) => Typeface.Default;
		public static Drawable? GetDrawable (Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme? theme) => res.GetDrawable (id);
		public static int GetColor (Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme? theme) => res.GetColor (id).ToArgb ();
	}
}
