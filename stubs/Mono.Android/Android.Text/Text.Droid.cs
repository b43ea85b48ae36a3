// Stand-in for Mono.Android (Android.Text, .Style, .Method; not served here): spannable text keeps its characters
// and spans; Html.FromHtml drops the tags (keeping the text), turns <a href> into URLSpans and hands tags it does not
// know to the caller's tag handler.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
		TextFlagCapCharacters = 4096, TextFlagCapWords = 8192, TextFlagCapSentences = 16384, TextFlagAutoCorrect = 32768,
		TextFlagAutoComplete = 65536, TextFlagMultiLine = 131072, TextFlagNoSuggestions = 524288,
		TextVariationUri = 16, TextVariationEmailAddress = 32, TextVariationPersonName = 96, TextVariationPostalAddress = 112,
		TextVariationPassword = 128, TextVariationVisiblePassword = 144, TextVariationWebEmailAddress = 208,
		NumberFlagSigned = 4096, NumberFlagDecimal = 8192, NumberVariationPassword = 16,
	}

	[Flags] public enum SpanTypes { InclusiveExclusive = 17, InclusiveInclusive = 18, ExclusiveExclusive = 33, ExclusiveInclusive = 34 }
	[Flags] public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }

	public partial interface ISpanned : Java.Lang.ICharSequence
	{
		int GetSpanStart (Java.Lang.Object? tag);
		int GetSpanEnd (Java.Lang.Object? tag);
		SpanTypes GetSpanFlags (Java.Lang.Object? tag);
		Java.Lang.Object []? GetSpans (int start, int end, Java.Lang.Class? type);
	}

	public partial interface ISpannable : ISpanned
	{
		void SetSpan (Java.Lang.Object? what, int start, int end, [GeneratedEnum] SpanTypes flags);
		void RemoveSpan (Java.Lang.Object? what);
	}

	public partial interface IEditable : ISpannable
	{
		void Clear ();
		IEditable? Append (Java.Lang.ICharSequence? text);
		IEditable? Replace (int st, int en, Java.Lang.ICharSequence? text);
	}

	// The binding's string forms of the interface's char-sequence methods.
	public static partial class IEditableExtensions
	{
		public static IEditable? Append (this IEditable self, string? text) => self.Append (text == null ? null : new Java.Lang.String (text));
		public static IEditable? Replace (this IEditable self, int st, int en, string? text) => self.Replace (st, en, text == null ? null : new Java.Lang.String (text));
	}

	/// <summary>Characters and spans (what, start, end, flags); GetSpans answers the spans of a Java class in a range.</summary>
	public partial class SpannableStringBuilder : Java.Lang.Object, IEditable
	{
		protected readonly System.Text.StringBuilder text;
		protected readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)> ();

		public SpannableStringBuilder () { text = new System.Text.StringBuilder (); }
		public SpannableStringBuilder (string? text) { this.text = new System.Text.StringBuilder (text ?? ""); }
		public SpannableStringBuilder (Java.Lang.ICharSequence? text)
		{
			this.text = new System.Text.StringBuilder (text?.ToString () ?? "");
			if (text is SpannableStringBuilder s) spans.AddRange (s.spans);
		}
		public static SpannableStringBuilder ValueOf (Java.Lang.ICharSequence? source) => source as SpannableStringBuilder ?? new SpannableStringBuilder (source);

		public int Length () => text.Length;
		public char CharAt (int index) => text [index];
		public override string ToString () => text.ToString ();
		public IEnumerator<char> GetEnumerator () => text.ToString ().GetEnumerator ();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => GetEnumerator ();

		/// <summary>
		/// No range check here, so a start or end outside the text, or an end before the start, is
		/// stored as given; Android throws an IndexOutOfBoundsException.
		/// </summary>
		public void SetSpan (Java.Lang.Object? what, int start, int end, [GeneratedEnum] SpanTypes flags)
		{
			if (what == null) return;
			RemoveSpan (what);
			spans.Add ((what, start, end, flags));
		}
		public void RemoveSpan (Java.Lang.Object? what) => spans.RemoveAll (s => ReferenceEquals (s.what, what));
		public int GetSpanStart (Java.Lang.Object? tag) => spans.FirstOrDefault (s => ReferenceEquals (s.what, tag)) is var s && s.what != null ? s.start : -1;
		public int GetSpanEnd (Java.Lang.Object? tag) => spans.FirstOrDefault (s => ReferenceEquals (s.what, tag)) is var s && s.what != null ? s.end : -1;
		public SpanTypes GetSpanFlags (Java.Lang.Object? tag) => spans.FirstOrDefault (s => ReferenceEquals (s.what, tag)).flags;
		public Java.Lang.Object []? GetSpans (int start, int end, Java.Lang.Class? type)
			=> spans.Where (s => s.start < end && s.end > start || s.start == start && start == end)
				.Where (s => type?.ManagedType == null || type.ManagedType.IsInstanceOfType (s.what))
				.Select (s => s.what).ToArray ();
		public void Clear () { text.Clear (); spans.Clear (); }
		public IEditable? Append (Java.Lang.ICharSequence? t) { text.Append (t?.ToString ()); return this; }
		public SpannableStringBuilder Append (string? t) { text.Append (t); return this; }
		public SpannableStringBuilder Append (Java.Lang.ICharSequence? t, Java.Lang.Object? what, [GeneratedEnum] SpanTypes flags)
		{
			var start = text.Length;
			text.Append (t?.ToString ());
			SetSpan (what, start, text.Length, flags);
			return this;
		}
		/// <summary>
		/// Only the characters change; spans keep their offsets, while Android shifts spans past
		/// the replaced range.
		/// </summary>
		public IEditable? Replace (int st, int en, Java.Lang.ICharSequence? t) { text.Remove (st, en - st).Insert (st, t?.ToString ()); return this; }
	}

	public partial class SpannableString : SpannableStringBuilder, ISpannable
	{
		public SpannableString (string? source) : base (source) { }
		public SpannableString (Java.Lang.ICharSequence? source) : base (source) { }
		public static new SpannableString ValueOf (Java.Lang.ICharSequence? source) => source as SpannableString ?? new SpannableString (source);
	}

	/// <summary>Tags are dropped and entities decoded; each <a href> becomes a URLSpan over its text; br and p break lines.</summary>
	public partial class Html : Java.Lang.Object
	{
		public static ISpanned FromHtml (string? source) => FromHtml (source, FromHtmlOptions.ModeLegacy);
		public static ISpanned FromHtml (string? source, [GeneratedEnum] FromHtmlOptions flags) => FromHtml (source, flags, null, null);
		public static ISpanned FromHtml (string? source, IImageGetter? imageGetter, ITagHandler? tagHandler) => FromHtml (source, FromHtmlOptions.ModeLegacy, imageGetter, tagHandler);
		/// <summary>
		/// imageGetter is never called and img tags yield nothing here, unlike Android, which asks
		/// the getter for each image.
		/// </summary>
		public static ISpanned FromHtml (string? source, [GeneratedEnum] FromHtmlOptions flags, IImageGetter? imageGetter, ITagHandler? tagHandler)
		{
			// Text between tags is decoded and appended; br and the end of p/div break the line; <a href> spans a URLSpan
			// over its text; tags Android handles itself (inline styles, img) are dropped; any other tag goes to the tag
			// handler, as Android's does, with the text built so far.
			var result = new SpannableStringBuilder ();
			var html = source ?? "";
			int pos = 0, linkStart = -1;
			string? href = null;
			foreach (Match m in Regex.Matches (html, @"<\s*(/?)\s*([a-zA-Z][a-zA-Z0-9]*)([^>]*)>")) {
				result.Append (System.Net.WebUtility.HtmlDecode (html.Substring (pos, m.Index - pos)));
				pos = m.Index + m.Length;
				bool closing = m.Groups [1].Value == "/";
				var tag = m.Groups [2].Value.ToLowerInvariant ();
				switch (tag) {
				case "br":
					result.Append ("\n");
					break;
				case "p": case "div":
					if (closing) result.Append ("\n");
					break;
				case "a":
					if (!closing) {
						var h = Regex.Match (m.Groups [3].Value, @"href\s*=\s*[""']([^""']*)[""']", RegexOptions.IgnoreCase);
						href = h.Success ? System.Net.WebUtility.HtmlDecode (h.Groups [1].Value) : null;
						linkStart = result.Length ();
					} else if (href != null && linkStart >= 0) {
						result.SetSpan (new Android.Text.Style.URLSpan (href), linkStart, result.Length (), SpanTypes.ExclusiveExclusive);
						href = null; linkStart = -1;
					}
					break;
				case "b": case "strong": case "i": case "em": case "u": case "span": case "font": case "big": case "small":
				case "sub": case "sup": case "s": case "strike": case "del": case "tt": case "img": case "cite": case "dfn":
				case "h1": case "h2": case "h3": case "h4": case "h5": case "h6": case "blockquote": case "html": case "body":
					break;
				default:
					tagHandler?.HandleTag (!closing, tag, result, null);
					break;
				}
			}
			result.Append (System.Net.WebUtility.HtmlDecode (html.Substring (pos)));
			return result;
		}
		static string Plain (string html) => System.Net.WebUtility.HtmlDecode (Regex.Replace (html, "<[^>]*>", ""));
		/// <summary>
		/// Only the plain text is encoded and every span is lost; Android writes tags for the
		/// spans.
		/// </summary>
		public static string ToHtml (ISpanned? text) => System.Net.WebUtility.HtmlEncode (text?.ToString () ?? "");

		public partial interface IImageGetter : IJavaObject { Android.Graphics.Drawables.Drawable? GetDrawable (string? source); }
		public partial interface ITagHandler : IJavaObject { void HandleTag (bool opening, string? tag, IEditable? output, Org.Xml.Sax.IXMLReader? xmlReader); }
	}

	public partial interface ITextWatcher : Android.Runtime.IJavaObject
	{
		void AfterTextChanged (IEditable? s);
		void BeforeTextChanged (Java.Lang.ICharSequence? s, int start, int count, int after);
		void OnTextChanged (Java.Lang.ICharSequence? s, int start, int before, int count);
	}

	public partial interface IInputFilter : IJavaObject
	{
		Java.Lang.ICharSequence? FilterFormatted (Java.Lang.ICharSequence? source, int start, int end, ISpanned? dest, int dstart, int dend);
	}

	public partial class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
	{
		public InputFilterLengthFilter (int max) { Max = max; }
		public int Max { get; }
		/// <summary>
		/// Always null, so nothing is cut to Max; Android's LengthFilter trims input that would go
		/// past Max.
		/// </summary>
		public Java.Lang.ICharSequence? FilterFormatted (Java.Lang.ICharSequence? source, int start, int end, ISpanned? dest, int dstart, int dend) => null;
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (Java.Lang.ICharSequence? text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}

	public class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs (IEditable? editable) { Editable = editable; }
		public IEditable? Editable { get; }
	}

	public partial class TextPaint : Android.Graphics.Paint
	{
		public TextPaint () { }
		public int LinkColor { get; set; }
		public bool UnderlineText { get; set; }
		/// <summary>
		/// Copies nothing here; Android copies every setting of src into this paint.
		/// </summary>
		public void Set (TextPaint? src) { }
	}

	public static partial class TextUtils
	{
		public static bool IsEmpty (string? str) => string.IsNullOrEmpty (str);
		public static bool IsEmpty (Java.Lang.ICharSequence? str) => str == null || str.Length () == 0;
		public partial class TruncateAt : Java.Lang.Enum
		{
			TruncateAt () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
			public static TruncateAt End { get; } = new TruncateAt ();
			public static TruncateAt Middle { get; } = new TruncateAt ();
			public static TruncateAt Start { get; } = new TruncateAt ();
			public static TruncateAt Marquee { get; } = new TruncateAt ();
		}
	}
}
