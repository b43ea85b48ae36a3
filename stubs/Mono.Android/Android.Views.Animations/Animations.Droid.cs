// Stand-in for Mono.Android (Android.Views, not served here): plain views without drawing. A view keeps its
// properties; FindViewById answers the child with that id and creates it on demand (of the type
// asked for) when the layout has none, so activity and fragment code runs through. Inflating a layout gives an empty
// FrameLayout; menus keep their items.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views.Animations
{
	public partial class Animation : Java.Lang.Object
	{
		public long Duration { get; set; }
		public bool FillAfter { get; set; }
	}

	public static partial class AnimationUtils
	{
		public static Animation LoadAnimation (Android.Content.Context? context, int id) => new Animation ();
	}

	public partial class LinearInterpolator : Java.Lang.Object, Android.Animation.ITimeInterpolator { public float GetInterpolation (float input) => input; }
	public partial class AccelerateDecelerateInterpolator : Java.Lang.Object, Android.Animation.ITimeInterpolator { public float GetInterpolation (float input) => input; }
	public partial class DecelerateInterpolator : Java.Lang.Object, Android.Animation.ITimeInterpolator { public float GetInterpolation (float input) => input; }
}
