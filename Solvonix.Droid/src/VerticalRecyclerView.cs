using Android.Content;
using Android.Util;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace Solvonix.Droid
{
	//Use of DesignTimeVisible attribute copied from here: http://stackoverflow.com/questions/19078156/android-custom-view-is-not-visible-in-layout-editor
	// This allows us to render the view in both desktop (for ease) and mobile formats
	[global::System.ComponentModel.DesignTimeVisible(true)]
	[global::Android.Runtime.Register("solvonix.droid.VerticalRecyclerView")]
	public class VerticalRecyclerView: MvxRecyclerView
	{
		public VerticalRecyclerView(System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
		{
            Setup();
		}

		public VerticalRecyclerView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
            Setup();
		}

		public VerticalRecyclerView(Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
            Setup();
		}

		/// <summary>
		/// Runs from every constructor, including the JNI one, so lists created from layouts and
		/// from Java get the same vertical layout and template selector.
		/// </summary>
		private void Setup()
		{
			// Tells the list that item changes never change its own size, which lets it skip a
			// relayout.
			HasFixedSize = true;
			SetLayoutManager(new VerticalLinearLayoutManager(Context));
            ItemTemplateSelector = new ItemTemplateSelector();
		}
	}
}
