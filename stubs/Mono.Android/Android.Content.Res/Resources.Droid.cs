// Stand-in for Mono.Android (Android.Content.Res, Android.Content.PM; not served here): resources without a
// resource table (strings answer their own id's name is unknown, so empty; colours 0; sizes from the stand-in
// display's density 2.625), and a package manager that knows only this app.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
	public partial class Resources : Java.Lang.Object
	{
		readonly Context? context;
		public Resources (Context? context) { this.context = context; }
		public static Resources System => new Resources (null);
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { Density = 2.625f, DensityDpi = 420, ScaledDensity = 2.625f, WidthPixels = 1080, HeightPixels = 1920, Xdpi = 420, Ydpi = 420 };
		public Configuration Configuration { get; } = new Configuration ();
		/// <summary>
		/// Every id gives "" here, while Android throws NotFoundException for an id it does not
		/// know.
		/// </summary>
		public virtual string GetString (int id) => "";
		public virtual string GetString (int id, params Java.Lang.Object [] formatArgs) => "";
		public virtual string [] GetStringArray (int id) => Array.Empty<string> ();
		public virtual Java.Lang.ICharSequence GetText (int id) => new Java.Lang.String ("");
		public virtual Color GetColor (int id) => new Color (0);
		public virtual Color GetColor (int id, Theme? theme) => new Color (0);
		public virtual ColorStateList GetColorStateList (int id) => ColorStateList.ValueOf (new Color (0));
		public virtual Drawable GetDrawable (int id) => new ColorDrawable (new Color (0));
		public virtual Drawable GetDrawable (int id, Theme? theme) => new ColorDrawable (new Color (0));
		public virtual float GetDimension (int id) => 0;
		public virtual int GetDimensionPixelSize (int id) => 0;
		public virtual int GetDimensionPixelOffset (int id) => 0;
		public virtual int GetInteger (int id) => 0;
		public virtual bool GetBoolean (int id) => false;
		public virtual int GetIdentifier (string? name, string? defType, string? defPackage) => 0;
		/// <summary>
		/// The id comes back as decimal text, not as Android's "package:type/entry" name.
		/// </summary>
		public virtual string GetResourceName (int resid) => resid.ToString ();
		public virtual string GetResourceEntryName (int resid) => resid.ToString ();
		public virtual System.IO.Stream OpenRawResource (int id) => new System.IO.MemoryStream ();

		public sealed partial class Theme : Java.Lang.Object
		{
			public bool ResolveAttribute (int resid, TypedValue? outValue, bool resolveRefs) => false;
			public TypedArray ObtainStyledAttributes (int [] attrs) => new TypedArray ();
			public TypedArray ObtainStyledAttributes (IAttributeSet? set, int [] attrs, int defStyleAttr, int defStyleRes) => new TypedArray ();
		}
	}

	/// <summary>No attributes were read: each value is the default the caller passes.</summary>
	public partial class TypedArray : Java.Lang.Object
	{
		public int Length () => 0;
		public int IndexCount => 0;
		public bool HasValue (int index) => false;
		public string? GetString (int index) => null;
		public Java.Lang.ICharSequence? GetText (int index) => null;
		public bool GetBoolean (int index, bool defValue) => defValue;
		public int GetInt (int index, int defValue) => defValue;
		public int GetInteger (int index, int defValue) => defValue;
		public float GetFloat (int index, float defValue) => defValue;
		public float GetDimension (int index, float defValue) => defValue;
		public int GetDimensionPixelSize (int index, int defValue) => defValue;
		public int GetDimensionPixelOffset (int index, int defValue) => defValue;
		public int GetResourceId (int index, int defValue) => defValue;
		public Color GetColor (int index, Color defValue) => defValue;
		public Color GetColor (int index, int defValue) => new Color (defValue);
		public ColorStateList? GetColorStateList (int index) => null;
		public Drawable? GetDrawable (int index) => null;
		public void Recycle () { }
	}

	public partial class Configuration : Java.Lang.Object
	{
		public Orientation Orientation { get; set; } = Orientation.Portrait;
		public float FontScale { get; set; } = 1;
		public UiMode UiMode { get; set; }
		public Java.Util.Locale Locale => Java.Util.Locale.Default;
	}

	public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }
	[Flags] public enum UiMode { NightUndefined = 0, NightNo = 16, NightYes = 32, NightMask = 48 }

	public partial class ColorStateList : Java.Lang.Object
	{
		public ColorStateList (int [] []? states, int []? colors) { DefaultColor = colors != null && colors.Length > 0 ? colors [0] : 0; }
		public int DefaultColor { get; }
		public static ColorStateList ValueOf (Color color) => new ColorStateList (null, new [] { color.ToArgb () });
	}

	public sealed partial class AssetManager : Java.Lang.Object
	{
		/// <summary>
		/// Always throws here, so no asset can be read, unlike Android, which opens the named file.
		/// </summary>
		public System.IO.Stream Open (string fileName) => throw new Java.IO.IOException (fileName);
		public string []? List (string path) => Array.Empty<string> ();
	}
}
