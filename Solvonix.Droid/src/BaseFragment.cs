using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using Solvonix.Core;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Solvonix.Droid
{
    /// <summary>
    /// Base screen that inflates a bound layout, sets up the toolbar, hides the keyboard, tracks
    /// the page, and may swap the view model's screen for a shared view.
    /// </summary>
    public abstract class BaseFragment : MvxFragment
    {
        #region "PublicProperties"
        /// <summary>
        /// Gets or sets a value indicating whether this instance is clearing back stack.
        /// </summary>
        /// <value><c>true</c> if this instance is clearing back stack; otherwise, <c>false</c>.</value>
        public static bool IsClearingBackStack { get; set; } = false;

        protected abstract int FragmentId { get; }

        /// <summary>
        /// Gets or sets the title for the fragment
        /// </summary>
        /// <value>The title.</value>
        public virtual string Title
        {
            get
            {
                return baseMvxActivity?.GetTitle();
            }
            set
            {
                // A null title is ignored so a missing view model title never clears the current
                // one.
                if (value != null)
                {
                    baseMvxActivity?.SetTitle(value.ToTitleCase());
                }
            }
        }

        public MvxViewModel XFViewModel
        {
            get { return _xfViewModel; }
            set { _xfViewModel = value; }
        }

        private MvxViewModel _xfViewModel;

        public virtual bool ShowToolBar { get { return true; } }

        public virtual bool ShouldShowBackButton { get { return true; } }

        protected virtual bool ShouldHideMainMenuIcons { get { return true; } }

        protected virtual bool ShouldShowLogo { get { return false; } }

        protected virtual bool HideKeyboardOnResume { get { return false; } }

        protected virtual bool HideKeyboardOnPause { get { return false; } }

        protected BaseMvxActivity baseMvxActivity => Activity as BaseMvxActivity;

        /// <summary>
        /// Gets the parent fragment if we're a childFragment. Will return null if you call this in a parent fragment hosted by an activity
        /// </summary>
        /// <value>The parent container.</value>
        protected BaseContainerFragment ParentContainer => ParentFragment as BaseContainerFragment;

        #endregion;

        #region "Public Methods"
        /// <summary>
        /// Sets the back button visibility.
        /// </summary>
        /// <param name="visible">If set to <c>true</c> visible.</param>
        public virtual void SetBackButtonVisibility(bool visible)
        {
            baseMvxActivity?.SupportActionBar.SetDisplayHomeAsUpEnabled(visible);
        }

        /// <summary>
        /// Sets the initial focus.
        /// </summary>
        /// <param name="view">View.</param>
        protected virtual void SetInitialFocus(View view) { }

        #endregion

        /// <summary>
        /// Retained across configuration changes like the container, so the binding and view model
        /// stay with the instance.
        /// </summary>
        protected BaseFragment() : base() {
            this.RetainInstance = true;
        }


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Fragments that hide the main menu icons need options menu callbacks so
            // OnCreateOptionsMenu can clear the menu.
            HasOptionsMenu = ShouldHideMainMenuIcons;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The binding context must exist before BindingInflate, or the layout would inflate
            // without bindings.
            this.EnsureBindingContextIsSet(inflater);
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(FragmentId, null);

            // Get our ButterKnife injections
            Cheeseknife.Inject(this, view);

            // Casts directly, so this fragment must be hosted by a BaseMvxActivity.
            var activity = (BaseMvxActivity)Activity;

            activity.ShowLogo = ShouldShowLogo;
            activity.UpdateToolBarForLogo();
            activity.ShowToolBar = ShowToolBar;
            activity.UpdateToolBarForVisibility();

            if (ViewModel != null)
            {

                // Get our binding set and last set xf Viewmodel
                var set = this.CreateBindingSet<BaseFragment, BaseViewModel>();

                // Load the view model from the load cache
                Type XFViewModelType = null;

                // A type already in the loader's cache is used first; the view generator is only
                // tried on a miss.
                Type cachedType = new XFViewModelLoader().LoadXFViewModel(ViewModel.GetType());
                if (cachedType != null)
                {
                    XFViewModelType = cachedType;
                }
                else
                {
                    // attempt to load with the view generator if it went through
                    try
                    {
                        var xfLoader = new XFViewModelLoader();
                        XFViewModelType = xfLoader?.GetValue(ViewModel.GetType());
                        // XFViewModel is set here only on this path, so a cache hit leaves any
                        // earlier value in place.
                        XFViewModel = XFViewModelType != null ? (BaseViewModel)ViewModel : null;

                    }
                    catch (Exception)
                    {
                    }
                }

                if (XFViewModelType != null)
                {
                    // A failure to swap in the shared view is logged and the fragment's own layout
                    // is kept.
                    try
                    {
                        var loader = new XFReplaceFragment();

                        // check for existing vm and if it's the same type
                        if (XFViewModel != null && XFViewModelType == XFViewModel.GetType())
                        {
                            XFViewModel = loader.RecycleFragment((BaseViewModel)XFViewModel, activity);
                        }
                        else
                        {
                            // this vm is type xf and replaces the ui
                            var firstFragment = loader.ReplaceFragment(XFViewModelType, (BaseViewModel)ViewModel, activity);
                            XFViewModel = firstFragment;
                        }
                    }
                    catch (Exception e)
                    {
                        // The logger is optional; with no IoC provider or no registered logger the
                        // error is dropped.
                        if(MvvmCross.Mvx.IoCProvider != null)
                        {
                            if (MvvmCross.Mvx.IoCProvider.TryResolve(out ILogger logger))
                            {
                                var data = new Dictionary<string, string>() { {"file_name", "BaseFragment"}, { "method_name", "OnCreateView" },
                                     { "ExceptionMessage" , e.Message }, { "ViewModel", ViewModel?.GetType()?.ToString() } };
                                logger?.Error(e, data);
                            }
                        }

                    }
                }

                // Configure our progress dialog binding and hook up to viewmodel Busy Change event
                set.Bind(((BaseMvxActivity)Activity).ProgressDialog).For(p => p.Visible).To(vm => vm.IsBusy);

                // If our fragment has a title and this viewmodel has a hooked up title property
                // bind it
                set.Bind(this).For(p => p.Title).To(vm => vm.ViewTitle);

                set.Apply();
            }

            // Runs for every fragment, with or without a view model.
            SetInitialFocus(view);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Check our keyboard style
            if (HideKeyboardOnResume)
            {
                HideKeyboard();
            }

            // Pages are not tracked while the back stack is being cleared, so passing screens are
            // not recorded.
            if (!IsClearingBackStack)
            {
                AnalyticsUtility.TrackPage(ViewModel);
            }
        }

        public override void OnPause()
        {
            // Check our keyboard style
            if (HideKeyboardOnPause)
            {
                HideKeyboard();
            }

            base.OnPause();
        }

        private void HideKeyboard()
        {
            var inputMethodManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(View.WindowToken,
                                     HideSoftInputFlags.None);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // The menu is cleared first, so the pages item looked up below is only found if
            // something is added back before it.
            menu.Clear();

            if (ShouldHideMainMenuIcons)
            {
                var pagesItem = menu.FindItem(Resource.Id.action_pages);
                if (pagesItem != null)
                    pagesItem.SetVisible(false);
            }
        }

        public virtual bool OnBackPressed()
        {
            return Presenter.Current.PopViewModel();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Remove all bindings in this control
            Cheeseknife.Reset(this);

            // Handle our signin
            if (_signIn != null)
            {
                // Detaches the sign-in handler added in SetupSigninHandler so the menu item no
                // longer holds this fragment.
                _signIn.ActionView.Click -= SignInClicked;
            }
        }

        protected void SetupSigninHandler(IMenu menu, IMvxCommand signInCommand)
        {
            // Only a menu with a sign-in item gets a handler; otherwise the command is not stored.
            if ((_signIn = menu.FindItem(Resource.Id.action_signIn)) != null)
            {
                _signInCommand = signInCommand;
                _signIn.ActionView.Click += SignInClicked;
            }
        }

        protected void SignInClicked(object sender, System.EventArgs e)
        {
            _signInCommand.Execute();
        }

        IMenuItem _signIn;
        IMvxCommand _signInCommand;
    }

    public abstract class BaseFragment<TViewModel> : BaseFragment
        where TViewModel : BaseViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Have we been wrapped in a recyclerview if so, we need to make sure our content description is set
            if (!(this is BaseRecyclerViewFragment<TViewModel>))
            {
                view.ImportantForAccessibility = ImportantForAccessibility.No;
                this.CreateBinding(view).For(t => t.ContentDescription).To<TViewModel>(vm => vm.ViewModelName).Apply();
            }
            return view;
        }
    }
}
