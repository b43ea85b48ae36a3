/*
 * A font text view for phone numbers. The constructors chain into the three-argument one, which
 * reads the FontTextView attributes for font, strikethrough and underline, then attaches an
 * accessibility delegate. That delegate labels the click action so assistive services announce it
 * as calling the number.
 */
using System;
using Android.Content;
using Android.Util;
using AndroidX.Core.View;
using AndroidX.Core.View.Accessibility;
using Android.Views.Accessibility;

namespace Solvonix.Droid
{
	using Android.Content.Res;
	using Android.Graphics;

	using AndroidX.Core.Content.Resources;
	using System.ComponentModel;
    using Android.Runtime;

    [DesignTimeVisible(true)]
    [Register("solvonix.droid.PhoneNumberView")]
	public class PhoneNumberView : FontTextView {

        protected PhoneNumberView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
           
        }

        public PhoneNumberView(Context context) : this(context, null)
		{
		}

		/// <summary>
		/// Falls back to the platform text view style attribute as the default style.
		/// </summary>
		public PhoneNumberView(Context context, IAttributeSet attrs) : this(context, attrs, Android.Resource.Attribute.TextViewStyle)
		{
		}

		public PhoneNumberView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.FontTextView, defStyle, 0);
			
			SetFont(attrs, a);

			bool isStrike = a.GetBoolean(Resource.Styleable.FontTextView_is_strikethrough, false);
			if (isStrike) {
				PaintFlags = PaintFlags.StrikeThruText;
			}

			bool isUnderline = a.GetBoolean(Resource.Styleable.FontTextView_is_underline, false);
			if (isUnderline) {
				PaintFlags = PaintFlags.UnderlineText;
			}

			// Releases the typed array, so this must come after every read from it.
			a.Recycle();

			ViewCompat.SetAccessibilityDelegate(this, new PhoneNumberAccessibilityDelegate());
		}
	}

	public class PhoneNumberAccessibilityDelegate : AccessibilityDelegateCompat
	{
		public override void OnInitializeAccessibilityNodeInfo(Android.Views.View host, AccessibilityNodeInfoCompat info)
		{
			base.OnInitializeAccessibilityNodeInfo(host, info);

			// Id 16 is the standard click action. Adding it with a label gives the click a spoken
			// description rather than creating a new action.
			info.AddAction(new AccessibilityNodeInfoCompat.AccessibilityActionCompat(16, "call phone number"));
		}
	}
}
