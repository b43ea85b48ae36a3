/*
 * Replaces the Android renderer for every Xamarin.Forms Button so that native buttons show their
 * text in the case it was given rather than in all capitals.
 */
using System;
using Android.Content;
using Android.Widget;
using Solvonix.Core;
using Solvonix.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Xamarin.Forms.Button), typeof(CustomButtonRenderer))]
namespace Solvonix.Droid
{
    public class CustomButtonRenderer : ButtonRenderer
    {
        public CustomButtonRenderer(Context context) : base(context)
        {

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            try
            {
                base.OnElementChanged(e);
                if (Control != null)
                {
                    // This runs only after the base handler has run, and only when a native
                    // control exists.
                    Control.SetAllCaps(false);
                }
            }
            catch (Exception ex) { }
        }
    }
}
