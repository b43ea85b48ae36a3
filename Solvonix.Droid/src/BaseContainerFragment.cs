/*
 * Base for a tab-style container fragment that holds its own stack of child fragments and keeps
 * the host activity's toolbar in step with that stack. On the first resume with no children it
 * shows the root view model. Each later back-stack change recomputes whether the up arrow shows.
 * The up arrow and the back key both go through the shared Presenter, and back presses go to the
 * top child first.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using System;

namespace Solvonix.Droid
{
    public abstract class BaseContainerFragment : Fragment, View.IOnClickListener
    {
        /// <summary>
        /// The instance is retained across configuration changes, so its view can be recreated many
        /// times.
        /// </summary>
        protected BaseContainerFragment() : base() { RetainInstance = true; }
        protected BaseContainerFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { RetainInstance = true; }

        /// <summary>
        /// True once any child fragment exists; this keeps the root from being shown again on later
        /// resumes.
        /// </summary>
        private bool _initialized => ChildFragmentManager.Fragments != null && ChildFragmentManager.Fragments.Count > 0;

        protected virtual int FragmentId => Resource.Layout.container_frag;

        protected BaseMvxActivity HostActivity => Activity as BaseMvxActivity;
        protected abstract void DisplayRootViewModel();

        public virtual bool ShouldShowBackButton
        {
            get
            {
                if (ChildFragmentManager.BackStackEntryCount > 0)
                {
                    var topFragment = Presenter.Current.GetTopFragment(ChildFragmentManager);
                    if (topFragment != null)
                    {
                        // The top child is cast straight to BaseFragment, so every child pushed
                        // here is expected to derive from it.
                        return ((BaseFragment)topFragment).ShouldShowBackButton;
                    }
                }

                return false;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(FragmentId, null);
            SetupToolbar(view);

            // Paired with the removal in OnDestroyView so that each recreated view of a retained
            // instance holds exactly one handler.
            ChildFragmentManager.BackStackChanged += ChildFragmentManagerBackStackChanged;

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            if (!_initialized)
            {
                DisplayRootViewModel();
                UpdateToolbarForBackstack();
            }
        }

        public override void OnDestroyView()
        {
            ChildFragmentManager.BackStackChanged -= ChildFragmentManagerBackStackChanged;
            base.OnDestroyView();
        }

        protected virtual void SetupToolbar(View view)
        {
            var toolbar = HostActivity?.Toolbar;

            // The up-arrow flag set here is then cleared two lines below. The arrow stays hidden
            // until the next back-stack change or the first-time path in OnResume sets it again.
            UpdateToolbarForBackstack();

            HostActivity?.SupportActionBar.SetDisplayShowTitleEnabled(true);
            HostActivity?.SupportActionBar.SetDisplayHomeAsUpEnabled(false);

            // The toolbar's navigation icon routes its clicks to OnClick below.
            toolbar.SetNavigationOnClickListener(this);
        }

        void ChildFragmentManagerBackStackChanged(object sender, System.EventArgs e)
        {
            UpdateToolbarForBackstack();
        }

        public virtual void UpdateToolbarForBackstack()
        {
            // The up arrow needs more than one entry, so the root entry alone never shows it. For
            // example, with two entries it shows only if the top child's ShouldShowBackButton is
            // true.
            HostActivity?.SupportActionBar.SetDisplayHomeAsUpEnabled(ShouldShowBackButton && ChildFragmentManager.BackStackEntryCount > 1);
        }

        public virtual void OnClick(View v)
        {
            Presenter.Current.PopViewModel();
        }

        public virtual bool OnBackPressed()
        {
            // Main tabs pass the back press to their top child even at the root. Other containers
            // do this only with more than one entry. Returning false lets the host handle the key.
            if (ChildFragmentManager.BackStackEntryCount > 1 || this is IMainTab)
            {
                var currentFragment = Presenter.Current.GetTopFragment(ChildFragmentManager) as BaseFragment;
                if (currentFragment != null && currentFragment.OnBackPressed())
                {
                    return true;
                }
            }

            return false;
        }
    }
}
