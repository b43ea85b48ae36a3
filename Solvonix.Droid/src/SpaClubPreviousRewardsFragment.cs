/*
 * Lists previous spa club rewards in a recycler view from BaseRecyclerViewFragment, with
 * pull-to-refresh turned off and an almost_white background. The bound PreviousRewardsText becomes
 * the activity title in title case.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.SwipeRefreshLayout.Widget;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel))]
    public class SpaClubPreviousRewardsFragment : BaseRecyclerViewFragment<SpaClubPreviousRewardsViewModel>
    {
        string _previousRewardsText;
        public string PreviousRewardsText {
            get { return _previousRewardsText; }
            // An empty or null text leaves the current activity title unchanged.
            set
            {
                _previousRewardsText = value;
                if (!string.IsNullOrEmpty(_previousRewardsText))
                {
                    baseMvxActivity.SetTitle(_previousRewardsText.ToTitleCase());
                }
            }
        }

        /// <summary>
        /// An expression-bodied property, so each read builds a new adapter over the fragment's
        /// binding context.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter =>
            new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);

        protected override bool EnablePullToRefresh => false;

        protected override Color RecyclerBackgroundColor => new Color(AndroidX.Core.Content.ContextCompat.GetColor(Activity, Resource.Color.almost_white));

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Bound after base.OnViewCreated, so the view model and binding context are ready.
            var set = this.CreateBindingSet<SpaClubPreviousRewardsFragment, SpaClubPreviousRewardsViewModel>();

            set.Bind(this).For(p => p.PreviousRewardsText).To(vm => vm.PreviousRewardsText);

            set.Apply();
        }
    }
}
