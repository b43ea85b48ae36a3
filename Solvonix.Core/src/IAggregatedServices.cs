/*
 * Bundles thirty-eight get-only service properties into one interface. A consumer takes this
 * single dependency and reaches logging, dialogs, messaging, navigation and each domain service
 * through it, with no setters.
 */
using Acr.UserDialogs;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public interface IAggregatedServices
    {
        /// <summary>
        /// ILogger's Error overloads accept ExceptionTag values for categorizing failures.
        /// </summary>
        ILogger Logger { get; }
        /// <summary>
        /// UserDialogs and Messenger come from Acr.UserDialogs and the MvvmCross messenger plugin.
        /// </summary>
        IUserDialogs UserDialogs { get; }
        IMvxMessenger Messenger { get; }
        IProductService ProductService { get; }
        ICheckoutService CheckoutService { get; }
        IAccountService AccountService { get; }
        IAccessManagementService AccessManagementService { get; }
        IRepeatDeliveryService RepeatDeliveryService { get; }
        IPayPalService PayPalService { get; }
        IEngagementService EngagementService { get; }
        IPlatformService PlatformService { get; }
        IPaymentService PaymentService { get; }
        /// <summary>
        /// The property name UGCService differs from its type, IUserGeneratedContentService.
        /// </summary>
        IUserGeneratedContentService UGCService { get; }
        IGoogleApiService GoogleApiService { get; }
        IContentService ContentService { get; }
        ISolvonixStaticDataService SolvonixStaticDataService { get; }
        /// <summary>
        /// TabViewModelInitService is typed as ITabInitService, so search by the type name when
        /// tracing it.
        /// </summary>
        ITabInitService TabViewModelInitService { get; }
        IPhotoGalleryService PhotoGalleryService { get; }
        IPhotoIdentifierExtractionService PhotoIdentifierExtractionService { get; }
        ITrackingService TrackingService { get; }
        IVeterinarianService VeterinarianService { get; }
        IEventTimingService EventTimingService { get; }
        IImageManipulationService ImageManipulationService { get; }
        ICompleteCareService CompleteCareService { get; }
        ISpaClubService SpaClubService { get; }
        ILocationService LocationService { get; }
        IWebEPSErrorClient WebEPSErrorClient { get; }
        IInitializeTokenService InitializeTokenService { get; }
        IUrlRoutingService UrlRoutingService { get; }
        IBranchEventTrackingService BranchEventTrackingService { get; }
        IAppleSignInService AppleSignInService { get; }
        IAppleSignInCoordinatorService AppleSignInCoordinatorService { get; }
        IGoogleAuthService GoogleAuthService { get; }
        IGoogleSignInService GoogleSignInService { get; }
        /// <summary>
        /// Navigation goes through MvvmCross's IMvxNavigationService.
        /// </summary>
        IMvxNavigationService NavigationService { get; }
        IConfigurationService ConfigurationService { get; }
        IRestFlowControlService RestFlowControlService { get; }
        IXamarinFormsFeatureFlagService XamarinFormsFeatureFlagService { get; }
    }
}
