/*
 * A TextView that reads the shared FontTextView attributes at construction to choose a font,
 * enable copy on long press, and set underline or strike-through paint flags. SetFont takes the
 * typeface from a customFont asset and falls back to the montserrat_semibold resource font. When
 * copying is enabled, the view is its own long-click listener and puts its text on the system
 * clipboard. SetNoUnderlineURLText loads a formatted string resource and swaps its link spans for
 * a nested span that draws links bold, in a fixed color and without underline.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Widget;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using Android.Text;
using Android.Graphics;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Converters;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [global::Android.Runtime.Register("solvonix.droid.fonttextview")]
    public class FontTextView : TextView, View.IOnLongClickListener
    {
        /// <summary>
        /// Used as both the clipboard label and the toast wording; when it is null, both fall back
        /// to the text itself.
        /// </summary>
        private string _copyToClipBoardDesc;

        protected FontTextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public FontTextView(Context context) : this(context, null)
        {  
        }

        public FontTextView(Context context, IAttributeSet attrs) : this(context, attrs, Android.Resource.Attribute.TextViewStyle)
        {
        }

        public FontTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.FontTextView, defStyle, 0);

            SetFont(attrs, a);

            bool copyable = a.GetBoolean(0, false);
            if (copyable)
                SetOnLongClickListener(this);

            var desc = a.GetString(Resource.Styleable.FontTextView_copyToClipBoardDescription);
            if (!string.IsNullOrWhiteSpace(desc))
                _copyToClipBoardDesc = desc;

            var underline = a.GetBoolean(Resource.Styleable.FontTextView_underline, false);
            if (underline)
                PaintFlags |= PaintFlags.UnderlineText;

            var strikeThrough = a.GetBoolean(Resource.Styleable.FontTextView_strikeThrough, false);
            if(strikeThrough)
                PaintFlags |= PaintFlags.StrikeThruText;
            
            a.Recycle();
        }

        protected void SetFont(IAttributeSet attrs, TypedArray a)
        {
            string asset = a.GetString(Resource.Styleable.FontTextView_customFont);
            if (!string.IsNullOrWhiteSpace(asset))
            {
                Typeface = FontManager.GetFont(asset, Context.Assets);
            }

            // This branch applies when customFont gave no typeface and there is no fontFamily
            // attribute. The next check still catches a null typeface even when fontFamily is
            // present.
            if (Typeface == null && !HasAttribute(attrs, "fontFamily"))
            {
                Typeface = Typeface = ResourcesCompat.GetFont(Context, Resource.Font.montserrat_semibold);
            }

            if (Typeface == null)
            {
                Typeface = Typeface = ResourcesCompat.GetFont(Context, Resource.Font.montserrat_semibold);
            }
        }

        private bool HasAttribute(IAttributeSet attrs, string attributeName)
        {
            // A null attribute set makes the loop stop at once and return false.
            for (int i = 0; attrs != null && i < attrs.AttributeCount; i++)
            {
                if (attrs.GetAttributeName(i) == attributeName)
                    return true;
            }

            return false;
        }

        public bool OnLongClick(View v)
        {
            // Blank text returns false, so the long press is not consumed; otherwise the text is
            // copied and true marks the press as handled. For example, with no description and
            // text "ABC123", the clip label is "ABC123" and the toast reads "ABC123 copied to
            // clipboard".
            if (!string.IsNullOrWhiteSpace(Text))
            {
                var clipboard = Context.GetSystemService(Context.ClipboardService) as Android.Content.ClipboardManager;
                clipboard.PrimaryClip = ClipData.NewPlainText(_copyToClipBoardDesc ?? Text, Text);
                Toast.MakeText(Context, $"{_copyToClipBoardDesc ?? Text} copied to clipboard", ToastLength.Short).Show();
                return true;
            }

            return false;
        }

        public void SetNoUnderlineURLText(int resId)
        {
            SpannableStringBuilder stringBuilder = SpannableStringBuilder.ValueOf(Context.GetTextFormatted(resId));
            int color = AndroidX.Core.Content.ContextCompat.GetColor(Context, Resource.Color.green_btn_blue);

            // Collects every URLSpan across the whole text. Each is replaced by the new span over
            // the same start and end, and the old span is removed so only the new one draws.
            Java.Lang.Object[] urlSpans = stringBuilder.GetSpans(0, stringBuilder.Length(), Java.Lang.Class.FromType(typeof(Android.Text.Style.URLSpan)));
            foreach (var urlSpan in urlSpans)
            {
                var noUnderlineSpan = new NoUnderlineURLSpan((urlSpan as global::Android.Text.Style.URLSpan).URL, color);
                stringBuilder.SetSpan(noUnderlineSpan, stringBuilder.GetSpanStart(urlSpan), stringBuilder.GetSpanEnd(urlSpan), SpanTypes.InclusiveExclusive);
                stringBuilder.RemoveSpan(urlSpan);
            }

            // LinkMovementMethod makes the spans respond to taps; without it the links would show
            // but not open.
            MovementMethod = global::Android.Text.Method.LinkMovementMethod.Instance;

            // The Spannable buffer type keeps the replaced spans attached to the view's text.
            SetText(stringBuilder, BufferType.Spannable);
        }

        private class NoUnderlineURLSpan : global::Android.Text.Style.URLSpan
        {
            private readonly int _color;

            public NoUnderlineURLSpan(string url, int color) : base(url)
            {
                _color = color;
            }

            public override void UpdateDrawState(TextPaint ds)
            {
                // The base call sets the link color and underline first. The lines after it
                // override these with the fixed color, no underline and the bold default typeface.
                base.UpdateDrawState(ds);

                ds.LinkColor = _color;
                ds.UnderlineText = false;
                ds.SetTypeface(Typeface.DefaultBold);
            }
        }
    }

   
}
