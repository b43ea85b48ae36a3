/*
 * Lists nutrition rewards in a pull-to-refresh recycler view. The view is backed by an MvvmCross
 * adapter over the fragment's binding context, and the view model reloads each time the fragment
 * resumes.
 */
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Forms.Presenters.Attributes;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel))]
    [ModalPresentation(true)]
    public class FoodClubNutritionRewardsFragment : BaseRecyclerViewFragment<FoodClubNutritionRewardsViewModel>
    {
        protected override int FragmentId => Resource.Layout.FragmentFoodClubNutritionRewards;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        protected override bool EnablePullToRefresh => true;

        public override async void OnResume()
        {
            base.OnResume();
            // The refresh starts after the base resume has run, and OnResume returns to Android at
            // this first await.
            await ViewModel.RefreshViewAsync();
        }
    }
}
