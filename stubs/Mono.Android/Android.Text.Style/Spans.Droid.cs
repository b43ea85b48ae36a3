// Stand-in for Mono.Android (Android.Text, .Style, .Method; not served here): spannable text keeps its characters
// and spans; Html.FromHtml drops the tags (keeping the text) and turns <a href> into URLSpans.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Android.Text.Style
{
	public abstract partial class CharacterStyle : Java.Lang.Object
	{
		public abstract void UpdateDrawState (TextPaint? tp);
	}

	public abstract partial class MetricAffectingSpan : CharacterStyle
	{
		public abstract void UpdateMeasureState (TextPaint textPaint);
	}

	public partial class ClickableSpan : CharacterStyle
	{
		public virtual void OnClick (Android.Views.View widget) { }
		public override void UpdateDrawState (TextPaint? ds) { }
	}

	public partial class URLSpan : ClickableSpan
	{
		public URLSpan (string? url) { URL = url; }
		public string? URL { get; }
		public override void OnClick (Android.Views.View widget) { }
	}

	public partial class ForegroundColorSpan : CharacterStyle
	{
		public ForegroundColorSpan (Android.Graphics.Color color) { ForegroundColor = color; }
		public ForegroundColorSpan (int color) { ForegroundColor = color; }
		public int ForegroundColor { get; }
		public override void UpdateDrawState (TextPaint? ds) { if (ds != null) ds.Color = new Android.Graphics.Color (ForegroundColor); }
	}

	public partial class BackgroundColorSpan : CharacterStyle
	{
		/// <summary>
		/// The color is dropped and UpdateDrawState leaves the paint as it is; Android's span sets
		/// the paint's background color.
		/// </summary>
		public BackgroundColorSpan (Android.Graphics.Color color) { }
		public override void UpdateDrawState (TextPaint? ds) { }
	}

	public partial class StyleSpan : MetricAffectingSpan
	{
		public StyleSpan ([GeneratedEnum] Android.Graphics.TypefaceStyle style) { Style = style; }
		public Android.Graphics.TypefaceStyle Style { get; }
		public override void UpdateDrawState (TextPaint? ds) { }
		public override void UpdateMeasureState (TextPaint textPaint) { }
	}

	public partial class UnderlineSpan : CharacterStyle
	{
		public override void UpdateDrawState (TextPaint? ds) { if (ds != null) ds.UnderlineText = true; }
	}

	public partial class StrikethroughSpan : CharacterStyle
	{
		public override void UpdateDrawState (TextPaint? ds) { }
	}

	public partial class RelativeSizeSpan : MetricAffectingSpan
	{
		public RelativeSizeSpan (float proportion) { SizeChange = proportion; }
		public float SizeChange { get; }
		public override void UpdateDrawState (TextPaint? ds) { }
		public override void UpdateMeasureState (TextPaint textPaint) { }
	}

	public partial class AbsoluteSizeSpan : MetricAffectingSpan
	{
		/// <summary>
		/// dip is ignored here; in Android a true value reads size as density-independent pixels.
		/// </summary>
		public AbsoluteSizeSpan (int size, bool dip) { Size = size; }
		public int Size { get; }
		public override void UpdateDrawState (TextPaint? ds) { }
		public override void UpdateMeasureState (TextPaint textPaint) { }
	}

	public partial class TypefaceSpan : MetricAffectingSpan
	{
		public TypefaceSpan (string? family) { Family = family; }
		public string? Family { get; }
		public override void UpdateDrawState (TextPaint? ds) { }
		public override void UpdateMeasureState (TextPaint textPaint) { }
	}

	public partial class ImageSpan : Java.Lang.Object
	{
		public ImageSpan (Android.Graphics.Drawables.Drawable drawable) { }
		public ImageSpan (Android.Content.Context context, int resourceId) { }
	}
}
