// Stand-in for Mono.Android (Android.Util, not served here): unit conversion with the stand-in display's metrics
// (density 2.625, as a 420 dpi phone); Log writes to the console.
using System;
using Android.Runtime;

namespace Android.Util
{
	public partial interface IAttributeSet : IJavaObject
	{
		int AttributeCount { get; }
		string? GetAttributeName (int index);
		string? GetAttributeValue (int index);
		string? GetAttributeValue (string? namespaceUri, string? name);
		int GetAttributeIntValue (string? namespaceUri, string? attribute, int defaultValue);
		bool GetAttributeBooleanValue (string? namespaceUri, string? attribute, bool defaultValue);
		int GetAttributeResourceValue (string? namespaceUri, string? attribute, int defaultValue);
	}

	/// <summary>The attributes of a view inflated from a layout that sets none (views made on demand get this set).</summary>
	public sealed class EmptyAttributeSet : Java.Lang.Object, IAttributeSet
	{
		public static EmptyAttributeSet Instance { get; } = new EmptyAttributeSet ();
		public int AttributeCount => 0;
		public string? GetAttributeName (int index) => null;
		public string? GetAttributeValue (int index) => null;
		public string? GetAttributeValue (string? namespaceUri, string? name) => null;
		public int GetAttributeIntValue (string? namespaceUri, string? attribute, int defaultValue) => defaultValue;
		public bool GetAttributeBooleanValue (string? namespaceUri, string? attribute, bool defaultValue) => defaultValue;
		public int GetAttributeResourceValue (string? namespaceUri, string? attribute, int defaultValue) => defaultValue;
	}

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

	public partial class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; } = 2.625f;
		public int DensityDpi { get; set; } = 420;
		public float ScaledDensity { get; set; } = 2.625f;
		public int WidthPixels { get; set; } = 1080;
		public int HeightPixels { get; set; } = 1920;
		public float Xdpi { get; set; } = 420;
		public float Ydpi { get; set; } = 420;
	}

	public partial class TypedValue : Java.Lang.Object
	{
		public int Data { get; set; }
		public int ResourceId { get; set; }
		public int Type { get; set; }
		public static float ApplyDimension ([GeneratedEnum] ComplexUnitType unit, float value, DisplayMetrics? metrics)
		{
			// Null metrics fall back to the default display here; Android throws a
			// NullPointerException.
			var m = metrics ?? new DisplayMetrics ();
			return unit switch {
				ComplexUnitType.Px => value,
				ComplexUnitType.Dip => value * m.Density,
				ComplexUnitType.Sp => value * m.ScaledDensity,
				ComplexUnitType.Pt => value * m.Xdpi / 72f,
				ComplexUnitType.In => value * m.Xdpi,
				ComplexUnitType.Mm => value * m.Xdpi / 25.4f,
				_ => 0,
			};
		}
	}

	public sealed partial class Size : Java.Lang.Object
	{
		public Size (int width, int height) { Width = width; Height = height; }
		public int Width { get; }
		public int Height { get; }
	}

	public partial class SparseArray : Java.Lang.Object
	{
		readonly System.Collections.Generic.SortedDictionary<int, Java.Lang.Object?> items = new System.Collections.Generic.SortedDictionary<int, Java.Lang.Object?> ();
		public void Put (int key, Java.Lang.Object? value) => items [key] = value;
		public Java.Lang.Object? Get (int key) => items.TryGetValue (key, out var v) ? v : null;
		public int Size () => items.Count;
	}

	public sealed partial class Log
	{
		/// <summary>
		/// Always returns 0; Android's Log returns the number of bytes written.
		/// </summary>
		static int Write (string level, string? tag, string? msg) { Console.Error.WriteLine ($"{level}/{tag}: {msg}"); return 0; }
		public static int Debug (string? tag, string? msg) => Write ("D", tag, msg);
		public static int Info (string? tag, string? msg) => Write ("I", tag, msg);
		public static int Warn (string? tag, string? msg) => Write ("W", tag, msg);
		public static int Error (string? tag, string? msg) => Write ("E", tag, msg);
		public static int Verbose (string? tag, string? msg) => Write ("V", tag, msg);
		public static int Debug (string? tag, string format, params object [] args) => Write ("D", tag, string.Format (format, args));
		public static int Info (string? tag, string format, params object [] args) => Write ("I", tag, string.Format (format, args));
		public static int Error (string? tag, string format, params object [] args) => Write ("E", tag, string.Format (format, args));
		public static int Warn (string? tag, string format, params object [] args) => Write ("W", tag, string.Format (format, args));
		public static int WriteLine ([GeneratedEnum] LogPriority priority, string? tag, string? msg) => Write (priority.ToString (), tag, msg);
	}

	public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }
}
