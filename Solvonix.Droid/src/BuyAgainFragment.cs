/*
 * Shows the buy-again screen from fragment_buy_again for BuyAgainViewModel; its presentation
 * attributes name MainViewModel and set ModalPresentation to false, and OnCreate only calls the
 * base.
 */
using Android.OS;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    [ModalPresentation(false)]
    public class BuyAgainFragment : BaseFragment<BuyAgainViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_buy_again;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
