/*
 * Bound overlay for a scanner screen. It inflates the ScannerOverlay layout through MvvmCross
 * binding and reveals its help layout three seconds after being attached to a window. The delay
 * runs on a background task, and the visibility change is posted back to the UI thread.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Views;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [Register("solvonix.droid.ScannerOverlay")]
	public class ScannerOverlay : MvxFrameControl
	{
		LinearLayout _helpView;
        private Boolean _showCta;
		public ScannerOverlay (Context context, Boolean showCta = true) :
			this (context, null)
		{
            // This is assigned after the chained constructor has run SetupView. The attribute-set
            // constructor never sets it, so overlays built that way never show the help layout.
            _showCta = showCta;
        }

		public ScannerOverlay (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			SetupView ();
		}

		void SetupView ()
		{
			Content = this.AndroidBindingContext.BindingInflate(Resource.Layout.ScannerOverlay, this);
			_helpView = Content.FindViewById<LinearLayout> (Resource.Id.ScannerHelpLayout);
		}

		protected override void OnAttachedToWindow ()
		{
			base.OnAttachedToWindow ();

            if (_showCta)
            {
                // Delay showing the CTA until the scanner can autofocus OK
                Task.Run(async () =>
                {
                    await Task.Delay(3000);
                    ShowHelperView();
                });
            }
        }

		void ShowHelperView ()
		{
			ThreadExtensions.InvokeOnUIThread (this, () => {
				_helpView.Visibility = ViewStates.Visible;
			});
		}
	}
}
