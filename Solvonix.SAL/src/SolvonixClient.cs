/*
 * Bundles the application's service clients into one object: the constructor receives each client
 * interface and stores it in a property with a private setter, so consumers take a single
 * dependency and reach every service through it.
 */
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public class SolvonixClient : ISolvonixClient
    {
        public IProductClient ProductClient { get; private set; }

        public IAccountManagementClient AccountManagementClient { get; private set; }

        /// <summary>
        /// Exposed as CartClient although its type is ICheckoutClient; it holds the cartClient
        /// argument.
        /// </summary>
        public ICheckoutClient CartClient { get; private set; }

        /// <summary>
        /// Holds the onboardingClient constructor argument under a different name.
        /// </summary>
        public IAccessManagementClient AccessManagementClient { get; private set; }

        public IPaymentClient PaymentClient { get; private set; }

        public IRepeatDeliveryClient RepeatDeliveryClient { get; private set; }

        public IEngagementClient EngagementClient { get; private set; }

        public IUserGeneratedContentClient UGCClient { get; private set; }

        public IGoogleClient GoogleClient { get; private set; }

        public IContentClient ContentClient { get; private set; }

        public ISolvonixStaticDataClient SolvonixStaticDataClient { get; private set; }

        public ITrackingClient TrackingClient { get; private set; }

        public IVeterinarianClient VeterinarianClient { get; private set; }

        public ICompleteCareClient CompleteCareClient { get; private set; }

        public ISpaClubClient SpaClubClient { get; private set; }

        public IInitializeTokenClient InitializeTokenClient { get; private set; }

        public IWCSGoogleAuthClient WCSGoogleAuthClient { get; private set; }

        /// <summary>
        /// Parameter order differs from property order; for example, paymentClient comes after
        /// engagementClient, so positional construction must follow this list. Each argument is
        /// stored as given, and the private setters keep the references fixed after construction.
        /// </summary>
        public SolvonixClient(IProductClient productClient,
            IAccountManagementClient accountManagementClient,
            ICheckoutClient cartClient,
            IAccessManagementClient onboardingClient,
            IRepeatDeliveryClient repeatDeliveryClient,
            IEngagementClient engagementClient,
            IPaymentClient paymentClient,
            IUserGeneratedContentClient ugcClient,
            IGoogleClient googleClient,
            IContentClient contentClient,
            ISolvonixStaticDataClient solvonixStaticDataClient,
            ITrackingClient trackingClient,
            IVeterinarianClient veterinarianClient,
            ICompleteCareClient completeCareClient,
            ISpaClubClient spaClubClient,
            IInitializeTokenClient initializeTokenClient,
            IWCSGoogleAuthClient wcsGoogleAuthClient
            )
        {
            ProductClient = productClient;
            AccountManagementClient = accountManagementClient;
            CartClient = cartClient;
            AccessManagementClient = onboardingClient;
            RepeatDeliveryClient = repeatDeliveryClient;
            EngagementClient = engagementClient;
            PaymentClient = paymentClient;
            UGCClient = ugcClient;
            GoogleClient = googleClient;
            ContentClient = contentClient;
            SolvonixStaticDataClient = solvonixStaticDataClient;
            TrackingClient = trackingClient;
            VeterinarianClient = veterinarianClient;
            CompleteCareClient = completeCareClient;
            SpaClubClient = spaClubClient;
            InitializeTokenClient = initializeTokenClient;
            WCSGoogleAuthClient = wcsGoogleAuthClient;
        }
    }
}
