using System.Net.Http;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    /// <summary>
    /// Interface for talking to the Solvonix KONG services
    /// </summary>
    public interface ISolvonixClient
    {
        /// <summary>
        /// Client for Product (PLP/PDP) operations
        /// </summary>
        IProductClient ProductClient { get; }

        /// <summary>
        /// Client for Account Management operations
        /// </summary>
        IAccountManagementClient AccountManagementClient { get; }

        /// <summary>
        /// Client for Cart operations
        /// </summary>
        ICheckoutClient CartClient { get; }

        /// <summary>
        /// Client for Access Management operations
        /// </summary>
        IAccessManagementClient AccessManagementClient { get; }

        /// <summary>
        /// Client for Repeat Delivery operations
        /// </summary>
        IRepeatDeliveryClient RepeatDeliveryClient { get; }

        /// <summary>
        /// Client for Engagement (Wallet & Offers) operations
        /// </summary>
        IEngagementClient EngagementClient { get; }

        /// <summary>
        /// Client for User Generated Content operations (GCP Signed URL)
        /// </summary>
        IUserGeneratedContentClient UGCClient { get; }

        /// <summary>
        /// Client for talking to Google services
        /// </summary>
        IGoogleClient GoogleClient { get; }

        /// <summary>
        /// Client for accessing Static Content for the app
        /// </summary>
        IContentClient ContentClient { get; }

        /// <summary>
        /// Client for accessing static site data (faster) for the app
        /// </summary>
        ISolvonixStaticDataClient SolvonixStaticDataClient { get; }

        /// <summary>
        /// Client for submitting analytics to Segment via backend
        /// </summary>
        ITrackingClient TrackingClient { get; }

        /// <summary>
        /// Client for directly accessing Vet locator data
        /// </summary>
        IVeterinarianClient VeterinarianClient { get; }

        /// <summary>
        /// Client for accessing complete care features (Subscritions, appointments)
        /// </summary>
        ICompleteCareClient CompleteCareClient { get; }

        /// <summary>
        /// Client for accessing spa club features
        /// </summary>
        ISpaClubClient SpaClubClient { get; }

        /// <summary>
        /// Client for interfacing with the initializeToken endpoint on DAM and PAAS
        /// </summary>
        IInitializeTokenClient InitializeTokenClient { get; }

        /// <summary>
        /// Client for interfacing with the new WCS Auth API Google Sign On endpoints
        /// </summary>
        IWCSGoogleAuthClient WCSGoogleAuthClient { get; }

    }
}
