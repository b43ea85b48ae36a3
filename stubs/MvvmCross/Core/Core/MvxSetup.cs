// Stand-in for MvvmCross (not served here): the setup that builds the container, registers the core services
// (view model loader, navigation, messenger, JSON, views lookup, view dispatcher), creates the app and runs its
// Initialize. Platform setups override the hooks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Base;
using MvvmCross.Exceptions;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Core
{
    public interface IMvxSetupMonitor
    {
        Task InitializationComplete();
    }

    public abstract class MvxSetup
    {
        protected IMvxIoCProvider IocProvider { get; private set; }

        /// <summary>Creates the app's setup: the concrete MvxSetup subclass loaded outside the MvvmCross assemblies.</summary>
        public static MvxSetup CreateSetup()
        {
            var setupType = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !a.GetName().Name.StartsWith("MvvmCross", StringComparison.Ordinal))
                .SelectMany(a => a.CreatableTypes())
                .FirstOrDefault(t => typeof(MvxSetup).IsAssignableFrom(t));
            if (setupType == null)
                throw new MvxException("Could not find a Setup class for the application");
            return (MvxSetup)Activator.CreateInstance(setupType);
        }

        /// <summary>New container, logging, and the default services (RegisterDefaultSetupDependencies).</summary>
        public virtual void InitializePrimary()
        {
            IocProvider = CreateIocProvider();
            Mvx.IoCProvider = IocProvider;
            IocProvider.RegisterSingleton(this);

            var logFactory = CreateLogFactory();
            var logProvider = CreateLogProvider();
            if (logFactory != null)
            {
                if (logProvider != null)
                    logFactory.AddProvider(logProvider);
                IocProvider.RegisterSingleton(logFactory);
            }

            RegisterDefaultSetupDependencies(IocProvider);
        }

        /// <summary>First-chance registrations, views, dispatcher, the app (and its Initialize), last-chance registrations.</summary>
        public virtual void InitializeSecondary()
        {
            InitializeFirstChance(IocProvider);

            var viewsContainer = CreateViewsContainer();
            viewsContainer.AddAll(GetViewAssemblies());
            IocProvider.RegisterSingleton(viewsContainer);

            var dispatcher = CreateViewDispatcher();
            IocProvider.RegisterSingleton(dispatcher);
            IocProvider.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(dispatcher);
            if (dispatcher is IMvxMainThreadDispatcher mainThreadDispatcher)
                IocProvider.RegisterSingleton(mainThreadDispatcher);

            var app = CreateApp(IocProvider);
            IocProvider.RegisterSingleton(app);
            app.Initialize();

            InitializeLastChance(IocProvider);
        }

        protected virtual IMvxIoCProvider CreateIocProvider() => new MvxIoCProvider();

        protected virtual ILoggerFactory CreateLogFactory() => null;
        protected virtual ILoggerProvider CreateLogProvider() => null;

        protected virtual void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
        {
            iocProvider.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader(iocProvider));
            iocProvider.LazyConstructAndRegisterSingleton<IMvxNavigationService, IMvxViewModelLoader, IMvxViewDispatcher, IMvxIoCProvider>(
                (loader, dispatcher, provider) => new MvxNavigationService(loader, dispatcher, provider));
            iocProvider.LazyConstructAndRegisterSingleton<IMvxMessenger, MvxMessengerHub>();
            iocProvider.RegisterSingleton<IMvxJsonConverter>(new MvxJsonConverter());
        }

        protected virtual void InitializeFirstChance(IMvxIoCProvider iocProvider) { }
        protected virtual void InitializeLastChance(IMvxIoCProvider iocProvider) { }

        protected virtual IMvxViewsContainer CreateViewsContainer() => new MvxViewsContainer();

        /// <summary>Assemblies searched for views (IMvxView types); by default the setup's and the app's.</summary>
        protected virtual IEnumerable<Assembly> GetViewAssemblies() => new[] { GetType().Assembly };

        /// <summary>By default the dispatcher hands requests to the IMvxViewPresenter registered in the container.</summary>
        protected virtual IMvxViewDispatcher CreateViewDispatcher()
            => new MvxViewDispatcher(() => Mvx.IoCProvider.Resolve<IMvxViewPresenter>());

        protected abstract IMvxApplication CreateApp(IMvxIoCProvider iocProvider);
    }

    /// <summary>Runs the setup once per process (EnsureInitialized) and tells a monitor when it is done.</summary>
    public abstract class MvxSetupSingleton : MvxSingleton<MvxSetupSingleton>
    {
        private readonly object _lock = new object();
        private bool _initialized;

        protected MvxSetup Setup { get; set; }

        protected virtual void CreateSetup() => Setup = MvxSetup.CreateSetup();

        protected static TMvxSetupSingleton EnsureSingletonAvailable<TMvxSetupSingleton>()
            where TMvxSetupSingleton : MvxSetupSingleton, new()
        {
            if (Instance is TMvxSetupSingleton existing)
                return existing;
            var singleton = new TMvxSetupSingleton();
            singleton.CreateSetup();
            return singleton;
        }

        public virtual void EnsureInitialized()
        {
            lock (_lock)
            {
                if (_initialized)
                    return;
                Setup.InitializePrimary();
                Setup.InitializeSecondary();
                _initialized = true;
            }
        }

        public virtual async Task InitializeAndMonitor(IMvxSetupMonitor setupMonitor)
        {
            EnsureInitialized();
            if (setupMonitor != null)
                await setupMonitor.InitializationComplete().ConfigureAwait(false);
        }

        /// <summary>
        /// Does nothing in this stub, so a monitor passed to InitializeAndMonitor is still
        /// notified; MvvmCross stops notifying that monitor.
        /// </summary>
        public virtual void RemoveInitializationMonitor(IMvxSetupMonitor setupMonitor) { }
    }
}
