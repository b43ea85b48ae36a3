// Stand-in for MvvmCross.Platforms.Android and MvvmCross.Forms.Platforms.Android (not served here): the Android
// setup (the application context, the Android view presenter, the target bindings the setup fills, the current top
// activity) over the core setup, the setup singleton the splash screen starts, and the Forms setup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Core;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android
{
	public interface IMvxAndroidCurrentTopActivity
	{
		Activity Activity { get; }
	}

	public interface IMvxAndroidGlobals
	{
		Context ApplicationContext { get; }
		string ExecutableNamespace { get; }
		Assembly ExecutableAssembly { get; }
	}

	/// <summary>The top activity: the last one created or resumed that is not yet destroyed (from the application's activity callbacks).</summary>
	public class MvxApplicationCallbacksCurrentTopActivity : Java.Lang.Object, Application.IActivityLifecycleCallbacks, IMvxAndroidCurrentTopActivity
	{
		private readonly List<Activity> _activities = new List<Activity>();

		public Activity Activity
		{
			get { lock (_activities) return _activities.LastOrDefault(a => !a.IsFinishing) ?? _activities.LastOrDefault(); }
		}

		private void MoveToTop(Activity activity)
		{
			lock (_activities)
			{
				_activities.Remove(activity);
				_activities.Add(activity);
			}
		}

		public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => MoveToTop(activity);
		public void OnActivityResumed(Activity activity) => MoveToTop(activity);
		public void OnActivityStarted(Activity activity) { }
		public void OnActivityPaused(Activity activity) { }
		public void OnActivityStopped(Activity activity) { }
		public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }
		public void OnActivityDestroyed(Activity activity) { lock (_activities) _activities.Remove(activity); }
	}
}

namespace MvvmCross.Platforms.Android.Core
{
	using MvvmCross.Platforms.Android;

	public abstract class MvxAndroidSetup : MvxSetup, IMvxAndroidGlobals
	{
		public Context ApplicationContext { get; private set; }
		public virtual string ExecutableNamespace => GetType().Namespace;
		public virtual Assembly ExecutableAssembly => GetType().Assembly;

		public virtual void PlatformInitialize(Context applicationContext) => ApplicationContext = applicationContext;

		/// <summary>Registers the Android services (globals, top activity, presenter, target bindings) before the app's own first-chance registrations.</summary>
		protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
		{
			iocProvider.RegisterSingleton<IMvxAndroidGlobals>(this);
			var topActivity = new MvxApplicationCallbacksCurrentTopActivity();
			(ApplicationContext as Application ?? Application.Context as Application)?.RegisterActivityLifecycleCallbacks(topActivity);
			iocProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(topActivity);

			var presenter = CreateViewPresenter();
			iocProvider.RegisterSingleton(presenter);
			iocProvider.RegisterSingleton<IMvxViewPresenter>(presenter);

			var registry = new MvxTargetBindingFactoryRegistry();
			FillTargetFactories(registry);
			iocProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);

			base.InitializeFirstChance(iocProvider);
		}

		protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter(AndroidViewAssemblies);

		/// <summary>Assemblies searched for views: the setup's (the app's Android head).</summary>
		protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { GetType().Assembly };

		protected override IEnumerable<Assembly> GetViewAssemblies() => AndroidViewAssemblies.Append(GetType().Assembly).Distinct();

		protected override IMvxViewDispatcher CreateViewDispatcher()
			=> new MvxAndroidViewDispatcher(() => Mvx.IoCProvider.Resolve<IMvxViewPresenter>());

		protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry) { }
	}

	/// <summary>Runs main-thread work on Android's main looper: at once when already there, else posted to it.</summary>
	public class MvxAndroidViewDispatcher : MvxViewDispatcher
	{
		public MvxAndroidViewDispatcher(Func<IMvxViewPresenter> presenter) : base(presenter) { }

		public override bool IsOnMainThread => Looper.MainLooper.IsCurrentThread;

		public override bool RequestMainThreadAction(Action action, bool maskExceptions = true)
		{
			if (IsOnMainThread)
				return base.RequestMainThreadAction(action, maskExceptions);
			return new Handler(Looper.MainLooper).Post(() => base.RequestMainThreadAction(action, maskExceptions));
		}
	}

	/// <summary>Creates the app's Setup once per process for the application context, and runs it (EnsureInitialized).</summary>
	public class MvxAndroidSetupSingleton : MvxSetupSingleton
	{
		public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
		{
			var singleton = EnsureSingletonAvailable<MvxAndroidSetupSingleton>();
			(singleton.Setup as MvxAndroidSetup)?.PlatformInitialize(applicationContext);
			return singleton;
		}
	}
}

namespace MvvmCross.Forms.Platforms.Android.Core
{
	using MvvmCross.Platforms.Android.Core;

	/// <summary>The Android setup of a Forms app: the Forms application comes from CreateFormsApplication, once, at the end of
	/// the setup (Forms is initialised first if nobody has yet), and is the current Forms application, whose resources pages read.</summary>
	public abstract class MvxFormsAndroidSetup : MvxAndroidSetup, MvvmCross.Forms.IMvxFormsSetup
	{
		private Xamarin.Forms.Application _formsApplication;

		public Xamarin.Forms.Application FormsApplication
		{
			get
			{
				if (!Xamarin.Forms.Forms.IsInitialized)
					Xamarin.Forms.Forms.Init(ApplicationContext, null);
				_formsApplication ??= CreateFormsApplication();
				Xamarin.Forms.Application.Current = _formsApplication;
				return _formsApplication;
			}
		}

		protected abstract Xamarin.Forms.Application CreateFormsApplication();

		/// <summary>The Forms application's assembly holds the pages (content pages and their view models) too.</summary>
		protected override IEnumerable<Assembly> GetViewAssemblies() => base.GetViewAssemblies().Append(FormsApplication.GetType().Assembly).Distinct();

		protected override void InitializeLastChance(IMvxIoCProvider iocProvider)
		{
			_ = FormsApplication;
			base.InitializeLastChance(iocProvider);
		}
	}
}
