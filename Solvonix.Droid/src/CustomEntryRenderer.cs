/*
 * Registers an Android renderer for CustomEntry that keeps the stock Entry behavior but replaces
 * the native edit control's background with a plain transparent color.
 */
using Android.Content;
using Android.Graphics;
using Solvonix.Core;
using Solvonix.Core.UI.Controls.DataEntry;
using Solvonix.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomEntry), typeof(CustomEntryRenderer))]
namespace Solvonix.Droid
{
    public class CustomEntryRenderer : EntryRenderer
    {
        public CustomEntryRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // This runs after base.OnElementChanged because the base call creates Control. The
            // null-conditional skips it when no native control exists.
            Control?.SetBackgroundColor(Android.Graphics.Color.Transparent);
        }
    }
}
