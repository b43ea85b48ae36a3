/*
 * A LinearLayout that sets ClipToOutline in every constructor, so its children are drawn only
 * inside its outline, which by default comes from its background.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Solvonix.Droid
{
	/// <summary>
	/// A LinearLayout that clips its children to its outline.
	/// </summary>
	public class LinearLayoutClip : LinearLayout
	{
		public LinearLayoutClip(Context context) : base(context)
		{
			Initialize();
		}

		public LinearLayoutClip(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public LinearLayoutClip(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
			ClipToOutline = true;
		}
	}
}
