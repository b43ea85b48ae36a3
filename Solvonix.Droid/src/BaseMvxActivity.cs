/*
 * Base activity for the app's MvvmCross screens. It inflates the layout a subclass names, binds
 * its views, styles the toolbar and routes back navigation. The order is: a fragment gets the
 * first chance to handle back, then the back stack is popped, then the activity finishes. Every
 * start and stop changes the shared MainApplication.SessionDepth count, which fires app-level
 * foreground and background hooks. Permission results and activity results are matched by request
 * code to callbacks stored in per-activity dictionaries. The generic subclass at the end only
 * narrows ViewModel to a typed view model.
 */
using System;
using AndroidX.AppCompat.Widget;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Android.App;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Android.OS;
using Android.Runtime;
using AndroidX.Core.Content;
using MvvmCross.Exceptions;
using MvvmCross.Plugin.Messenger;
using Plugin.Permissions;
using Android.Content;
using System.Collections.Generic;
using Android.Content.PM;
using AndroidX.Core.Content.PM;

namespace Solvonix.Droid
{
    /// <summary>
    /// Subclasses must supply LayoutId, ContentFrameId and ShouldShowTitle. The activity is its own
    /// toolbar navigation listener through View.IOnClickListener.
    /// </summary>
    public abstract class BaseMvxActivity : MvxActivity, View.IOnClickListener
    {
        public TextView _titleTextView;
        private IMvxMessenger _messenger;
        /// <summary>
        /// Set false in OnResume and true in OnPause, before base.OnPause, so it shows whether this
        /// activity is in the resumed state.
        /// </summary>
        public bool IsPaused = false;

        protected BaseMvxActivity()
        {
            // Created in the constructor so it already exists before OnCreate. OnDestroy hides it
            // if it is still visible.
            ProgressDialog = new BindableProgress(this);
        }

        protected override void OnCreate(Bundle bundle)
        {

            // If MvvmCross throws MvxException while creating or restoring the view, the app is
            // restarted. The early return skips layout, injection and toolbar setup.
            try
            {
                base.OnCreate(bundle);
            }
            catch (MvxException e)
            {
                MainApplication.RestartApp(this);
                return;
            }

            SetContentView(LayoutId);

            // Runs after SetContentView so the views to bind exist. It is paired with
            // Cheeseknife.Reset in OnDestroy.
            Cheeseknife.Inject(this);

            // The layout may have no toolbar, in which case SetupToolBar returns at once.
            Toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar_widget);
            SetupToolBar();


            // Keeps the up button in step with back stack changes. It is unsubscribed in
            // OnDestroy.
            SupportFragmentManager.BackStackChanged += OnBackStackChanged;
        }

        protected override void OnStart()
        {
            base.OnStart();
            Presenter.Current.CurrentActivity = this;

            // The count covers every started activity in the app, so only the change from 0 to 1
            // means the app came to the foreground. Example: A starts (1, foregrounded), B starts
            // (2), then A stops (1), and no hook fires.
            MainApplication.SessionDepth++;
            if (MainApplication.SessionDepth == 1)
            {
                OnForegrounded();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            // The guard keeps the count at zero or above. When it is already zero, OnBackgrounded
            // still runs.
            if (MainApplication.SessionDepth > 0)
                MainApplication.SessionDepth--;
            if (MainApplication.SessionDepth == 0)
            {
                OnBackgrounded();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            IsPaused = false;

            // Set again on resume so it points at the visible activity after returning from
            // another one.
            Presenter.Current.CurrentActivity = this;
        }

        protected override void OnPause()
        {

            Settings.SetClientLastDTS();

            IsPaused = true;
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            Settings.SetClientLastDTS();

            // The null-conditional treats a missing dialog as not visible.
            if (ProgressDialog?.Visible ?? false)
                ProgressDialog.Visible = false;

            SupportFragmentManager.BackStackChanged -= OnBackStackChanged;

            Cheeseknife.Reset(this);

            // Subscribers run once, then the delegate is cleared so nothing stays attached after
            // destroy.
            Closed?.Invoke();
            Closed = null;
            base.OnDestroy();
        }
        protected virtual void OnForegrounded()
        {

        }

        protected virtual void OnBackgrounded()
        {
            Settings.SetClientLastDTS();
        }

        public virtual string GetTitle()
        {
            return _titleTextView?.Text;
        }

        public virtual void SetTitle(string value)
        {
            // A null value keeps the current text, while an empty string clears it.
            _titleTextView.Text = value ?? _titleTextView.Text;
        }

        public override void OnBackPressed()
        {
            // If a container fragment exists but does not handle back, the activity finishes
            // without popping its own back stack. Without one, a single back stack entry counts as
            // the root, so only a count above one pops.
            var containerFragment = SupportFragmentManager.FindFragmentById(ContentFrameId) as BaseContainerFragment;
            if (containerFragment != null)
            {
                if (containerFragment.OnBackPressed())
                {
                    return;
                }
            }
            else if (SupportFragmentManager.BackStackEntryCount > 1)
            {
                SupportFragmentManager.PopBackStack();
                return;
            }

            Finish();
        }

        protected virtual void OnBackStackChanged(object sender, EventArgs e)
        {
            // Re-read on each change because GetShouldShowBackButton depends on the current
            // fragment and back stack count.
            this.SupportActionBar?.SetDisplayHomeAsUpEnabled(ShowBackButton);
        }

        protected virtual void SetupToolBar()
        {
            if (Toolbar == null)
                return;

            Toolbar.SetBackgroundColor(new Color(ContextCompat.GetColor(this, Resource.Color.legacy_blue)));
            SetSupportActionBar(Toolbar);

            SupportActionBar.SetDisplayHomeAsUpEnabled(ShowBackButton);
            SupportActionBar.SetDisplayShowTitleEnabled(ShouldShowTitle);
            SupportActionBar.SetLogo(ContextCompat.GetDrawable(this, Resource.Drawable.brand_icon));
            SupportActionBar.SetDisplayUseLogoEnabled(false);
           
            // On Lollipop and later the separate action bar view is hidden. The result is used
            // without a null check, so the layout must contain action_bar_view.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
            {
                var actionBarView = this.FindViewById<Android.Views.View>(Resource.Id.action_bar_view);
                actionBarView.Visibility = ViewStates.Gone;
            }

            // GetTitle and SetTitle work through this field, which is only set when a toolbar
            // exists.
            _titleTextView = Toolbar.FindViewById<TextView>(Resource.Id.toolbar_title);
            _titleTextView.TextAlignment = TextAlignment.Center;
            _titleTextView.SetTextColor(new Color(ContextCompat.GetColor(this, Resource.Color.white)));
            _titleTextView.SetTypeface(_titleTextView.Typeface, TypefaceStyle.Bold);
            // A white-tinted close icon replaces the default up arrow, so back shows as an X.
            var xbutton = ContextCompat.GetDrawable(this, Resource.Drawable.ic_close);
            xbutton.SetColorFilter(new Color(ContextCompat.GetColor(this, Resource.Color.white)), PorterDuff.Mode.SrcAtop);
            SupportActionBar.SetHomeAsUpIndicator(xbutton);
            SupportActionBar.SetHomeActionContentDescription("Go back");

            // Navigation clicks reach OnClick, which calls OnBackPressed.
            Toolbar.SetNavigationOnClickListener(this);


        }

        protected virtual bool GetShouldShowBackButton()
        {
            // The content fragment decides when present. Otherwise the button shows only with more
            // than one back stack entry, and a null manager compares as false.
            var contentFragment = SupportFragmentManager.FindFragmentById(ContentFrameId) as BaseFragment;
            if (contentFragment != null)
                return contentFragment.ShouldShowBackButton;
            else
                return (SupportFragmentManager?.BackStackEntryCount > 1);
        }

        protected abstract bool ShouldShowTitle { get; }

        protected abstract int ContentFrameId { get; }

        protected abstract int LayoutId { get; }

        /// <summary>
        /// Recomputed on every read, not cached.
        /// </summary>
        protected virtual bool ShowBackButton
        {
            get
            {
                return GetShouldShowBackButton();
            }

        }

        protected virtual bool NotifyApplicationLifecycle => true;

        public virtual bool ShowLogo { get; set; }

        public virtual bool ShowToolBar { get; set; }

        public AndroidX.AppCompat.Widget.Toolbar Toolbar { get; set; }

        public BindableProgress ProgressDialog;

        public IMvxMessenger Messenger
        {
            get
            {
                // Resolved from the IoC container on first access and reused after that.
                _messenger = _messenger ?? Mvx.IoCProvider.Resolve<IMvxMessenger>();
                return _messenger;
            }
        }

        public virtual void HideTabs()
        {
        }

        public virtual void ShowTabs()
        {
        }

        /// <summary>
        /// With ShowLogo true the logo is shown and all title text is blanked. Otherwise the logo
        /// is turned off and the content description is cleared.
        /// </summary>
        public virtual void UpdateToolBarForLogo()
        {
            if (ShowLogo)
            {
                SupportActionBar.SetDisplayUseLogoEnabled(true);
                Toolbar.ContentDescription = "Solvonix Logo";
                Toolbar.Title = "";
                Toolbar.Subtitle = "";
                SetTitle(string.Empty);
            }
            else if (!ShowLogo)
            {
                SupportActionBar.SetDisplayUseLogoEnabled(false);
                try
                {
                    Toolbar.ContentDescription = null;
                }
                catch (Exception e)
                {
                    // Falls back to an empty description and logs the exception if the container
                    // is available. The ExceptionMessage entry carries the stack trace.
                    Toolbar.ContentDescription = string.Empty;
                    if (Mvx.IoCProvider != null)
                    {
                        Mvx.IoCProvider.TryResolve(out ILogger logger);
                        Dictionary<string, string> customTraceLog = new Dictionary<string, string>()
                {
                    { "file_name", "BaseMvxActivity" },
                    { "method_name", "UpdateToolBarForLogo" },
                    { "ExceptionMessage" ,e.StackTrace }
                };
                        logger?.Error(e, customTraceLog);
                    }
                }
            }
        }

        public virtual void UpdateToolBarForVisibility()
        {
            // Gone also removes the toolbar's space from the layout.
            Toolbar.Visibility = ShowToolBar ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// This will Dismiss the softkeyboard.
        /// </summary>
        public void DismissSoftKeyboard()
        {
            InputMethodManager imm = (InputMethodManager)GetSystemService(Activity.InputMethodService);
            var focusedView = CurrentFocus;
            // Acts only when the input method is active and some view has focus. Focus is cleared
            // before the keyboard is hidden.
            if (imm.IsActive && focusedView != null)
            {
                focusedView.ClearFocus();

                imm.HideSoftInputFromWindow(focusedView.WindowToken, HideSoftInputFlags.None);
            }
        }

        /// <summary>
        /// This will Show the softkeyboard.
        /// </summary>
        public void ShowSoftKeyboard()
        {
            // A static flag on BaseFragment suppresses the keyboard while the back stack is being
            // cleared.
            if (BaseFragment.IsClearingBackStack)
                return;

            InputMethodManager imm = (InputMethodManager)GetSystemService(Activity.InputMethodService);
            imm.ShowSoftInput(CurrentFocus, ShowFlags.Implicit);
        }

        public Action Closed;

        //Permission Related code
        private Dictionary<int, Action> mPermissionsHandler = new Dictionary<int, Action>();
        /// <summary>
        /// A later registration for the same code replaces the earlier callback.
        /// </summary>
        public void RegisterPermissionRequest(int req, Action cb) // in the super class of your initial Activity class
        {
            mPermissionsHandler[req] = cb;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Every result is forwarded to the permissions plugin first. The callback runs and is
            // removed only when the first result is Granted. Example: code 5 with [Granted]
            // invokes and removes it, while [Denied] leaves it registered.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (grantResults != null && grantResults.Length > 0 && grantResults[0] == Permission.Granted && mPermissionsHandler.ContainsKey(requestCode))
            {
                mPermissionsHandler[requestCode].Invoke();
                mPermissionsHandler.Remove(requestCode);
            }
        }


        public void OnClick(View v)
        {
            //User clicked home button
            OnBackPressed();
        }

        private Dictionary<int, Action<Result, Intent>> activityResultCallbacks = new Dictionary<int, Action<Result, Intent>>();
        public void StartActivityWithResultCallback(Intent intent, int requestCode, Action<Result, Intent> callback)
        {
            // Dictionary.Add throws if a callback for this request code is still pending.
            activityResultCallbacks.Add(requestCode, callback);
            StartActivityForResult(intent, requestCode);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

// The PayPal result goes through the resolved handler whatever else is registered, so a callback
// for the same code would also run.
if ( requestCode == ActivityResultCodes.PAY_PAL_PROFILE_AUTH )
            {
                Mvx.IoCProvider.Resolve<IPayPalCallbacks>().HandlePayPalResult(requestCode, resultCode, data);
            }
            // Each callback runs at most once and is removed before it runs.
            if (activityResultCallbacks.TryGetValue(requestCode, out var callback))
            {
                activityResultCallbacks.Remove(requestCode);
                callback.Invoke(resultCode, data);
            }

        }
    }

    /// <summary>
    /// The view model is still stored by the base class. This property only casts it to TViewModel.
    /// </summary>
    public abstract class BaseMvxActivity<TViewModel> : BaseMvxActivity
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
