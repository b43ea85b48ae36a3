/*
 * Strips the native date picker's background, margins and padding and shows a fixed placeholder
 * text when the renderer first gets an element.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms.Platform.Android;

namespace Solvonix.Droid.Renderers
{
    public class CustomDatePickerRenderer : DatePickerRenderer
    {
        public CustomDatePickerRenderer(Context context) : base(context)
        {
        }

        public static void Init()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            // Only runs when there was no previous element, so this styling is applied once on
            // first attachment, not when the element is swapped.
            if (e.OldElement == null)
            {
                Control.Background = null;
                Control.Text = "MM/DD/YY";
                ViewGroup.MarginLayoutParams layoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                layoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = layoutParams;
                Control.LayoutParameters = layoutParams;
                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);
            }
        }
    }
}
