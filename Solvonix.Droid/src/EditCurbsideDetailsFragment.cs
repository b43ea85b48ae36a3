using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// The curbside vehicle details (brand, style, colour), pushed over the curbside status screen
    /// by its edit command.
    /// </summary>
    [PushPresentation(typeof(FragmentContainerViewModel), false, true, true)]
    public class EditCurbsideDetailsFragment : BaseFragment<EditCurbsideDetailsViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_edit_curbside_details;
    }
}
