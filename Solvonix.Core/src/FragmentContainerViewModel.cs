/*
 * Relays a selected pet image through the messenger, publishing the image string, its
 * absolute-path flag and this view model as sender.
 */
using MvvmCross.Navigation;

namespace Solvonix.Core
{
    public class FragmentContainerViewModel : BaseViewModel
    {
        public FragmentContainerViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        public void OnPetImageSelected(string image, bool isAbsolutePath)
        {
            Messenger.Publish(new PetImageSelectedMessage(this, image, isAbsolutePath));
        }
    }
}
