using Android.OS;
using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Legal information, opened from the account tab. Pushed within the main stack, using the shared
    /// layout id; the presenter shows HelpViewXFViewModel's page in it.
    /// </summary>
    [ModalPresentation(false)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class HelpFragment : BaseFragment<HelpViewModel>
    {
        protected override int FragmentId => Resource.Layout.xf_container;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
