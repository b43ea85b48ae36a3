/*
 * Binds the food club learn-more view model to its layout and pushes it under the main view model.
 */
using MvvmCross.Forms.Presenters.Attributes;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel))]
    public class FoodClubLearnMoreFragment : BaseFragment<FoodClubLearnMoreViewModel>
    {
        protected override int FragmentId => Resource.Layout.FragmentFoodClubLearnMore;
    }
}
