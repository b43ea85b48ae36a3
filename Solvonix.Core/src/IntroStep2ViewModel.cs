using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    /// <summary>
    /// Onboarding step after the pet type (IntroStep1ViewModel): the pet's name, the one step of the
    /// flow that sets it, then the breed step (IntroStep3ViewModel) with the same PetParameter.
    /// </summary>
    public class IntroStep2ViewModel : BaseIntroStepViewModel
    {
        IMvxCommand _goNextCommand;

        public IntroStep2ViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            PetNameEntry = new EntryCellViewModel(strings.PET_NAME, NotNullRule, GoNextCommand) { MaxLength = 50 };
        }

        public EntryCellViewModel PetNameEntry { get; set; }

        public IMvxCommand GoNextCommand => _goNextCommand ?? (_goNextCommand = new MvxAsyncCommand(DoGoNext));

        Task DoGoNext()
        {
            // An empty name keeps the user on this step, as the pet save needs one.
            if (!this.HasValidEntries())
                return Task.CompletedTask;

            Parameter.Pet.Name = PetNameEntry.Value;
            return NavigationService.Navigate(typeof(IntroStep3ViewModel), Parameter);
        }

        IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg) =>
            arg.NotNull().NotEmpty();
    }
}
