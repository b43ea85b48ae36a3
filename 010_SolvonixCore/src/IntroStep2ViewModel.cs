using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    /// <summary>
    /// Onboarding step after the pet type (IntroStep1ViewModel): shows the chosen type and goes on to
    /// the breed step (IntroStep3ViewModel) with the same PetParameter.
    /// </summary>
    public class IntroStep2ViewModel : BaseIntroStepViewModel
    {
        IMvxCommand _goNextCommand;

        public IntroStep2ViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        public IMvxCommand GoNextCommand => _goNextCommand ?? (_goNextCommand = new MvxAsyncCommand(
            () => NavigationService.Navigate(typeof(IntroStep3ViewModel), Parameter)));
    }
}
