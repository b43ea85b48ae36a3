/*
 * Bundles one reference to each shared service, client and helper given to the constructor and
 * exposes each as a property, so consumers can take them from a single object. The constructor
 * only copies each argument into its property. Nothing is checked or wrapped, so a null argument
 * stays null in the bundle. No member reads or combines the services; behaviour lives entirely in
 * the services themselves.
 */
using Acr.UserDialogs;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Solvonix.SAL;
using static Solvonix.Core.AggregatedServices;

namespace Solvonix.Core
{
    /// <summary>
    /// There is are a few services that may be created during the pipeline of the app and must be created in the ViewModels that actually end up using them.
    /// In order to account for those instances, this class holds all of the access or management client in a nice struct that viewmodels can then pull from the 'parent' view models
    /// if they do not actually have their own created when they are constructed. 
    /// The logger just exists as a reference in case a problem ever arises that needs us to debug something. 
    /// </summary>
    public class AggregatedServices : IAggregatedServices
    {
        /// <summary>
        /// Properties through TrackingService have private setters, and those from
        /// VeterinarianService on are get-only. Nothing in this class assigns either kind outside
        /// the constructor.
        /// </summary>
        public ILogger Logger { get; private set; }
        /// <summary>
        /// Dialog service from Acr.UserDialogs, carried so consumers can show prompts without
        /// resolving it themselves.
        /// </summary>
        public IUserDialogs UserDialogs { get; private set; }
        public ISolvonixClient SolvonixClient { get; private set; }
        public IMvxMessenger Messenger { get; private set; }
        public IProductService ProductService { get; private set; }
        /// <summary>
        /// Filled from the constructor argument named cartService, so the parameter and property
        /// names differ.
        /// </summary>
        public ICheckoutService CheckoutService { get; private set; }
        public IAccountService AccountService { get; private set; }
        public IAccessManagementService AccessManagementService { get; private set; }
        /// <summary>
        /// Filled from the argument named rdService.
        /// </summary>
        public IRepeatDeliveryService RepeatDeliveryService { get; private set; }
        public IPayPalService PayPalService { get; private set; }
        public IEngagementService EngagementService { get; private set; }
        /// <summary>
        /// Filled from the argument named platform.
        /// </summary>
        public IPlatformService PlatformService { get; private set; }
        public IPaymentService PaymentService { get; private set; }
        /// <summary>
        /// Filled from the argument named ugcService. The property name is shorter than its
        /// interface name.
        /// </summary>
        public IUserGeneratedContentService UGCService { get; private set; }
        public IGoogleApiService GoogleApiService { get; private set; }
        /// <summary>
        /// Filled from the argument named content.
        /// </summary>
        public IContentService ContentService { get; private set; }
        public ISolvonixStaticDataService SolvonixStaticDataService { get; private set; }

        /// <summary>
        /// Filled from the argument named tabInitService. The property name differs from both its
        /// type and its parameter.
        /// </summary>
        public ITabInitService TabViewModelInitService { get; private set; }
        public IPhotoGalleryService PhotoGalleryService { get; private set; }
        public IPhotoIdentifierExtractionService PhotoIdentifierExtractionService { get; private set; }
        public ITrackingService TrackingService { get; private set; }
        public IVeterinarianService VeterinarianService { get; }
        public IEventTimingService EventTimingService { get; }
        public IImageManipulationService ImageManipulationService { get; }

        public ICompleteCareService CompleteCareService { get; }

        public ILocationService LocationService { get; }

        public IWebEPSErrorClient WebEPSErrorClient { get; }

        public ISpaClubService SpaClubService { get; }

        public IInitializeTokenService InitializeTokenService { get; }
        public IUrlRoutingService UrlRoutingService { get; }
        public IBranchEventTrackingService BranchEventTrackingService { get; }
        /// <summary>
        /// Both Apple pieces and both Google pieces are exposed. AccountService takes the Google
        /// sign-in, Google auth and Apple coordinator services directly, while this bundle also
        /// carries the plain Apple sign-in service.
        /// </summary>
        public IAppleSignInService AppleSignInService {get;}
        public IAppleSignInCoordinatorService AppleSignInCoordinatorService { get; }
        public IGoogleAuthService GoogleAuthService { get; }
        public IGoogleSignInService GoogleSignInService { get; }
        /// <summary>
        /// Navigation service from MvvmCross, carried alongside the app services.
        /// </summary>
        public IMvxNavigationService NavigationService { get; }
        public IConfigurationService ConfigurationService { get; }
        public IRestFlowControlService RestFlowControlService { get; }
        public IXamarinFormsFeatureFlagService XamarinFormsFeatureFlagService { get; }

        /// <summary>
        /// Parameters are matched by position, so reordering them changes which service lands in
        /// which property for any caller that passes them positionally.
        /// </summary>
        public AggregatedServices(ILogger logger,
                                  IUserDialogs userDialogs,
                                  IProductService productService,
                                  ISolvonixClient solvonixClient,
                                  IMvxMessenger messenger,
                                  ICheckoutService cartService,
                                  IAccountService accountService,
                                  IAccessManagementService accessManagementService,
                                  IRepeatDeliveryService rdService,
                                  IPayPalService payPalService,
                                  IEngagementService engagementService,
                                  IPlatformService platform,
                                  IPaymentService paymentService,
                                  IUserGeneratedContentService ugcService,
                                  IGoogleApiService googleApiService,
                                  IContentService content,
                                  ISolvonixStaticDataService solvonixStaticDataService,
                                  ITabInitService tabInitService,
                                  IPhotoGalleryService photoGalleryService,
                                  IPhotoIdentifierExtractionService photoIdentifierExtractionService,
                                  ITrackingService trackingService,
                                  IVeterinarianService veterinarianService,
                                  IEventTimingService eventTimingService,
                                  IImageManipulationService imageManipulationService,
                                  ICompleteCareService completeCareService,
                                  ILocationService locationService,
                                  IWebEPSErrorClient webEPSErrorClient,
                                  ISpaClubService spaClubService,
                                  IInitializeTokenService initializeTokenService,
                                  IUrlRoutingService urlRoutingService,
                                  IBranchEventTrackingService branchEventTrackingService,
                                  IAppleSignInService appleSignInService,
                                  IAppleSignInCoordinatorService appleSignInCoordinatorService,
                                  IGoogleAuthService googleAuthService,
                                  IGoogleSignInService googleSignInService,
                                  IMvxNavigationService navigationService,
                                  IConfigurationService configurationService,
                                  IRestFlowControlService restFlowControlService,
                                  IXamarinFormsFeatureFlagService xamarinFormsFeatureFlagService)
        {
            // Each line copies one argument. A property added above needs a matching parameter and
            // assignment here, or it stays null.
            Logger = logger;
            UserDialogs = userDialogs;
            SolvonixClient = solvonixClient;
            Messenger = messenger;
            ProductService = productService;
            CheckoutService = cartService;
            AccountService = accountService;
            AccessManagementService = accessManagementService;
            RepeatDeliveryService = rdService;
            PayPalService = payPalService;
            EngagementService = engagementService;
            PlatformService = platform;
            PaymentService = paymentService;
            UGCService = ugcService;
            GoogleApiService = googleApiService;
            ContentService = content;
            SolvonixStaticDataService = solvonixStaticDataService;
            TabViewModelInitService = tabInitService;
            PhotoGalleryService = photoGalleryService;
            PhotoIdentifierExtractionService = photoIdentifierExtractionService;
            TrackingService = trackingService;
            VeterinarianService = veterinarianService;
            EventTimingService = eventTimingService;
            ImageManipulationService = imageManipulationService;
            CompleteCareService = completeCareService;
            // SpaClubService and LocationService are assigned in the opposite order to their
            // parameters. This has no effect because each assignment is independent.
            SpaClubService = spaClubService; 
            LocationService = locationService;
            WebEPSErrorClient = webEPSErrorClient;
            InitializeTokenService = initializeTokenService;
            UrlRoutingService = urlRoutingService;
            BranchEventTrackingService = branchEventTrackingService;
            AppleSignInService = appleSignInService;
            AppleSignInCoordinatorService = appleSignInCoordinatorService;
            GoogleAuthService = googleAuthService;
            GoogleSignInService = googleSignInService;
            NavigationService = navigationService;
            ConfigurationService = configurationService;
            RestFlowControlService = restFlowControlService;
            // The last assignment completes the bundle. Nothing runs after construction.
            XamarinFormsFeatureFlagService = xamarinFormsFeatureFlagService;
        }
    }
}
