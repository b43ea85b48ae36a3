// Stand-in for Mono.Android (Android.Graphics, Android.Graphics.Drawables; not served here): colours, rectangles
// and matrices compute as Android's do; bitmaps hold their size and the image bytes they were decoded from (no
// pixels): scaling or drawing one onto a canvas's bitmap hands the bytes on, compressing writes them; nothing else draws.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	public partial struct Color : IEquatable<Color>
	{
		readonly int argb;
		public Color (int argb) { this.argb = argb; }
		public Color (byte r, byte g, byte b) : this (r, g, b, 255) { }
		public Color (int r, int g, int b) : this (r, g, b, 255) { }
		public Color (int r, int g, int b, int a) { argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }
		public byte A => (byte) (argb >> 24);
		public byte R => (byte) (argb >> 16);
		public byte G => (byte) (argb >> 8);
		public byte B => (byte) argb;
		public int ToArgb () => argb;
		public static Color Argb (int alpha, int red, int green, int blue) => new Color (red, green, blue, alpha);
		public static Color Rgb (int red, int green, int blue) => new Color (red, green, blue);
		/// <summary>
		/// Only hex is read here: a colour name such as "red" throws FormatException, and any
		/// length but 6 is kept as given, so "#abc" gives 0x00000ABC. Android accepts names and
		/// rejects other lengths.
		/// </summary>
		public static Color ParseColor (string colorString)
		{
			var hex = colorString.TrimStart ('#');
			var value = Convert.ToUInt32 (hex, 16);
			return new Color ((int) (hex.Length == 6 ? 0xff000000 | value : value));
		}
		public static int GetAlphaComponent (int color) => (color >> 24) & 255;
		public static int GetRedComponent (int color) => (color >> 16) & 255;
		public static int GetGreenComponent (int color) => (color >> 8) & 255;
		public static int GetBlueComponent (int color) => color & 255;
		public static Color Transparent => new Color (0);
		public static Color Black => new Color (unchecked ((int) 0xff000000));
		public static Color White => new Color (unchecked ((int) 0xffffffff));
		public static Color Red => new Color (unchecked ((int) 0xffff0000));
		public static Color Green => new Color (unchecked ((int) 0xff00ff00));
		public static Color Blue => new Color (unchecked ((int) 0xff0000ff));
		public static Color Gray => new Color (unchecked ((int) 0xff888888));
		public static Color LightGray => new Color (unchecked ((int) 0xffcccccc));
		public static Color DarkGray => new Color (unchecked ((int) 0xff444444));
		public static Color Yellow => new Color (unchecked ((int) 0xffffff00));
		public bool Equals (Color other) => argb == other.argb;
		public override bool Equals (object? obj) => obj is Color c && Equals (c);
		public override int GetHashCode () => argb;
		public static bool operator == (Color a, Color b) => a.argb == b.argb;
		public static bool operator != (Color a, Color b) => a.argb != b.argb;
		public static implicit operator int (Color c) => c.argb;
		public override string ToString () => $"#{(uint) argb:X8}";
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public enum Format { Unknown = 0, Rgba8888 = 1, Rgbx8888 = 2, Rgb888 = 3, Rgb565 = 4, Translucent = -3, Transparent = -2, Opaque = -1 }

	public partial class Typeface : Java.Lang.Object
	{
		Typeface (TypefaceStyle style) { Style = style; }
		public TypefaceStyle Style { get; }
		public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
		public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;
		public static Typeface Default => new Typeface (TypefaceStyle.Normal);
		public static Typeface DefaultBold => new Typeface (TypefaceStyle.Bold);
		public static Typeface SansSerif => new Typeface (TypefaceStyle.Normal);
		public static Typeface Monospace => new Typeface (TypefaceStyle.Normal);
		public static Typeface Create (Typeface? family, [GeneratedEnum] TypefaceStyle style) => new Typeface (style);
		public static Typeface Create (string? familyName, [GeneratedEnum] TypefaceStyle style) => new Typeface (style);
		public static Typeface CreateFromAsset (Android.Content.Res.AssetManager? mgr, string? path) => new Typeface (TypefaceStyle.Normal);
		public static Typeface CreateFromFile (string? path) => new Typeface (TypefaceStyle.Normal);
	}

	public partial class Point : Java.Lang.Object
	{
		public Point () { }
		public Point (int x, int y) { X = x; Y = y; }
		public int X { get; set; }
		public int Y { get; set; }
	}

	public partial class PointF : Java.Lang.Object
	{
		public PointF () { }
		public PointF (float x, float y) { X = x; Y = y; }
		public float X { get; set; }
		public float Y { get; set; }
	}

	public sealed partial class Rect : Java.Lang.Object
	{
		public Rect () { }
		public Rect (int left, int top, int right, int bottom) { Set (left, top, right, bottom); }
		public Rect (Rect? r) { if (r != null) Set (r.Left, r.Top, r.Right, r.Bottom); }
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width () => Right - Left;
		public int Height () => Bottom - Top;
		public int CenterX () => (Left + Right) / 2;
		public int CenterY () => (Top + Bottom) / 2;
		public void Set (int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public bool Contains (int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;
		public void Offset (int dx, int dy) { Left += dx; Right += dx; Top += dy; Bottom += dy; }
	}

	public partial class RectF : Java.Lang.Object
	{
		public RectF () { }
		public RectF (float left, float top, float right, float bottom) { Set (left, top, right, bottom); }
		public RectF (Rect r) : this (r.Left, r.Top, r.Right, r.Bottom) { }
		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }
		public float Width () => Right - Left;
		public float Height () => Bottom - Top;
		public float CenterX () => (Left + Right) / 2;
		public float CenterY () => (Top + Bottom) / 2;
		public void Set (float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	public partial class Paint : Java.Lang.Object
	{
		public Paint () { }
		public Paint ([GeneratedEnum] PaintFlags flags) { }
		public Color Color { get; set; }
		public int Alpha { get; set; } = 255;
		public float StrokeWidth { get; set; }
		public float TextSize { get; set; }
		public bool AntiAlias { get; set; }
		public bool FakeBoldText { get; set; }
		public Typeface? Typeface { get; set; }
		public Typeface? SetTypeface (Typeface? typeface) { Typeface = typeface; return typeface; }
		public Style? GetStyle () => style;
		Style? style;
		public void SetStyle (Style? style) => this.style = style;
		public void SetTextAlign (Align? align) { }
		public Align? TextAlign { get; set; }
		public Cap? StrokeCap { get; set; }
		public void SetStrokeCap (Cap? cap) => StrokeCap = cap;
		public Shader? SetShader (Shader? shader) => shader;
		public ColorFilter? SetColorFilter (ColorFilter? filter) => filter;
		public Xfermode? SetXfermode (Xfermode? xfermode) => xfermode;
		public void SetARGB (int a, int r, int g, int b) => Color = Color.Argb (a, r, g, b);
		public void SetShadowLayer (float radius, float dx, float dy, int shadowColor) { }
		/// <summary>
		/// Width is half the text size per character whatever the typeface, so 4 characters at size
		/// 20 give 40, while Android measures the glyphs.
		/// </summary>
		public float MeasureText (string? text) => (text?.Length ?? 0) * TextSize * 0.5f;
		public void GetTextBounds (string? text, int start, int end, Rect? bounds) => bounds?.Set (0, 0, (int) MeasureText (text?.Substring (start, end - start)), (int) TextSize);
		public partial class Style : Java.Lang.Enum
		{
			Style () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static Style Fill { get; } = new Style ();
			public static Style Stroke { get; } = new Style ();
			public static Style FillAndStroke { get; } = new Style ();
		}
		public partial class Align : Java.Lang.Enum
		{
			Align () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static Align Left { get; } = new Align ();
			public static Align Center { get; } = new Align ();
			public static Align Right { get; } = new Align ();
		}
		public partial class Cap : Java.Lang.Enum
		{
			Cap () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static Cap Butt { get; } = new Cap ();
			public static Cap Round { get; } = new Cap ();
			public static Cap Square { get; } = new Cap ();
		}
	}

	[Flags] public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32 }

	public partial class Canvas : Java.Lang.Object
	{
		public Canvas () { }
		readonly Bitmap? bitmap;
		public Canvas (Bitmap bitmap) { Width = bitmap.Width; Height = bitmap.Height; this.bitmap = bitmap; }
		public int Width { get; }
		public int Height { get; }
		public void DrawColor (Color color) { }
		public void DrawColor (Color color, PorterDuff.Mode? mode) { }
		public void DrawRect (Rect r, Paint paint) { }
		public void DrawRect (RectF rect, Paint paint) { }
		public void DrawRect (float left, float top, float right, float bottom, Paint paint) { }
		public void DrawRoundRect (RectF rect, float rx, float ry, Paint paint) { }
		public void DrawRoundRect (float left, float top, float right, float bottom, float rx, float ry, Paint paint) { }
		public void DrawCircle (float cx, float cy, float radius, Paint paint) { }
		public void DrawOval (RectF oval, Paint paint) { }
		public void DrawLine (float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawLines (float [] pts, Paint paint) { }
		public void DrawPath (Path path, Paint paint) { }
		public void DrawText (string text, float x, float y, Paint paint) { }
		/// <summary>
		/// Hands the source bitmap's bytes to the canvas's bitmap whatever the position, instead of
		/// compositing pixels as Android does.
		/// </summary>
		public void DrawBitmap (Bitmap bitmap, float left, float top, Paint? paint) { if (this.bitmap != null) this.bitmap.Data = bitmap.Data; }
		public void DrawBitmap (Bitmap bitmap, Rect? src, Rect dst, Paint? paint) { }
		public void DrawBitmap (Bitmap bitmap, Rect? src, RectF dst, Paint? paint) { }
		public void DrawBitmap (Bitmap bitmap, Matrix matrix, Paint? paint) { }
		public void DrawArc (RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) { }
		/// <summary>
		/// Always 1 here, where Android returns the count of saved states.
		/// </summary>
		public int Save () => 1;
		public void Restore () { }
		public void Translate (float dx, float dy) { }
		public void Rotate (float degrees) { }
		public void Scale (float sx, float sy) { }
		public bool ClipRect (Rect rect) => true;
		public bool ClipPath (Path path) => true;
	}

	public partial class Path : Java.Lang.Object
	{
		public void MoveTo (float x, float y) { }
		public void LineTo (float x, float y) { }
		public void Close () { }
		public void Reset () { }
		public void AddRoundRect (RectF rect, float rx, float ry, Direction? dir) { }
		public void AddRoundRect (RectF rect, float [] radii, Direction? dir) { }
		public void AddCircle (float x, float y, float radius, Direction? dir) { }
		public partial class Direction : Java.Lang.Enum
		{
			Direction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static Direction Cw { get; } = new Direction ();
			public static Direction Ccw { get; } = new Direction ();
		}
	}

	/// <summary>A 3x3 matrix; the post/pre operations compose as Android's.</summary>
	public partial class Matrix : Java.Lang.Object
	{
		float [] m = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
		public Matrix () { }
		public Matrix (Matrix? src) { if (src != null) m = (float []) src.m.Clone (); }
		static float [] Mul (float [] a, float [] b)
		{
			var r = new float [9];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					r [i * 3 + j] = a [i * 3] * b [j] + a [i * 3 + 1] * b [3 + j] + a [i * 3 + 2] * b [6 + j];
			return r;
		}
		static float [] Rotation (float degrees, float px, float py)
		{
			var rad = degrees * Math.PI / 180;
			float c = (float) Math.Cos (rad), s = (float) Math.Sin (rad);
			return new [] { c, -s, px - c * px + s * py, s, c, py - s * px - c * py, 0, 0, 1 };
		}
		public bool PostRotate (float degrees) { m = Mul (Rotation (degrees, 0, 0), m); return true; }
		public bool PostRotate (float degrees, float px, float py) { m = Mul (Rotation (degrees, px, py), m); return true; }
		public bool PreRotate (float degrees) { m = Mul (m, Rotation (degrees, 0, 0)); return true; }
		public bool PostScale (float sx, float sy) { m = Mul (new [] { sx, 0, 0, 0, sy, 0, 0, 0, 1f }, m); return true; }
		public bool PostScale (float sx, float sy, float px, float py) { m = Mul (new [] { sx, 0, px - sx * px, 0, sy, py - sy * py, 0, 0, 1f }, m); return true; }
		public bool PreScale (float sx, float sy) { m = Mul (m, new [] { sx, 0, 0, 0, sy, 0, 0, 0, 1f }); return true; }
		public void SetScale (float sx, float sy) => m = new [] { sx, 0, 0, 0, sy, 0, 0, 0, 1f };
		public bool PostTranslate (float dx, float dy) { m = Mul (new [] { 1, 0, dx, 0, 1, dy, 0, 0, 1f }, m); return true; }
		public void SetTranslate (float dx, float dy) => m = new [] { 1, 0, dx, 0, 1, dy, 0, 0, 1f };
		public void SetRotate (float degrees) => m = Rotation (degrees, 0, 0);
		public void Reset () => m = new float [] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
		public void Set (Matrix? src) { if (src != null) m = (float []) src.m.Clone (); else Reset (); }
		public void GetValues (float [] values) => Array.Copy (m, values, 9);
		public void SetValues (float [] values) => Array.Copy (values, m, 9);
		public bool IsIdentity => m [0] == 1 && m [1] == 0 && m [2] == 0 && m [3] == 0 && m [4] == 1 && m [5] == 0;
		/// <summary>
		/// Leaves the rectangle unchanged, while Android maps it through the matrix.
		/// </summary>
		public bool MapRect (RectF rect) => true;
		public const int MscaleX = 0, MskewX = 1, MtransX = 2, MskewY = 3, MscaleY = 4, MtransY = 5;
	}

	public partial class Shader : Java.Lang.Object
	{
		public partial class TileMode : Java.Lang.Enum
		{
			TileMode () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static TileMode Clamp { get; } = new TileMode ();
			public static TileMode Repeat { get; } = new TileMode ();
			public static TileMode Mirror { get; } = new TileMode ();
		}
		public void SetLocalMatrix (Matrix? localM) { }
	}

	public partial class BitmapShader : Shader
	{
		public BitmapShader (Bitmap bitmap, Shader.TileMode tileX, Shader.TileMode tileY) { }
	}

	public partial class LinearGradient : Shader
	{
		public LinearGradient (float x0, float y0, float x1, float y1, int [] colors, float []? positions, Shader.TileMode tile) { }
		public LinearGradient (float x0, float y0, float x1, float y1, Color color0, Color color1, Shader.TileMode tile) { }
	}

	public partial class ColorFilter : Java.Lang.Object { }

	public partial class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter (Color color, PorterDuff.Mode mode) { }
	}

	public partial class Xfermode : Java.Lang.Object { }

	public partial class PorterDuffXfermode : Xfermode
	{
		public PorterDuffXfermode (PorterDuff.Mode mode) { }
	}

	public partial class PorterDuff : Java.Lang.Object
	{
		public sealed partial class Mode : Java.Lang.Enum
		{
			Mode () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static Mode SrcAtop { get; } = new Mode ();
			public static Mode SrcIn { get; } = new Mode ();
			public static Mode SrcOver { get; } = new Mode ();
			public static Mode Multiply { get; } = new Mode ();
			public static Mode Clear { get; } = new Mode ();
			public static Mode DstIn { get; } = new Mode ();
		}
	}

	/// <summary>A bitmap of a size, without pixels; Data is the encoded image it came from.</summary>
	public sealed partial class Bitmap : Java.Lang.Object, Android.OS.IParcelable
	{
		Bitmap (int width, int height) { Width = width; Height = height; }
		public int Width { get; }
		public int Height { get; }
		internal byte []? Data;
		/// <summary>
		/// Counts four bytes per pixel whatever the config, so 1080 by 1920 gives 8294400, while
		/// Android counts 2 per pixel for Rgb565.
		/// </summary>
		public int ByteCount => Width * Height * 4;
		public bool IsRecycled { get; private set; }
		public void Recycle () => IsRecycled = true;
		/// <summary>
		/// Writes the bytes the bitmap was decoded from and ignores format and quality, while
		/// Android encodes the pixels.
		/// </summary>
		public bool Compress (CompressFormat format, int quality, System.IO.Stream stream) { stream.Write (Data ?? new byte [0]); return true; }
		/// <summary>
		/// Writes nothing to the stream, unlike Android, which encodes the bitmap into it.
		/// </summary>
		public System.Threading.Tasks.Task<bool> CompressAsync (CompressFormat format, int quality, System.IO.Stream stream) => System.Threading.Tasks.Task.FromResult (true);
		public Bitmap Copy (Config config, bool isMutable) => new Bitmap (Width, Height);
		public void EraseColor (Color c) { }
		public int GetPixel (int x, int y) => 0;
		public static Bitmap CreateBitmap (int width, int height, Config config) => new Bitmap (width, height);
		public static Bitmap CreateBitmap (Bitmap source) => new Bitmap (source.Width, source.Height);
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height) => new Bitmap (width, height);
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix? m, bool filter) => new Bitmap (width, height);
		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap (dstWidth, dstHeight) { Data = src.Data };
		internal static Bitmap Of (int width, int height, byte []? data = null) => new Bitmap (width, height) { Data = data };

		public sealed partial class CompressFormat : Java.Lang.Enum
		{
			CompressFormat () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static CompressFormat Jpeg { get; } = new CompressFormat ();
			public static CompressFormat Png { get; } = new CompressFormat ();
			public static CompressFormat Webp { get; } = new CompressFormat ();
		}

		public sealed partial class Config : Java.Lang.Enum
		{
			Config () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static Config Argb8888 { get; } = new Config ();
			public static Config Rgb565 { get; } = new Config ();
			public static Config Alpha8 { get; } = new Config ();
		}
	}

	/// <summary>Decoding reads no pixels: a bitmap comes back for bytes (keeping them) or a file that exists (its size unknown, 1x1).</summary>
	public partial class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap? DecodeByteArray (byte []? data, int offset, int length) => data == null || length == 0 ? null : Bitmap.Of (1, 1, data [offset..(offset + length)]);
		/// <summary>
		/// Returns null without filling OutWidth and OutHeight, which Android sets when decoding
		/// bounds only.
		/// </summary>
		public static Bitmap? DecodeByteArray (byte []? data, int offset, int length, Options? opts) => opts?.InJustDecodeBounds == true ? null : DecodeByteArray (data, offset, length);
		public static System.Threading.Tasks.Task<Bitmap?> DecodeByteArrayAsync (byte []? data, int offset, int length) => System.Threading.Tasks.Task.FromResult (DecodeByteArray (data, offset, length));
		public static System.Threading.Tasks.Task<Bitmap?> DecodeByteArrayAsync (byte []? data, int offset, int length, Options? opts) => System.Threading.Tasks.Task.FromResult (DecodeByteArray (data, offset, length, opts));
		public static Bitmap? DecodeFile (string? pathName) => System.IO.File.Exists (pathName) ? Bitmap.Of (1, 1) : null;
		public static Bitmap? DecodeFile (string? pathName, Options? opts) => opts?.InJustDecodeBounds == true ? null : DecodeFile (pathName);
		public static System.Threading.Tasks.Task<Bitmap?> DecodeFileAsync (string? pathName) => System.Threading.Tasks.Task.FromResult (DecodeFile (pathName));
		public static System.Threading.Tasks.Task<Bitmap?> DecodeFileAsync (string? pathName, Options? opts) => System.Threading.Tasks.Task.FromResult (DecodeFile (pathName, opts));
		public static Bitmap? DecodeStream (System.IO.Stream? stream) => stream == null ? null : Bitmap.Of (1, 1);
		public static Bitmap? DecodeResource (Android.Content.Res.Resources? res, int id) => Bitmap.Of (1, 1);

		public partial class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
			public bool InMutable { get; set; }
			public Bitmap.Config? InPreferredConfig { get; set; }
		}
	}

	public partial class Camera : Java.Lang.Object { }
}
