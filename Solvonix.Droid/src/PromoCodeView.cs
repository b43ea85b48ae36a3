/*
 * A RelativeLayout for a promo code whose accessibility delegate labels the standard click action
 * as removing the code. Every constructor attaches the delegate, including the JNI-handle one. The
 * one- and two-argument constructors chain into the three-argument one, so the delegate can be set
 * up to three times, and the last one set stays.
 */
using System;
using Android.Content;
using Android.Util;
using AndroidX.Core.View.Accessibility;
using AndroidX.Core.View;

namespace Solvonix.Droid
{
	using Android.Content.Res;

	using AndroidX.Core.Content.Resources;
    using Android.Runtime;
    using System.ComponentModel;
    using Android.Widget;

    [DesignTimeVisible(true)]
    [Register("solvonix.droid.PromoCodeView")]
    public class PromoCodeView : RelativeLayout {
        protected PromoCodeView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
			ViewCompat.SetAccessibilityDelegate(this, new PromoCodeAccessibilityDelegate());
		}

        public PromoCodeView(Context context) : this(context, null)
		{
			ViewCompat.SetAccessibilityDelegate(this, new PromoCodeAccessibilityDelegate());

		}

		public PromoCodeView(Context context, IAttributeSet attrs) : this(context, attrs, Android.Resource.Attribute.TextViewStyle)
		{
			ViewCompat.SetAccessibilityDelegate(this, new PromoCodeAccessibilityDelegate());

		}

		public PromoCodeView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			// Obtains the FontTextView attributes and recycles them without reading any value.
			TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.FontTextView, defStyle, 0);
			
			a.Recycle();

			ViewCompat.SetAccessibilityDelegate(this, new PromoCodeAccessibilityDelegate());

		}

		public PromoCodeView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			ViewCompat.SetAccessibilityDelegate(this, new PromoCodeAccessibilityDelegate());		
		}
	}

	public class PromoCodeAccessibilityDelegate : AccessibilityDelegateCompat
	{
		public override void OnInitializeAccessibilityNodeInfo(Android.Views.View host, AccessibilityNodeInfoCompat info)
		{
			base.OnInitializeAccessibilityNodeInfo(host, info);

			// Id 16 is the standard click action, so this labels the existing click rather than
			// adding a new action.
			info.AddAction(new AccessibilityNodeInfoCompat.AccessibilityActionCompat(16, "remove promo code"));
		}
	}
}
