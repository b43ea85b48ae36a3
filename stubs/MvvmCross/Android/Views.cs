// Stand-in for MvvmCross.Platforms.Android.Views (not served here): MvxActivity and MvxFragment carry their view
// model: an activity takes it from its intent (the request the presenter put there) through the view model loader,
// a fragment is given it by the presenter. Their lifecycle drives the view model's (ViewCreated, ViewAppearing,
// ViewAppeared, ViewDisappearing, ViewDisappeared, ViewDestroy). The splash screen runs the setup and the app start.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core;
using MvvmCross.Core.Parse.StringDictionary;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
	public interface IMvxAndroidView : IMvxView, IMvxBindingContextOwner
	{
	}

	/// <summary>Requests carried by intents: the request as text, and a view model instance by key.</summary>
	public static class MvxAndroidViewModelRequests
	{
		public const string RequestExtra = "__mvxViewModelRequest";
		public const string InstanceExtra = "__mvxViewModelInstance";
		private static readonly Dictionary<string, IMvxViewModel> Instances = new Dictionary<string, IMvxViewModel>();

		public static void PutRequest(Intent intent, MvxViewModelRequest request)
		{
			var plain = new MvxViewModelRequest(request.ViewModelType) { ParameterValues = request.ParameterValues, PresentationValues = request.PresentationValues };
			intent.PutExtra(RequestExtra, new MvxViewModelRequestCustomTextSerializer().SerializeObject(plain));
			if (request is MvxViewModelInstanceRequest { ViewModelInstance: { } instance })
			{
				var key = Guid.NewGuid().ToString("N");
				lock (Instances) Instances[key] = instance;
				intent.PutExtra(InstanceExtra, key);
			}
		}

		/// <summary>The view model for an activity's intent: the instance it carries, or one loaded for its request.</summary>
		public static IMvxViewModel LoadFrom(Intent intent, Bundle savedState)
		{
			var key = intent?.GetStringExtra(InstanceExtra);
			if (key != null)
				lock (Instances)
					if (Instances.Remove(key, out var instance))
						return instance;
			var text = intent?.GetStringExtra(RequestExtra);
			if (text == null)
				return null;
			var request = new MvxViewModelRequestCustomTextSerializer().DeserializeObject<MvxViewModelRequest>(text);
			// The loader gets null for saved state here, where MvvmCross passes the saved bundle
			// on.
			return Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
		}
	}

	public abstract class MvxActivity : AppCompatActivity, IMvxAndroidView
	{
		private IMvxAndroidBindingContext _bindingContext;

		protected MvxActivity() { }
		protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public IMvxBindingContext BindingContext
		{
			get => _bindingContext ??= new MvxAndroidBindingContext(this, new MvxSimpleLayoutInflaterHolder(LayoutInflater), DataContext);
			set => _bindingContext = value as IMvxAndroidBindingContext;
		}

		private object _dataContext;
		public object DataContext
		{
			get => _dataContext;
			set
			{
				_dataContext = value;
				if (_bindingContext != null) _bindingContext.DataContext = value;
			}
		}

		public IMvxViewModel ViewModel
		{
			get => DataContext as IMvxViewModel;
			set
			{
				DataContext = value;
				OnViewModelSet();
			}
		}

		protected virtual void OnViewModelSet() { }

		/// <summary>Without a view model the one the intent names is loaded; a view model that cannot be loaded throws MvxException.</summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			if (ViewModel == null)
			{
				try
				{
					ViewModel = MvxAndroidViewModelRequests.LoadFrom(Intent, bundle);
				}
				catch (MvxException)
				{
					throw;
				}
				catch (Exception ex)
				{
					throw new MvxException(ex, "Failed to load the view model of {0}", GetType().Name);
				}
			}
			ViewModel?.ViewCreated();
			MvxAndroidViewPresenter.OnActivityCreated(this);
		}

		protected override void OnStart()
		{
			base.OnStart();
			ViewModel?.ViewAppearing();
		}

		protected override void OnResume()
		{
			base.OnResume();
			ViewModel?.ViewAppeared();
		}

		protected override void OnPause()
		{
			ViewModel?.ViewDisappearing();
			base.OnPause();
		}

		protected override void OnStop()
		{
			ViewModel?.ViewDisappeared();
			base.OnStop();
		}

		protected override void OnDestroy()
		{
			ViewModel?.ViewDestroy(IsFinishing);
			base.OnDestroy();
		}

		public override void SetContentView(int layoutResId)
		{
			var view = this.BindingInflate(layoutResId, null);
			SetContentView(view);
		}

		public View BindingInflate(int resourceId, ViewGroup viewGroup) => ((IMvxAndroidBindingContext)BindingContext).BindingInflate(resourceId, viewGroup);
	}

	public abstract class MvxActivity<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
	{
		protected MvxActivity() { }
		protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public new TViewModel ViewModel
		{
			get => (TViewModel)base.ViewModel;
			set => base.ViewModel = value;
		}
	}

	/// <summary>The launcher: on resume it runs the setup (once per process) and then the app start; a started app
	/// just closes the splash.</summary>
	public abstract class MvxSplashScreenActivity : MvxActivity, IMvxSetupMonitor
	{
		private Bundle _bundle;
		private bool _isResumed;

		protected MvxSplashScreenActivity() { }
		protected MvxSplashScreenActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		protected override void OnCreate(Bundle bundle)
		{
			_bundle = bundle;
			ViewModel = new MvxNullViewModel();
			base.OnCreate(bundle);
		}

		protected override void OnResume()
		{
			base.OnResume();
			_isResumed = true;
			var setup = MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext);
			// Waits for the setup synchronously in this stub; the MvvmCross splash screen does not
			// block on it.
			setup.InitializeAndMonitor(this).GetAwaiter().GetResult();
		}

		protected override void OnPause()
		{
			_isResumed = false;
			base.OnPause();
		}

		public virtual async Task InitializationComplete()
		{
			if (!_isResumed)
				return;
			await RunAppStartAsync(_bundle);
		}

		protected virtual async Task RunAppStartAsync(Bundle bundle)
		{
			if (Mvx.IoCProvider.TryResolve(out IMvxAppStart startup))
			{
				if (!startup.IsStarted)
					await startup.StartAsync(GetAppStartHint(bundle));
				else
					Finish();
			}
		}

		protected virtual object GetAppStartHint(object hint = null) => hint;
	}

	public class MvxNullViewModel : MvxViewModel
	{
	}
}

namespace MvvmCross.Platforms.Android.Views.Fragments
{
	using MvvmCross.Platforms.Android.Views;

	public interface IMvxFragmentView : IMvxAndroidView
	{
		string UniqueImmutableCacheTag { get; }
	}

	public class MvxCreateViewParameters
	{
		public MvxCreateViewParameters(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			Inflater = inflater;
			Container = container;
			SavedInstanceState = savedInstanceState;
		}

		public LayoutInflater Inflater { get; }
		public ViewGroup Container { get; }
		public Bundle SavedInstanceState { get; }
	}

	public class MvxFragment : AndroidX.Fragment.App.Fragment, IMvxFragmentView
	{
		protected MvxFragment() { }
		protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public IMvxBindingContext BindingContext { get; set; }

		private object _dataContext;
		public object DataContext
		{
			get => _dataContext;
			set
			{
				_dataContext = value;
				if (BindingContext != null) BindingContext.DataContext = value;
			}
		}

		public virtual IMvxViewModel ViewModel
		{
			get => DataContext as IMvxViewModel;
			set
			{
				DataContext = value;
				OnViewModelSet();
			}
		}

		public string UniqueImmutableCacheTag => Tag;

		public virtual void OnViewModelSet() { }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			ViewModel?.ViewCreated();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			this.EnsureBindingContextIsSet(inflater);
			return base.OnCreateView(inflater, container, savedInstanceState);
		}

		public override void OnStart()
		{
			base.OnStart();
			ViewModel?.ViewAppearing();
		}

		public override void OnResume()
		{
			base.OnResume();
			ViewModel?.ViewAppeared();
		}

		public override void OnPause()
		{
			ViewModel?.ViewDisappearing();
			base.OnPause();
		}

		public override void OnStop()
		{
			ViewModel?.ViewDisappeared();
			base.OnStop();
		}

		public override void OnDestroy()
		{
			ViewModel?.ViewDestroy(IsRemoving || (Activity?.IsFinishing ?? false));
			base.OnDestroy();
		}
	}

	public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
	{
		protected MvxFragment() { }
		protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public new TViewModel ViewModel
		{
			get => (TViewModel)base.ViewModel;
			set => base.ViewModel = value;
		}
	}

	public static class MvxFragmentExtensions
	{
		/// <summary>Gives the fragment an Android binding context over the inflater, holding its data context.</summary>
		public static void EnsureBindingContextIsSet(this IMvxFragmentView fragment, LayoutInflater inflater)
		{
			if (fragment.BindingContext is IMvxAndroidBindingContext androidContext)
			{
				if (androidContext.LayoutInflaterHolder == null)
					androidContext.LayoutInflaterHolder = new MvxSimpleLayoutInflaterHolder(inflater);
				return;
			}
			fragment.BindingContext = new MvxAndroidBindingContext(inflater.Context, new MvxSimpleLayoutInflaterHolder(inflater), fragment.DataContext);
		}

		public static View BindingInflate(this IMvxFragmentView fragment, int resourceId, ViewGroup viewGroup)
			=> ((IMvxAndroidBindingContext)fragment.BindingContext).BindingInflate(resourceId, viewGroup);

		public static View BindingInflate(this IMvxFragmentView fragment, int resourceId, ViewGroup viewGroup, bool attachToRoot)
			=> ((IMvxAndroidBindingContext)fragment.BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);

		/// <summary>The Java name Android would give the fragment class: lower-case namespace, then the class name.</summary>
		public static string FragmentJavaName(this Type fragmentType)
			=> (fragmentType.Namespace ?? "").ToLowerInvariant() + "." + fragmentType.Name;
	}
}

// The project imports this namespace without using a member of it; an internal marker keeps it present.
namespace MvvmCross.Platforms.Android.Views.ViewModels { internal static class Marker { } }
