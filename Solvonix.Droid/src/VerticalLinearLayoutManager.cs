/*
 * A vertical, non-reversed LinearLayoutManager with smooth scrollbar sizing, whichever constructor
 * builds it.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;

namespace Solvonix.Droid
{
	public class VerticalLinearLayoutManager : LinearLayoutManager
	{
		public VerticalLinearLayoutManager(System.IntPtr handle, JniHandleOwnership transfer)
			: base(handle, transfer)
		{
            // Setup runs after every constructor, so instances built from XML attributes or a
            // native handle also end up vertical and not reversed.
            Setup();
		}

		public VerticalLinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base(context, attrs, defStyleAttr, defStyleRes)
		{
            Setup();
		}

		public VerticalLinearLayoutManager(Context context)
			: base(context, Vertical, false)
		{
			Setup();
		}

		private void Setup()
		{
			Orientation = Vertical;
			ReverseLayout = false;
			SmoothScrollbarEnabled = true;			
		}
	}
}
