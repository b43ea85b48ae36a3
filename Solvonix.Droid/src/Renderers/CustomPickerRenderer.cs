/*
 * Strips the native background from Xamarin.Forms pickers on Android by giving the native control
 * a new GradientDrawable with a zero-width, transparent stroke. This runs each time the element
 * changes, once the base renderer has created a native control; while Control is still null
 * nothing is replaced.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Solvonix.Droid.Renderers
{
    public class CustomPickerRenderer : PickerRenderer
    {
        private readonly Context _context;

        public CustomPickerRenderer(Context context) : base(context)
        {
            _context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                var gd = new GradientDrawable();
                gd.SetStroke(0, Android.Graphics.Color.Transparent);
                Control.SetBackground(gd);
            }
        }
    }
}
