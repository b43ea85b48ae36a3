using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using Solvonix.SAL;
using Solvonix.SAL.Factories;

namespace Solvonix.Core
{
    /// <summary>
    /// The MvvmCross application (created by the platform Setup): registers the core services, the
    /// caches ("Store" classes) and the SAL clients, and starts the app on LaunchViewModel. The platform
    /// services are registered by the Setup before this runs.
    /// </summary>
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            // The SAL's HTTP client factory (Solvonix.SAL.Startup) is built here; the clients take
            // their HttpClient from it.
            Solvonix.SAL.Startup.Init();

            CreatableTypes().EndingWith("Service").AsInterfaces().RegisterAsLazySingleton();

            foreach (var store in CreatableTypes().EndingWith("Store"))
            {
                Mvx.IoCProvider.RegisterSingleton(store, () => Mvx.IoCProvider.IoCConstruct(store));
            }

            typeof(ISolvonixClient).Assembly.CreatableTypes().EndingWith("Client").AsInterfaces().RegisterAsLazySingleton();
            Mvx.IoCProvider.RegisterSingleton<IApiConfiguration>(() => AppConfig.Environment);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IWebEpsRequestFactory, WebEpsRequestFactory>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISecureAccessTokenStorageProvider, SecureStoreUtility>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUniqueClientIdentifierProvider, UniqueClientIdentifierProvider>();
            Mvx.IoCProvider.RegisterSingleton<IUserDialogs>(() => UserDialogs.Instance);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAggregatedServices, AggregatedServices>();

            RegisterAppStart<LaunchViewModel>();
        }
    }
}
