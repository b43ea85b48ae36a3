/*
 * Shows the pet selector list in a recycler view with pull-to-refresh and the logo, and reloads
 * its data each time the fragment resumes. Each read of RecyclerViewAdapter builds a new
 * MvxRecyclerAdapter over the binding context.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.Droid;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class PetSelectorListFragment : BaseRecyclerViewFragment<PetSelectorListViewModel>
    {
        protected override int FragmentId => Resource.Layout.PetSelectorListFragment;
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)this.BindingContext);

        protected override bool EnablePullToRefresh => true;
        protected override bool ShouldShowLogo => true;

        /// <summary>
        /// The method is async void because the override must return void. OnResume returns at the
        /// first await while the refresh continues after base.OnResume has finished.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            await this.ViewModel.RefreshDataAsync();
        }
    }
}
