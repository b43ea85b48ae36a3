/*
 * Routes MvvmCross navigation on Android. Fragment view models are pushed onto the fragment
 * manager of the current tab container, or onto the current activity's manager when no tab
 * container is set. Modals that need a new container, container view models and anything requested
 * over the ZXing scanner go through the base presenter instead. Show and ShowFragment swap certain
 * view model types for Xamarin.Forms counterparts through XFViewModelLoader, and content-page
 * attributes are placed through XFReplaceFragment. Closing tries PopViewModel first, which pops
 * one back stack entry or closes a modal container and disposes the removed view model. Every
 * fragment operation reads CurrentActivity and CurrentTabContainer, so both must point at what is
 * on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Widget;
using AndroidX.Browser.CustomTabs;
using AndroidX.Fragment.App;
using Solvonix.Core;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using ZXing.Mobile;

namespace Solvonix.Droid
{
    public class Presenter : MvxAndroidViewPresenter
    {
        /// <summary>
        /// Backing store for CurrentActivity. The property hides the base presenter's
        /// CurrentActivity, so code that goes through the base type does not see this value.
        /// </summary>
        private BaseMvxActivity _currentActivity;

        /// <summary>
        /// Used by ChangeTab to switch tabs, and by OpenUrl to bind the custom tabs service and to
        /// start the fallback intent.
        /// </summary>
        public MainActivity Main { get; set; }

        /// <summary>
        /// When this is set, fragments go into the container's child fragment manager rather than
        /// the activity's.
        /// </summary>
        public BaseMvxContainerFragment CurrentTabContainer { get; set; }

        public new BaseMvxActivity CurrentActivity
        {
            get => _currentActivity;
            set
            {
                _currentActivity = value;
                // Clearing it makes CurrentFragmentManager fall back to the new activity's
                // SupportFragmentManager until a tab container is set again.
                CurrentTabContainer = null;
            }
        }

        public FragmentManager CurrentFragmentManager
        {
            get
            {
	            // This is null when there is no tab container and the activity is null or is not a
	            // FragmentActivity.
	            return CurrentTabContainer?.ChildFragmentManager ?? (CurrentActivity as FragmentActivity)?.SupportFragmentManager;
            }
        }

        public static Presenter Current
        {
            get
            {
                // Returns null when no IMvxAndroidViewPresenter is registered or when the
                // registered one is another type.
                if (Mvx.IoCProvider.CanResolve<IMvxAndroidViewPresenter>())
                {
                    return Mvx.IoCProvider.Resolve<IMvxAndroidViewPresenter>() as Presenter;
                }
                return null;
            }
        }

        public void RefreshBackStack()
        {
            // Only a tab container's toolbar is updated; with no container this does nothing.
            CurrentTabContainer?.UpdateToolbarForBackstack();
        }

        /// <summary>
        /// Compares the exact runtime type, so a subclass of FragmentContainerActivity does not
        /// count here, unlike the is-check in PopViewModel.
        /// </summary>
        bool ModalVisible => CurrentActivity?.GetType() == typeof(FragmentContainerActivity);

        /// <summary>
        /// Id of the layout container whose fragment GetTopFragment treats as the top one.
        /// </summary>
        protected int currentContainerId => Resource.Id.main_view_fragment_container;

        public Presenter(IEnumerable<Assembly> viewAssemblies) : base(viewAssemblies)
        {
            // Each hint class passed to ChangePresentation is routed to the matching handler
            // below.
            AddPresentationHintHandler<CloseFullScreenPresentationHint>(CloseFullScreen);
            AddPresentationHintHandler<OpenUrlPresentationHint>(OpenUrl);
            AddPresentationHintHandler<PopToViewModelPresentationHint>(PopToViewModel);
            AddPresentationHintHandler<ChangeTabPresentationHint>(ChangeTab);
            AddPresentationHintHandler<ShowPetPhotoPickerPresentationHint>(ShowPetPhotoPicker);
            AddPresentationHintHandler<TakePetPhotoPresentationHint>(TakePetPhoto);
        }

        public override void RegisterAttributeTypes()
        {
            base.RegisterAttributeTypes();

            // Modal and push attributes share the same show and close paths; ShowFragment tells
            // them apart by checking for ModalPresentationAttribute.
            AttributeTypesToActionsDictionary.Register<ModalPresentationAttribute>(ShowFragment, CloseFragment);
            AttributeTypesToActionsDictionary.Register<PushPresentationAttribute>(ShowFragment, CloseFragment);

            // Xamarin.Forms content pages get their own pair, which places the page through
            // XFReplaceFragment instead of a normal fragment transaction.
            AttributeTypesToActionsDictionary.Register<MvxContentPagePresentationAttribute>(ShowFragmentXF, CloseFragmentXF);
        }

        private Task<bool> CloseFragmentXF(IMvxViewModel viewModel, MvxContentPagePresentationAttribute attribute)
        {
            // Nothing could be popped, so the view model is disposed here and false reports the
            // close as failed. A successful pop disposes inside PopViewModel.
            if (!PopViewModel())
            {
                (viewModel as BaseViewModel)?.Dispose();
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }

        private Task<bool> ShowFragmentXF(Type viewXF, MvxContentPagePresentationAttribute attribute, MvxViewModelRequest request)
        {
            try
            {
                XFReplaceFragment XFReplaceFragment = new XFReplaceFragment();
                // The returned view model is not used; the replacement goes into the current tab's
                // or activity's fragment manager.
                MvxViewModel newFragment = XFReplaceFragment.ReplaceNewFragment(request, CurrentFragmentManager);
            }
            catch (Exception ex)
            {
                // Failures are logged with the file, the method, the message and the requested
                // type, and the toolbar is still refreshed and success reported.
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);

                    var additionalInfo = new Dictionary<string, string>();
                    additionalInfo.Add("file_name", "Presenter");
                    additionalInfo.Add("method_name", "ShowFragmentXF");
                    additionalInfo.Add("ExceptionMessage", ex.Message);
                    additionalInfo.Add("ViewModel", request?.ViewModelType?.ToString());

                    logger?.Error(ex, additionalInfo);
                }
            }

            RefreshBackStack();
            return Task.FromResult(true);
        }

        protected override Task<bool> ShowActivity(Type view, MvxActivityPresentationAttribute attribute, MvxViewModelRequest request)
        {
            // With no current activity, or with a session depth of one or more, activities are
            // shown normally.
            if (CurrentActivity == null || MainApplication.SessionDepth >= 1)
            {
                return base.ShowActivity(view, attribute, request);
            }

            // Otherwise an activity is shown only when the request carries a parameter keyed by
            // Platform.Android.ToString(), or when the ZXing activity is current. Any other
            // request is dropped and reports false.
            return (request?.ParameterValues?.ContainsKey(Platform.Android.ToString()) == true || Xamarin.Essentials.Platform.CurrentActivity is ZxingActivity) ? base.ShowActivity(view, attribute, request) : Task.FromResult(false);
        }

        protected override Task<bool> ShowFragment(Type view, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            bool isContainer = typeof(IContainerViewModel).IsAssignableFrom(request.ViewModelType);
            bool isModal = attribute is ModalPresentationAttribute;
            var topFragment = GetTopFragment(CurrentFragmentManager);

            // A modal asked for while the container is finishing (its close is under way) is shown
            // once that container is gone, in a new one.
            if (isModal && ModalVisible && CurrentActivity.IsFinishing)
            {
                // Once Closed is invoked, this calls ShowFragment again with the same arguments.
                // True is returned now even though nothing is shown yet.
                CurrentActivity.Closed += () => ShowFragment(view, attribute, request);
                return Task.FromResult(true);
            }

            // Example: a push while an alive FragmentContainerActivity is showing skips this
            // branch and is added to that activity's manager below. A modal in the same state is
            // also added there, stacking inside the open modal.
            if ((isModal && (!ModalVisible || CurrentActivity.IsDestroyed)) || isContainer || Xamarin.Essentials.Platform.CurrentActivity is ZxingActivity)
            {
                return base.ShowFragment(view, attribute, request);
            }

            try
            {
                var xfViewModelLoader = new XFViewModelLoader();
                // Mapped view models are swapped for their Xamarin.Forms counterpart; unmapped
                // ones keep their type because the loader returns null for them.
                Type xfViewModel = xfViewModelLoader.LoadXFViewModel(request.ViewModelType);

                if (xfViewModel != null)
                {
                    request.ViewModelType = xfViewModel;
                }

            }
            catch (Exception ex)
            {
                // A lookup failure is logged, and the transaction still runs with the unchanged
                // type.
                if (Mvx.IoCProvider.TryResolve(out ILogger logger))
                {
                    var additionalInfo = new Dictionary<string, string>();
                    additionalInfo.Add("file_name", "Presenter");
                    additionalInfo.Add("method_name", "ShowFragment");
                    additionalInfo.Add("ExceptionMessage", ex.Message);
                    additionalInfo.Add("ViewModel", request?.ViewModelType?.ToString());

                    logger?.Error(ex, additionalInfo);
                }
            }

            PerformShowFragmentTransaction(CurrentFragmentManager, attribute, request);
            return Task.FromResult(true);
        }

        /// <summary>
        /// For mapped screens this replaces the request's parameter values with a single
        /// "parameter" entry holding the view model's Parameter value as JSON, when it has one,
        /// then always continues with the base Show. The result of the base Show is not awaited
        /// and success is always returned.
        /// </summary>
        public override Task<bool> Show(MvxViewModelRequest request)
        {
            try
            {
                var xfViewModelLoader = new XFViewModelLoader();
                Type xfViewModel = xfViewModelLoader.LoadXFViewModel(request.ViewModelType);

                if (xfViewModel != null)
                {
                    // The property is looked up on the original type, since Show does not change
                    // ViewModelType, and it is null if that type has none.
                    PropertyInfo parameterProperty = request.ViewModelType.GetProperty("Parameter");
                    // The value is read from the view model instance the request carries; a
                    // request without one, or a null value, keeps its parameter values.
                    var parameterValue = (request as MvxViewModelInstanceRequest)?.ViewModelInstance is { } viewModel ? parameterProperty?.GetValue(viewModel) : null;

                    if (parameterValue != null)
                    {
                        // Resolve throws if no converter is registered. That lands in the catch
                        // below and leaves the parameter values unchanged.
                        var json = Mvx.IoCProvider.Resolve<IMvxJsonConverter>().SerializeObject(parameterValue);
                        var parameterDictionary = new Dictionary<string, string>()
                        {
                            {"parameter", json}
                        };
                        request.ParameterValues = parameterDictionary;
                    }

                }

            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider.TryResolve(out ILogger logger))
                {
                    var additionalInfo = new Dictionary<string, string>();
                    additionalInfo.Add("file_name", "Presenter");
                    additionalInfo.Add("method_name", "Show");
                    additionalInfo.Add("ExceptionMessage", ex.Message);
                    additionalInfo.Add("ViewModel", request?.ViewModelType?.ToString());

                    logger?.Error(ex, additionalInfo);
                }

            }

            // The base presenter then dispatches to the handler registered for the view's
            // attribute, such as ShowFragment or ShowFragmentXF.
            base.Show(request);
            return Task.FromResult(true);
        }

        public override Task<bool> Close(IMvxViewModel viewModel)
        {
            return base.Close(viewModel);
        }

        protected override Task<bool> CloseFragment(IMvxViewModel viewModel, MvxFragmentPresentationAttribute attribute)
        {
            // After a successful pop this returns true without the base close. Only when nothing
            // was popped is the view model disposed and the base CloseFragment tried.
            if (!PopViewModel())
            {
                (viewModel as BaseViewModel)?.Dispose();
                return base.CloseFragment(viewModel, attribute);
            }

            return Task.FromResult(true);
        }

        Task<bool> TakePetPhoto(TakePetPhotoPresentationHint arg)
        {
            // This works only if the current activity implements IImageHandlerActivity. Otherwise
            // a warning naming the activity's type is logged, and the hint still reports success.
            if (CurrentActivity is IImageHandlerActivity imageHandlerActivity)
            {
                ((IImageHandlerActivity)CurrentActivity)?.StartImageCapture();
                return Task.FromResult(true);
            }

            MvxLoggerWrapper.Warning($"Current Activity doesn't implement IImageHandlerActivity. Can't start Image Capture with Type {CurrentActivity.GetType().Name}");

            return Task.FromResult(true);
        }

        Task<bool> ShowPetPhotoPicker(ShowPetPhotoPickerPresentationHint arg)
        {
            // Same check as TakePetPhoto, but this starts the image picker rather than image
            // capture.
            if (CurrentActivity is IImageHandlerActivity imageHandlerActivity)
            {
                ((IImageHandlerActivity)CurrentActivity)?.StartImagePicker();
                return Task.FromResult(true);
            }

            MvxLoggerWrapper.Warning($"Current Activity doesn't implement IImageHandlerActivity. Can't start Image Picker with Type {CurrentActivity.GetType().Name}");

            return Task.FromResult(true);
        }

        Task<bool> ChangeTab(ChangeTabPresentationHint finishHint)
        {
            bool resetTab;

            try
            {
                // A hint that names a tab view model asks for a tab switch; one that does not only
                // closes what is on top.
                resetTab = finishHint?.TabViewModelType != null;

                // Example: a hint naming a tab while a modal container shows sets Closed to switch
                // tabs and then closes the modal. A hint with no tab and no modal closes the
                // activity's view model if it has one, and otherwise does nothing.
                if (ModalVisible || (!resetTab && CurrentActivity?.ViewModel != null))
                {
                    // Assignment replaces any handler already on Closed, including one that
                    // ShowFragment added with +=.
                    CurrentActivity.Closed = () =>
                    {
                        if (resetTab)
                        {
                            Main.SetTab(finishHint?.TabViewModelType, finishHint?.OnDisplayParameter, false);
                        }
                    };

                    if (CurrentActivity?.ViewModel != null)
                    {
                        Close(CurrentActivity.ViewModel);
                    }
                }
                else
                {
                    if (resetTab)
                    {
                        // With nothing to close, the tab switches at once.
                        Main.SetTab(finishHint?.TabViewModelType, finishHint?.OnDisplayParameter, false);
                    }
                }

                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the hint still reports success.
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);

                    var additionalInfo = new Dictionary<string, string>();
                    additionalInfo.Add("file_name", "Presenter");
                    additionalInfo.Add("method_name", "ChangeTab");
                    additionalInfo.Add("ExceptionMessage", ex.Message);

                    logger?.Error(ex, additionalInfo);
                }
                return Task.FromResult(true);
            }
        }

        Task<bool> PopToViewModel(PopToViewModelPresentationHint popHint)
        {
            PopToViewModel(popHint.ViewModelToPopTo);
            return Task.FromResult(true);
        }
        Task<bool> OpenUrl(OpenUrlPresentationHint urlHint)
        {
            // A null URL is ignored and still reports success.
            if (urlHint.Url == null)
            {
                return Task.FromResult(true);
            }

            var mgr = new CustomTabsActivityManager(Main);
            // LaunchUrl runs later, on the connection callback, not during this call.
            mgr.CustomTabsServiceConnected += (component, client) =>
            {
                mgr.LaunchUrl(urlHint.Url);
            };

            // When binding fails, the URL is opened instead through a plain view intent started
            // from Main.
            if (!mgr.BindService())
            {
                var uriIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(urlHint.Url));
                Main.StartActivity(uriIntent);
            }

            return Task.FromResult(true);
        }

        Task<bool> CloseFullScreen(CloseFullScreenPresentationHint arg)
        {
            // This reads the topmost activity from IoC rather than CurrentActivity, and acts only
            // when that activity is the no-connection screen with a view model.
            if(Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity is NoConnectionActivity noConnActivity)
            {
                if (noConnActivity?.ViewModel != null)
                {
                    base.Close(noConnActivity.ViewModel);
                }
            }
            return Task.FromResult(true);
        }

        public bool PopViewModel(Action closed = null)
        {
            // With no activity or fragment manager nothing is closed, and callers dispose the view
            // model themselves.
            if (CurrentActivity == null || CurrentFragmentManager == null)
            {
                return false;
            }

            bool isClosed = false;
            // Read before the pop so that its view model link can be cleared afterwards.
            MvxFragment topFragment = GetTopFragment(CurrentFragmentManager);
            BaseViewModel disposedViewModel = null;
          
	        //Depth to FragmentCCntainerActivity, if the depth is 1
	        if (CurrentActivity is FragmentContainerActivity && CurrentFragmentManager.BackStackEntryCount == 1)
	        {
                // Instead of its last entry being popped, the container activity's own view model
                // is closed.
                disposedViewModel = CurrentActivity.ViewModel as BaseViewModel;
		        Close(CurrentActivity.ViewModel);
		        isClosed = true;
	        }
	        else if (CurrentFragmentManager.BackStackEntryCount > 0)
	        {
                disposedViewModel = topFragment.ViewModel as BaseViewModel;
                // Pending transactions run before the pop so it acts on the latest stack, and
                // again after it so the removal is done before closed runs. Only this branch
                // invokes closed.
                CurrentFragmentManager.ExecutePendingTransactions();
                CurrentFragmentManager.PopBackStackImmediate();
                CurrentFragmentManager.ExecutePendingTransactions();
                closed?.Invoke();
                isClosed = true;
            }
            else if (ModalVisible)
            {
                // Reached when an exact FragmentContainerActivity has an empty back stack.
                disposedViewModel = CurrentActivity.ViewModel as BaseViewModel;
                Close(CurrentActivity.ViewModel);
                isClosed = true;
            }

            if (disposedViewModel != null)
            {
                // Example: with three entries in a tab, the middle branch pops one, leaving two.
                // The popped fragment's view model is then disposed here, and true is returned.
                disposedViewModel.Dispose();
            }

            if (isClosed && topFragment != null)
            {
                // Drops the fragment's link to the disposed view model. In the activity branches,
                // this is whichever fragment sits in the main container.
                topFragment.ViewModel = null;
            }

            return isClosed;
        }

        private void PopToViewModel(Type viewModelType)
        {
            var xfViewModelLoader = new XFViewModelLoader();
            // GetKey turns a Xamarin.Forms view model back into the type it replaces, whose view
            // gives the fragment tag. Other types are left unchanged.
            Type xfKeyViewModel = xfViewModelLoader?.GetKey(viewModelType);

            Type fragmentView = null;

            if (xfKeyViewModel != null)
            {
                viewModelType = xfKeyViewModel;
            }

            fragmentView = ViewsContainer.GetViewType(viewModelType);

            string topFragmentTag = fragmentView.FragmentJavaName();

            if (CurrentFragmentManager.FindFragmentByTag(topFragmentTag) != null)
            {
                // This walks from the top down to index 1, queueing a pop for each entry until it
                // meets one named with the tag; the bottom entry is never popped. PopBackStack is
                // asynchronous, so the indices still match the unpopped stack. With A, B, C, D and
                // target B, D and C are popped.
                for (int backstack = CurrentFragmentManager.BackStackEntryCount - 1; backstack > 0; backstack--)
                {
                    if (CurrentFragmentManager.GetBackStackEntryAt(backstack).Name.Equals(topFragmentTag))
                    {
                        return;
                    }
                    CurrentFragmentManager.PopBackStack();
                }
            }
            else
            {
                // When the target is not in this manager, a non-main activity is closed; on
                // MainActivity nothing happens.
                if (!(CurrentActivity is MainActivity))
                {
                    Close(CurrentActivity.ViewModel);
                }
            }
                
        }

        public AndroidX.Fragment.App.Fragment GetVisibleFragment()
        {
            try
            {
                // Returns the first visible fragment in the manager's list order, or null when
                // there is none, no manager, or the lookup throws.
                var fragments = CurrentFragmentManager?.Fragments?.ToList();
                if (fragments != null)
                {
                    foreach (var fragment in fragments)
                    {
                        if (fragment != null && fragment.IsVisible)
                        {
                            return fragment;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }


        public virtual void PopToRoot()
        {
            // With one entry or fewer, nothing happens, so the bottom entry always stays.
            if (CurrentFragmentManager.BackStackEntryCount > 1)
            {
                // The static flag stays raised until ExecutePendingTransactions has applied the
                // queued pops.
                BaseFragment.IsClearingBackStack = true;


                if (ModalVisible)
                {
                    CurrentActivity.Finish();
                }

                // One pop is queued per entry above the bottom one; for example, four entries give
                // three pops and leave one.
                for (int backstack = CurrentFragmentManager.BackStackEntryCount - 1; backstack > 0; backstack--)
                {
                    CurrentFragmentManager.PopBackStack();
                }

                CurrentFragmentManager.ExecutePendingTransactions();
                BaseFragment.IsClearingBackStack = false;
            }
        }

        /// <summary>
        /// Only fragments in the main fragment container count, and non-MvvmCross fragments come back as null.
        /// </summary>
        public virtual MvxFragment GetTopFragment(FragmentManager fm)
        {
            // A null manager also gives null.
            return fm?.FindFragmentById(currentContainerId) as MvxFragment;
        }
    }
}
