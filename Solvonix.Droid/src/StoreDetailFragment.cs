/*
 * Shows store details and adds a sign-in toolbar menu only while the bound SignInVisible value is
 * true. Setting ShouldShowSignInButton makes the activity rebuild its options menu, and
 * OnCreateOptionsMenu then reads the flag again.
 */
using System.Dynamic;

using Android.Runtime;
using Android.Views;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;

using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    [ModalPresentation(true)]
    public class StoreDetailFragment : BaseFragment<StoreDetailViewModel>
    {
        private bool _shouldShowSignInButton;
        public bool ShouldShowSignInButton
        {
            get => _shouldShowSignInButton;
            set
            {
                _shouldShowSignInButton = value;
                // The menu is only built in OnCreateOptionsMenu, so a change here needs a rebuild
                // before the button appears or goes away.
                UpdateSignInButton();
            }
        }

        protected override int FragmentId => Resource.Layout.fragment_store_detail;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this, Android never calls this fragment's OnCreateOptionsMenu.
            HasOptionsMenu = true;
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Binds SignInVisible from the binding context to ShouldShowSignInButton, so its
            // setter runs whenever that value changes.
            this.CreateBinding(this)
                .For(p => p.ShouldShowSignInButton)
                .To((CheckoutViewModel vm) => vm.SignInVisible)
                .Apply();
        }

        private void UpdateSignInButton()
        {
            Activity.InvalidateOptionsMenu();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // When the flag is false, nothing is inflated here and the sign-in menu stays hidden.
            if (ShouldShowSignInButton)
            {
                inflater.Inflate(Resource.Menu.web_view_toolbar, menu);
                SetupSigninHandler(menu, ViewModel.SignInCommand);
            }
        }
    }
}
