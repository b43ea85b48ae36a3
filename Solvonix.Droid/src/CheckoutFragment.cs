/*
 * Shows the checkout view model as a modal recycler-view page with a back button. On creation it
 * subscribes the view model, switches the window to pan mode for the soft keyboard, and listens
 * for a messaging-center notice that makes the list scroll to its last item. The view model's
 * SignInVisible flows through a binding into ShouldShowSignInButton, whose setter invalidates the
 * options menu so OnCreateOptionsMenu adds or leaves out the sign-in item. Back press pops to the
 * root and disposes the view model, and OnDestroy unsubscribes the notice and puts the keyboard
 * mode back to resize.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using AndroidX.RecyclerView.Widget;
using Solvonix.Core;
using Xamarin.Forms;
using AndroidX.Core.Content;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class CheckoutFragment : BaseRecyclerViewFragment<CheckoutViewModel>, IFragmentShowsBackButton
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel.Subscribe();
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            // The sender type and the key string must match the Unsubscribe call in OnDestroy
            // exactly, or the subscription stays live after the fragment is gone.
            MessagingCenter.Subscribe<CheckoutAccountCellViewModel>(this, "CreateAccountCellLayoutChanged", OnCreateAccountCellLayoutChanged);
        }

        async void OnCreateAccountCellLayoutChanged(CheckoutAccountCellViewModel vm)
        {
            // Waits 100 ms before scrolling. The scroll itself goes through RunOnUiThread, so the
            // view work runs on the UI thread whichever thread the method resumes on.
            await System.Threading.Tasks.Task.Delay(100);
            Activity.RunOnUiThread(() =>
            {
                var recyclerView = View.FindViewById<VerticalRecyclerView>(Resource.Id.CheckoutRecyclerView);
                // Targets the last index, so with 5 list items it scrolls to position 4.
                recyclerView.SmoothScrollToPosition(ViewModel.ListItems.Count - 1);
            });
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var bindingSet = this.CreateBinding(this);
            // Every change of SignInVisible goes through the ShouldShowSignInButton setter, which
            // rebuilds the menu.
            bindingSet.For(p => p.ShouldShowSignInButton).To<CheckoutViewModel>(vm => vm.SignInVisible).Apply();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // The menu is rebuilt on each invalidation, so the sign-in item is inflated and wired
            // only while the flag is true.
            if (ShouldShowSignInButton)
            {
                inflater.Inflate(Resource.Menu.sign_in_menu, menu);
                SetupSigninHandler(menu, ViewModel.SignInCommand);
            }
        }

        bool _shouldShowSignInButton;
        public bool ShouldShowSignInButton
        {
            get => _shouldShowSignInButton;
            set
            {
                _shouldShowSignInButton = value;
                // Invalidates the options menu on every set, even when the value is unchanged.
                UpdateSignInButton();
            }
        }

        private void UpdateSignInButton()
        {
            Activity.InvalidateOptionsMenu();
        }

        protected override int FragmentId => Resource.Layout.CheckoutView;
        /// <summary>
        /// Builds a new adapter each time the property is read, passing the activity as its
        /// context.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new CheckoutAdapter((IMvxAndroidBindingContext)BindingContext, Activity);
        protected override bool EnablePullToRefresh => true;
        protected override Android.Graphics.Color RecyclerBackgroundColor => new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.WarmGrayBackground));

        private class CheckoutAdapter : MvvmCross.DroidX.RecyclerView.MvxRecyclerAdapter
        {
            readonly Android.Content.Context _context;
            public CheckoutAdapter(IMvxAndroidBindingContext bindingContext, Android.Content.Context context)
                : base(bindingContext)
            {
                _context = context;
            }
        }

        public override bool OnBackPressed()
        {
            Presenter.Current.PopToRoot();
            // The view model is disposed and then cleared. The false return leaves the back press
            // for the base handling as well.
            ViewModel?.Dispose();
            ViewModel = null;
            return false;
        }

        public bool ShowsBackButton => true;

        public override void OnDestroy()
        {
            MessagingCenter.Unsubscribe<CheckoutAccountCellViewModel>(this, "CreateAccountCellLayoutChanged");
            base.OnDestroy();
            // Runs after base.OnDestroy and undoes the AdjustPan set in OnCreate.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }
    }
}
