/*
 * Adds MvvmCross view support to the container fragment base: it keeps a binding context and a
 * data context, exposes the view model through that data context, and raises an event around each
 * Android lifecycle callback so MvvmCross listeners can hook in. OnCreateView makes sure a binding
 * context exists before the base builds the view. OnResume registers the fragment as the
 * presenter's current tab container. The generic subclasses narrow ViewModel to a concrete type,
 * and the two-parameter form shows its root view model by asking the presenter for a default
 * request of that type.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using System;

namespace Solvonix.Droid
{
    /// <summary>
    /// Implements IMvxFragmentView so MvvmCross can drive binding for this container; each event
    /// below is raised from the matching lifecycle override.
    /// </summary>
    public abstract class BaseMvxContainerFragment : BaseContainerFragment, IMvxFragmentView
    {
        protected BaseMvxContainerFragment()
        { }

        protected BaseMvxContainerFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        #region Event Handling

        /// <summary>
        /// Raised before base.OnCreate, while CreateCalled is raised after it, so subscribers can
        /// act on either side of the base creation.
        /// </summary>
        public event EventHandler<MvxValueEventArgs<Bundle>> CreateWillBeCalled;

        public event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;

        public event EventHandler<MvxValueEventArgs<MvxCreateViewParameters>> CreateViewCalled;

        public event EventHandler StartCalled;

        public event EventHandler ResumeCalled;

        public event EventHandler PauseCalled;

        public event EventHandler StopCalled;

        public event EventHandler DestroyViewCalled;

        public event EventHandler DestroyCalled;

        public event EventHandler DetachCalled;

        public event EventHandler<MvxValueEventArgs<Bundle>> SaveInstanceStateCalled;

        public event EventHandler DisposeCalled;

        public event EventHandler<MvxValueEventArgs<Android.App.Activity>> AttachCalled;

        #endregion Event Handling

        #region Binding DataContext

        /// <summary>
        /// Filled in by EnsureBindingContextIsSet during OnCreateView.
        /// </summary>
        public IMvxBindingContext BindingContext { get; set; }

        /// <summary>
        /// The DataContext setter forwards a value only when BindingContext is non-null, so a value
        /// assigned before then is held only in this field.
        /// </summary>
        private object _dataContext;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                if (BindingContext != null)
                    BindingContext.DataContext = value;
            }
        }

        /// <summary>
        /// The getter yields null when the data context is not an IMvxViewModel. The setter updates
        /// the data context first, so OnViewModelSet overrides already see the new view model.
        /// </summary>
        public virtual IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        /// <summary>
        /// Uses the full type name, so all instances of the same fragment class share one tag.
        /// </summary>
        public string UniqueImmutableCacheTag => GetType().FullName;

        public virtual void OnViewModelSet()
        { }

        #endregion Binding DataContext

        public override void OnCreate(Bundle savedInstanceState)
        {
            CreateWillBeCalled?.Raise(this, savedInstanceState);
            base.OnCreate(savedInstanceState);
            CreateCalled?.Raise(this, savedInstanceState);
        }

        /// <summary>
        /// The binding context is ensured before CreateViewCalled is raised and before the base
        /// creates the view, so both find a binding context in place.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.EnsureBindingContextIsSet(inflater);
            CreateViewCalled?.Raise(this, new MvxCreateViewParameters(inflater, container, savedInstanceState));
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        /// <summary>
        /// Like the other lifecycle overrides, this raises its event before calling the base
        /// method.
        /// </summary>
        public override void OnStart()
        {
            StartCalled.Raise(this);
            base.OnStart();
        }

        public override void OnAttach(Android.App.Activity activity)
        {
            AttachCalled?.Raise(this, activity);
            base.OnAttach(activity);
        }

        public override void OnResume()
        {
            // Each resume replaces the presenter's current tab container, so the most recently
            // resumed container is the one the presenter holds.
            Presenter.Current.CurrentTabContainer = this;
            ResumeCalled.Raise(this);
            base.OnResume();
        }

        public override void OnPause()
        {
            PauseCalled.Raise(this);
            base.OnPause();
        }

        public override void OnStop()
        {
            StopCalled.Raise(this);
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            DestroyViewCalled.Raise(this);
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            DestroyCalled.Raise(this);
            base.OnDestroy();
        }

        public override void OnDetach()
        {
            DetachCalled.Raise(this);
            base.OnDetach();
        }

        /// <summary>
        /// DisposeCalled is raised only for an explicit dispose (disposing true), not on the
        /// finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DisposeCalled.Raise(this);
            base.Dispose(disposing);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            SaveInstanceStateCalled?.Raise(this, outState);
            base.OnSaveInstanceState(outState);
        }
    }

    /// <summary>
    /// The getter casts the inherited view model, so a view model of another type throws
    /// InvalidCastException, while null passes through.
    /// </summary>
    public abstract class BaseMvxContainerFragment<TViewModel> : BaseMvxContainerFragment where TViewModel : MvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public class BaseMvxContainerFragment
        <TViewModel, TRootViewModel> : BaseMvxContainerFragment<TViewModel>
        where TViewModel : MvxViewModel
        where TRootViewModel : Core.BaseViewModel
    {
        /// <summary>
        /// Shows the root screen by sending the presenter a default request for TRootViewModel.
        /// </summary>
        protected override void DisplayRootViewModel()
        {
            Presenter.Current.Show(MvxViewModelRequest
                .GetDefaultRequest(typeof(TRootViewModel)));
        }
    }
}
