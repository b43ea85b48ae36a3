using Android.OS;
using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Online grooming booking, opened from the spa club and the grooming appointments. Pushed within the
    /// main stack, using the shared layout id; the presenter shows GroomingViewXFViewModel's page in it.
    /// </summary>
    [ModalPresentation(false)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class GroomingFragment : BaseFragment<GroomingViewModel>
    {
        protected override int FragmentId => Resource.Layout.xf_container;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
