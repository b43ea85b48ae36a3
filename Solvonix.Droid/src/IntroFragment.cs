/*
 * Shows the intro screen with the toolbar hidden. Pressing back moves the whole task to the
 * background instead of leaving the screen, and returning true marks the press as handled.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(false)]
    public class IntroFragment : BaseFragment<IntroViewModel>
    {
        protected override int FragmentId => Resource.Layout.IntroFragment;

        public override bool ShowToolBar => false;

        public override bool OnBackPressed()
        {
            this.Activity.MoveTaskToBack(true);
            return true;
        }
    }

}
