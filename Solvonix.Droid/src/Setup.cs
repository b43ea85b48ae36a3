/*
 * MvvmCross setup for the Xamarin.Forms Android app. It registers Android implementations of the
 * shared service interfaces, replaces the default navigation service with SolvonixNavigation and
 * adds the app's custom binding targets and extra view assemblies. It also creates the view
 * presenter and routes logging through Serilog. The last-chance step points UserDialogs at
 * whatever activity is on top, and CreateFormsApplication and CreateApp return the Forms and
 * MvvmCross application objects.
 */
using Android.Content;
using MvvmCross.Forms;
using MvvmCross.Forms.Platforms.Android.Core;
using MvvmCross.Presenters;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Navigation;
using MvvmCross.Views;
using MvvmCross.ViewModels;
using Serilog;
using Serilog.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Google.Android.Material.Navigation;
using AndroidX.DrawerLayout.Widget;
using BranchXamarinSDK;
using Android.Util;
using Microsoft.Extensions.Logging;
using MvvmCross.IoC;
using Solvonix.Core;
using FFImageLoading.Svg.Platform;
using Solvonix.Shared;
using MvvmCross;
using Acr.UserDialogs;
using Android.App;
using Solvonix.SAL;

namespace Solvonix.Droid
{
    public class Setup : MvxFormsAndroidSetup
    {
        private const string TAG = "Push-Setup:MvxAppCompatSetup";

        protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
            base.InitializeFirstChance(iocProvider);

            // Here, we can make registrations specific to Android
            Mvx.IoCProvider.RegisterType<IPlatformService, PlatformService>();
            Mvx.IoCProvider.RegisterType<ILocationPermissionsService, LocationPermissionsService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAnalyticsService, AnalyticsService>();
            // PayPalService is constructed right here during setup, unlike the factory and lazy
            // singletons, which are created on first resolve.
            var service = new PayPalService();
            Mvx.IoCProvider.RegisterSingleton<IPayPalService>(service);
            // VideoPlayerService and the other factory-registered singletons are built once, on
            // first resolve, and then shared.
            Mvx.IoCProvider.RegisterSingleton<IVideoPlayerService>(() => { return new VideoPlayerService(); });

            Mvx.IoCProvider.RegisterType<IHttpClientHandlerProvider, HttpClientHandlerProvider>();

            // The factory reads ApplicationContext when it runs, so KeyStoreService gets the
            // application context rather than an activity.
            Mvx.IoCProvider.RegisterSingleton<IPlatformSecureStore>(() => { return new KeyStoreService(ApplicationContext); });
            Mvx.IoCProvider.RegisterSingleton<ICustomOverlay>(() => { return new CustomOverlayService(); });
            Mvx.IoCProvider.RegisterSingleton<ITabService>(() => { return new TabService(); });
            Mvx.IoCProvider.RegisterSingleton<IPhotoGalleryService>(() => { return new PhotoGalleryService(); });
            Mvx.IoCProvider.RegisterSingleton<IPhotoIdentifierExtractionService>(() => { return new PhotoIdentifierExtractionService(); });
            Mvx.IoCProvider.RegisterSingleton<IImageManipulationService>(() => { return new ImageManipulationService(); });
            Mvx.IoCProvider.RegisterSingleton<IGoogleAuthService>(() => { return new GoogleAuthService(); });

            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IBranchEventTrackingService, Solvonix.Shared.BranchEventtrackingService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAppleSignInService, UnsupportedAppleSignInService>();
		    Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAirshipMessageService, AirshipMessageService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IQuaviliaService, QuaviliaService>();

            Mvx.IoCProvider.RegisterSingleton<IPresentationService>(() => { return new PresentationService(); });

            Serilog.Log.Information(TAG, "InitializeIoC completed");
        }

        protected override void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
        {
            base.RegisterDefaultSetupDependencies(iocProvider);

            // Replaces the default navigation service with SolvonixNavigation, built from the same
            // loader, dispatcher and IoC provider.
            iocProvider.LazyConstructAndRegisterSingleton<IMvxNavigationService, IMvxViewModelLoader, IMvxViewDispatcher, IMvxIoCProvider>(
                (loader, dispatcher, provider) =>
                    new SolvonixNavigation(
                        loader,
                        dispatcher,
                        provider
                    )
            );
        }


        internal void InitForBackgrounService()
        {
            // Gets or creates the MvvmCross setup singleton for the application context and runs
            // its initialization if that has not happened yet.
            var av = MvvmCross.Platforms.Android.Core.MvxAndroidSetupSingleton.EnsureSingletonAvailable(this.ApplicationContext);
            av.EnsureInitialized();
        }

        protected override void FillTargetFactories(MvvmCross.Binding.Bindings.Target.Construction.IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
            // The base factories are filled first, and then each Register call adds one custom
            // target binding to the registry.
            Solvonix.Droid.TextEntryTargetBinding.Register(registry);

            //FontEditTextHintTargetBinding
            Solvonix.Droid.FontEditTextHintTargetBinding.Register(registry);

            Solvonix.Droid.PhotoViewTargetBinding.Register(registry);

            Solvonix.Droid.FontTextViewTextColorTargetBinding.Register(registry);

            Solvonix.Droid.ViewTopMarginTargetBinding.Register(registry);

            Solvonix.Droid.SpannableTextBinding.Register(registry);

            Solvonix.Droid.BrandAndProductTargetBinding.Register(registry);

            Solvonix.Droid.DetailsSpannapleTargetBinding.Register(registry);

            Solvonix.Droid.ScaleTypeTargetBinding.Register(registry);
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // Registering the presenter instance also lets it be resolved by its concrete
            // Presenter type, in addition to being returned to MvvmCross.
            var p = new Presenter(AndroidViewAssemblies);
            Mvx.IoCProvider.RegisterSingleton(p);
            return p;
        }

        protected override IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                // Adding these assemblies lets MvvmCross find the navigation, drawer, toolbar,
                // view pager, recycler and floating action button widgets by name when inflating
                // layouts.
                var toReturn = base.AndroidViewAssemblies.ToList();
                toReturn.Add(typeof(NavigationView).Assembly);
                toReturn.Add(typeof(DrawerLayout).Assembly);
                toReturn.Add(typeof(AndroidX.AppCompat.Widget.Toolbar).Assembly);
                toReturn.Add(typeof(AndroidX.ViewPager.Widget.ViewPager).Assembly);
                toReturn.Add(typeof(MvvmCross.DroidX.RecyclerView.MvxRecyclerView).Assembly);
                toReturn.Add(typeof(Google.Android.Material.FloatingActionButton.FloatingActionButton).Assembly);
                return toReturn;
            }
        }

        protected override void InitializeLastChance(IMvxIoCProvider iocProvider)
        {
            base.InitializeLastChance(iocProvider);

            // The function resolves the top activity each time a dialog is shown, so dialogs
            // attach to the current activity instead of one captured at setup.
            UserDialogs.Instance = new ZalsaLorerDialogs(() =>
                    {
                        return Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity>().Activity;
                    });
        }

        protected override ILoggerProvider CreateLogProvider()
        {
            // Created without a logger, so the provider writes to Serilog's static logger.
            return new Serilog.Extensions.Logging.SerilogLoggerProvider();
        }

        protected override ILoggerFactory CreateLogFactory()
        {
            // initialize Serilog here
            Serilog.Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Debug()
                .CreateLogger();

            return new SerilogLoggerFactory();
        }

        protected override Xamarin.Forms.Application CreateFormsApplication()
        {
            return new Solvonix.Core.FormsApp();
        }

        protected override MvvmCross.ViewModels.IMvxApplication CreateApp(IMvxIoCProvider iocProvider)
        {
            return new Core.App();
        }

    }
}
