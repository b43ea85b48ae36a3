// Stand-in for Mono.Android (Android.Graphics, Android.Graphics.Drawables; not served here): colours, rectangles
// and matrices compute as Android's do; bitmaps hold their size and the image bytes they were decoded from (no
// pixels): scaling or drawing one onto a canvas's bitmap hands the bytes on, compressing writes them; nothing else draws.
using System;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	public abstract partial class Drawable : Java.Lang.Object
	{
		protected Drawable () { }
		protected Drawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Rect Bounds { get; set; } = new Rect ();
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public virtual int Alpha { get; set; } = 255;
		public virtual bool IsVisible => true;
		public virtual void SetBounds (int left, int top, int right, int bottom) => Bounds = new Rect (left, top, right, bottom);
		public virtual void SetColorFilter (Color color, PorterDuff.Mode mode) { }
		public virtual void SetColorFilter (ColorFilter? colorFilter) { }
		public virtual void SetTint (int tintColor) { }
		public virtual void SetTintList (Android.Content.Res.ColorStateList? tint) { }
		public virtual void ClearColorFilter () { }
		public virtual void SetAlpha (int alpha) => Alpha = alpha;
		/// <summary>
		/// Draws nothing here, where Android paints the drawable onto the canvas.
		/// </summary>
		public virtual void Draw (Canvas canvas) { }
		public virtual int Opacity => -3;
		public virtual Drawable Mutate () => this;
		public virtual Drawable.ConstantState? GetConstantState () => null;
		public virtual void InvalidateSelf () { }
		public partial interface ICallback : Android.Runtime.IJavaObject { }
		public abstract partial class ConstantState : Java.Lang.Object
		{
			public abstract Drawable NewDrawable ();
		}
	}

	public partial class ColorDrawable : Drawable
	{
		public ColorDrawable () { }
		public ColorDrawable (Color color) { Color = color; }
		public Color Color { get; set; }
	}

	public partial class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Android.Content.Res.Resources? res, Bitmap? bitmap) { Bitmap = bitmap; }
		public BitmapDrawable (Bitmap? bitmap) { Bitmap = bitmap; }
		public Bitmap? Bitmap { get; }
		public override void Draw (Canvas canvas) { if (Bitmap != null) canvas.DrawBitmap (Bitmap, 0, 0, null); }
		public override int IntrinsicWidth => Bitmap?.Width ?? -1;
		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
	}

	public partial class GradientDrawable : Drawable
	{
		public GradientDrawable () { }
		public GradientDrawable (Orientation orientation, int []? colors) { }
		public void SetColor (int argb) { }
		public void SetColor (Color argb) { }
		public void SetColors (int []? colors) { }
		public void SetStroke (int width, Color color) { }
		public void SetStroke (int width, int color) { }
		/// <summary>
		/// The radius is not stored, so CornerRadius keeps its own value, while Android's getter
		/// returns what was set.
		/// </summary>
		public void SetCornerRadius (float radius) { }
		public void SetCornerRadii (float []? radii) { }
		public void SetShape (ShapeType shape) { }
		public float CornerRadius { get; set; }
		public sealed partial class Orientation : Java.Lang.Enum
		{
			Orientation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static Orientation LeftRight { get; } = new Orientation ();
			public static Orientation TopBottom { get; } = new Orientation ();
			public static Orientation RightLeft { get; } = new Orientation ();
			public static Orientation BottomTop { get; } = new Orientation ();
		}
	}

	public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

	public partial class LayerDrawable : Drawable
	{
		public LayerDrawable (Drawable [] layers) { }
	}

	public partial class StateListDrawable : Drawable
	{
		public void AddState (int [] stateSet, Drawable drawable) { }
	}

	public partial class ShapeDrawable : Drawable
	{
		public Paint Paint { get; } = new Paint ();
	}
}
