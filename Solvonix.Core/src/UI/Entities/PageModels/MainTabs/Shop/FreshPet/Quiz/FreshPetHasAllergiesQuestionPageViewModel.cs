using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.UI.Entities.Interfaces.Common;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop.FreshPet.Quiz
{
    /// <summary>
    /// The model of the quiz question FreshPetHasAllergiesQuestionPage, which is in no folder of this version. Written from
    /// its caller (BaseFreshPetQuizViewModel, which navigates to it): it is the base quiz question.
    /// </summary>
    public class FreshPetHasAllergiesQuestionPageViewModel : BaseFreshPetQuizViewModel
    {
        public FreshPetHasAllergiesQuestionPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IStaticDataService staticDataService)
            : base(navigatingViewModelHelper, staticDataService)
        {
        }
    }
}
