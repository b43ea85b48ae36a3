// Stand-in for Mono.Android (Java.Lang, not served here): strings and runnables carry their managed values; the
// runtime's Exit ends the process as Java's would.
using System;
using Android.Runtime;

namespace Java.Util
{
	public partial class Locale : Java.Lang.Object
	{
		Locale (string tag) { Tag = tag; }
		public string Tag { get; }
		public string Country => Tag.Contains ('-') ? Tag.Substring (Tag.IndexOf ('-') + 1) : "";
		public string Language => Tag.Split ('-') [0];
		public static Locale Us => new Locale ("en-US");
		public static Locale Default => new Locale (System.Globalization.CultureInfo.CurrentCulture.Name);
	}

	public partial class Date : Java.Lang.Object
	{
		public Date () : this (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ()) { }
		public Date (long date) { Time = date; }
		public long Time { get; set; }
	}
}
