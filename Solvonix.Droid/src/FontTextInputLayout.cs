/*
 * A Material TextInputLayout that applies a font asset named by the customFont attribute of the
 * shared FontTextView styleable when it is inflated. With no such attribute the layout keeps its
 * existing typeface, unlike the edit text, which falls back to a resource font.
 */
using System;
using Android.Content;
using Android.Util;
using AndroidX.Core.Content;
using Google.Android.Material.TextField;

namespace Solvonix.Droid
{
    public class FontTextInputLayout : TextInputLayout
    {
        protected FontTextInputLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public FontTextInputLayout(Context context) : this(context, null)
        {
        }

        /// <summary>
        /// XML inflation uses this constructor, and it passes the edit-text default style
        /// attribute, so EditTextStyle theme values feed the styled attributes read below.
        /// </summary>
        public FontTextInputLayout(Context context, IAttributeSet attrs) : this(context, attrs,
            Android.Resource.Attribute.EditTextStyle)
        {
            
        }

        public FontTextInputLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.FontTextView, defStyle, 0);
            var asset = a.GetString(Resource.Styleable.FontTextView_customFont);

            SetCustomFont(asset);

            a.Recycle();
        }

        private void SetCustomFont(string asset)
        {
            if (asset == null)
            {
                return;
            }

            // FontManager resolves the asset name against the app's assets, and the result
            // replaces the layout's typeface.
            Typeface = FontManager.GetFont(asset, Context.Assets);
        }
    }
}
