/*
 * Shows the modal web view model in a modal with a transparent background, reusing the base web
 * view fragment with its own layout.
 */
using Solvonix.Core;
using MvvmCross.Presenters.Attributes;

namespace Solvonix.Droid
{
    [ModalPresentation(useTransparentBackground: true)]
    public class ModalWebViewFragment : BaseWebViewFragment<ModalWebViewViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_modal_web_view;
    }
}
