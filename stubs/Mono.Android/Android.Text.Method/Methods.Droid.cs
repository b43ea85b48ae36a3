// Stand-in for Mono.Android (Android.Text, .Style, .Method; not served here): spannable text keeps its characters
// and spans; Html.FromHtml drops the tags (keeping the text) and turns <a href> into URLSpans.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Android.Text.Method
{
	public partial interface IMovementMethod : IJavaObject { }
	public partial interface ITransformationMethod : IJavaObject { }
	public partial interface IKeyListener : IJavaObject { }

	public partial class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public static IMovementMethod Instance { get; } = new LinkMovementMethod ();
	}

	public partial class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod { }

	public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
	{
		public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod ();
	}

	public partial class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
	{
		public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod ();
	}

	public partial class DigitsKeyListener : Java.Lang.Object, IKeyListener
	{
		public static DigitsKeyListener GetInstance (string? accepted) => new DigitsKeyListener ();
	}
}
