/*
 * Forwards each pinch event's scale factor to ImageCropView.ScaleCropper. Returning true makes the
 * next factor relative to this event.
 */
using Android.Views;

namespace Solvonix.Droid
{
	public class ScaleListener : ScaleGestureDetector.SimpleOnScaleGestureListener
	{
		readonly ImageCropView _view;

		public ScaleListener(ImageCropView view)
		{
			_view = view;
		}

		public override bool OnScale(ScaleGestureDetector detector)
		{
			_view.ScaleCropper(detector.ScaleFactor);
			return true;
		}
	}
}
