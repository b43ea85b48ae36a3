/*
 * Shows the editable pet selector list in a recycler view with pull-to-refresh and the logo.
 * RecyclerViewAdapter is an expression-bodied property, so each read builds a new
 * MvxRecyclerAdapter over the fragment's binding context.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Core;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.Droid;
using Xamarin.Forms;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Views.ViewModels;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class PetSelectorListEditFragment : BaseRecyclerViewFragment<PetSelectorListEditViewModel>
    {
        protected override int FragmentId => Resource.Layout.PetSelectorListEditFragment;
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)this.BindingContext);

        protected override bool EnablePullToRefresh => true;
        protected override bool ShouldShowLogo => true;
    }
}
