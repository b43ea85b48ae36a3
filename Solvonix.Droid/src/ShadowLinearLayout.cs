/*
 * Extends View directly and adds nothing. All three constructors call an empty Initialize, so it
 * draws, measures and lays out exactly like a base Android View.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;


namespace Solvonix.Droid
{
	public class ShadowLinearLayout: View
	{
		public ShadowLinearLayout (Context context) : base (context)
		{
			Initialize ();
		}

		public ShadowLinearLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public ShadowLinearLayout (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}


		void Initialize ()
		{
		}
	

	}
}
