namespace Solvonix.Core
{
	/// <summary>
	/// Represents an object that coordinates user status updates to the Curbside backend to ensure a properly tracked and managed Curbside experience for customers and store associates.
	/// </summary>
	public interface ICurbsideService
	{
        /// <summary>
        /// Gets the current user's tracking ID as registered with the Curbside server, or <see langword="null"/> if no tracking ID is set.
        /// </summary>
        string CurrentTrackingIdentifier { get; }

        /// <summary>
        /// Sets the user's unique tracking ID without registering it with the Curbside server, hashing the original user's identifier and using the hash value as the tracking ID. To register the tracking ID prior to enabling Curbside tracking, use <see cref="SetTrackingIdentifier(string)"/>. If a tracking ID is already registered with the Curbside server, it will be replaced. To clear the tracking ID without registering it, use ClearTrackingIdentifier.
        /// </summary>
        /// <param name="userIdentifier">A unique identifier for the user, such as an email address. Any value supplied here will be hashed before being used as the tracking ID.</param>
	    void SetTrackingIdentifier(string userIdentifier);

        /// <summary>
        /// Clears the user's unique tracking ID without unregistering it with the Curbside server, setting the <see cref="CurrentTrackingIdentifier"/> property to <see langword="null"/> afterwards. To unregister the tracking ID with the Curbside API, use ClearTrackingIdentifier.
        /// </summary>
        void ClearTrackingIdentifier();

        /// <summary>
        /// Sets the supplied pickup person as the current user for all Curbside user update and error reporting (i.e. ongoing BOPUS pickup customer).
        /// </summary>
        void SetBopusCustomer(DataObjects.PickupPerson bopusCustomer);

        /// <summary>
        /// Asynchronously starts a new Curbside trip with the supplied parameters if a trip does not already exist, using a unique tracking ID to monitor the user's geofence progress towards the destination pickup site.
        /// </summary>
        /// <param name="store">The store object to use for the destination pickup site's data.</param>
        /// <param name="orderId">The display order number to reference the assoicated BOPUS order.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"/></returns>
        System.Threading.Tasks.Task StartBopusTripAsync(DataObjects.Store store, string orderId);

        /// <summary>
        /// Cancels any ongoing Curbside trips that match the following destination pickup site ID and user tracking ID.
        /// </summary>
        /// <param name="bopusOrder">The order object of the ongoing BOPUS order whose pickup store should have its active Curbside trip canceled.</param>
        void CancelBopusTrip(DataObjects.OrderDetail bopusOrder);

        /// <summary>
        /// Cancels all ongoing Curbside trips.
        /// </summary>
        void CancelAllTrips();
    }
}
