using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MvvmCross;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Represents an object that coordinates user status updates to the Curbside backend to ensure a properly tracked and managed Curbside experience for customers and store associates.
    /// </summary>
    public abstract class CurbsideServiceBase : ICurbsideService
    {
        /// <summary>
        /// Gets the current user's tracking ID as registered with the Curbside server, or <see langword="null"/> if no tracking ID is set.
        /// </summary>
        public abstract string CurrentTrackingIdentifier { get; }

        /// <summary>
        /// Sets the supplied <see cref="PickupPerson"/> as the current user for all <see cref="CurbsideUserUpdate"/> and <see cref="CurbsideError"/> reporting (i.e. ongoing BOPUS pickup customer).
        /// </summary>
        public abstract void SetBopusCustomer(PickupPerson bopusCustomer);

        /// <summary>
        /// Asynchronously starts a new <see cref="Models.CurbsideTrip"/> with the supplied parameters if a trip does not already exist, using a unique tracking ID to monitor the user's geofence progress towards the destination pickup site.
        /// </summary>
        /// <param name="store">The <see cref="Store"/> object to use for the destination pickup site's data.</param>
        /// <param name="orderId">The <see cref="OrderDetail.DisplayOrderNumber"/> to reference the assoicated BOPUS order.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"/></returns>
        public abstract System.Threading.Tasks.Task StartBopusTripAsync(Store store, string orderId);
        
        /// <summary>
        /// Cancels any ongoing Curbside trips that match the following destination pickup site ID and user tracking ID.
        /// </summary>
        /// <param name="bopusOrder">The <see cref="OrderDetail"/> object of the ongoing BOPUS order whose pickup store should have its active Curbside trip canceled.</param>
        public abstract void CancelBopusTrip(OrderDetail bopusOrder);

        /// <summary>
        /// Cancels all ongoing Curbside trips.
        /// </summary>
        public abstract void CancelAllTrips();

        /// <summary>
        /// Sets the user's unique tracking ID without registering it with the Curbside server, hashing the original user's identifier and using the hash value as the tracking ID. To register the tracking ID prior to enabling Curbside tracking, use <see cref="SetTrackingIdentifier(string)"/>. If a tracking ID is already registered with the Curbside server, it will be replaced. To clear the tracking ID without registering it, use ClearTrackingIdentifier.
        /// </summary>
        /// <param name="userIdentifier">A unique identifier for the user, such as an email address. Any value supplied here will be hashed before being used as the tracking ID.</param>
        /// <exception cref="Exception">Thrown if the supplied user identifier could not be hashed into a unique tracking ID.</exception>
        public abstract void SetTrackingIdentifier(string userIdentifier);

        /// <summary>
        /// Clears the user's unique tracking ID without unregistering it with the Curbside server, setting the <see cref="CurrentTrackingIdentifier"/> property to <see langword="null"/> afterwards. To unregister the tracking ID with the Curbside API, use ClearTrackingIdentifier.
        /// </summary>
        public abstract void ClearTrackingIdentifier();

        /// <summary>
        /// Sets the user's unique tracking ID, hashing the original user's identifier using the supplied method and using the hash value as the tracking ID. To set the tracking ID without registering it with the Curbside server, use <see cref="SetTrackingIdentifier(string)"/>. If a tracking ID is already registered with the Curbside server, it will be replaced. To clear the tracking ID without unregistering it, use ClearTrackingIdentifier.
        /// </summary>
        /// <param name="userIdentifier">A unique identifier for the user, such as an email address. Any value supplied here will be hashed into a unique tracking ID.</param>
        /// <param name="hashMethod">A method to use for hashing the original user identifier into a tracking ID.</param>
        /// <param name="registerTrackingIdMethod">A method to use for registering the tracking ID with the Curbside API.</param>
        /// <exception cref="Exception">Thrown if the supplied user identifier could not be hashed into a unique tracking ID.</exception>
        protected void SetTrackingIdentifier(string userIdentifier, Func<string, string> hashMethod, Action<string> registerTrackingIdMethod)
        {
            // Remove tracking ID if empty
            if (string.IsNullOrWhiteSpace(userIdentifier))
            {
                // A null, empty or all-space identifier clears the tracking ID instead of hashing,
                // so no tracking ID is ever derived from blank input.
                ClearTrackingIdentifier();
                return;
            }

            // Standardize, hash, and save the user identifier as the tracking ID
            userIdentifier = userIdentifier.Trim().ToLowerInvariant();
            var trackingId = hashMethod(userIdentifier);
            
            // A null hash stops the method before anything is registered, so a failed hash never
            // replaces the current tracking ID.
            if (trackingId == null)
            {
                throw new Exception($"Curbside: Hashing of user identifier {userIdentifier} failed.");
            }
            else
            {
                // Registration is optional: with no register method, the hash is computed and
                // checked but goes nowhere.
                registerTrackingIdMethod?.Invoke(trackingId);
            }
        }

        /// <summary>
        /// Formats the supplied <see cref="PickupPerson"/> data as a <see cref="CustomerInfo"/> object to send to the Curbside API.
        /// </summary>
        /// <param name="bopusCustomer">The <see cref="PickupPerson"/> object to use.</param>
        /// <exception cref="ArgumentNullException">Thrown if no BOPUS customer is supplied.</exception>
        protected CustomerInfo GetBopusCustomerInfo(PickupPerson bopusCustomer)
        {
            if (bopusCustomer == null)
            {
                throw new ArgumentNullException(nameof(bopusCustomer), "Pickup customer cannot be null.");
            }

            // The name goes through Name so FullName is built from the two parts; the trim drops
            // outer spaces when one part is empty.
            var customerName = new Name
            {
                FirstName = bopusCustomer.BopusPickupPersonFirstName,
                LastName = bopusCustomer.BopusPickupPersonLastName
            };

            return new CustomerInfo
            {
                EmailAddress = bopusCustomer.BopusPickupPersonEmail,
                FullName = customerName?.FullName?.Trim(),
                PhoneNumber = bopusCustomer.BopusPickupPersonPhone,
            };
        }

        /// <summary>
        /// Formats the supplied store and BOPUS order ID as a <see cref="TripInfo"/> object to send to the Curbside API.
        /// </summary>
        /// <param name="store">The <see cref="Store"/> object to use.</param>
        /// <param name="orderId">The <see cref="OrderDetail.DisplayOrderNumber"/> to reference the assoicated BOPUS order.</param>
        /// <returns><see cref="TripInfo"/></returns>
        protected TripInfo GetTripInfo(Store store, string orderId)
        {
            // The order ID is checked before the store, so when both are missing the order ID
            // error is the one thrown.
            if (string.IsNullOrWhiteSpace(orderId))
            {
                throw new Exception("The supplied Curbside trip order does not contain a BOPUS order ID.");
            }

            // A missing store and a store whose ID is 0 are both treated as having no pickup store
            // and rejected.
            var id = store?.Id ?? 0;
            if (id == 0)
            {
                throw new Exception("The supplied Curbide trip order does not have any pickup store information.");
            }

            // NOTE: The following store ID will allow the Curbside tracker to verify the user is at the correct pickup store (i.e. BOPUS customer is at the correct
            // store for their order).
            var siteId = string.Format("solvonix_{0}", id);

            return new TripInfo
            {
                SiteId = siteId,
                UniqueTrackToken = orderId
            };
        }

        #region Models
        protected class CustomerInfo
        {
            public string EmailAddress { get; set; }
            public string FullName { get; set; }
            public string PhoneNumber { get; set; }
            /// <summary>
            /// Vehicle fields are never filled in by this class; only email, full name and phone
            /// are set.
            /// </summary>
            public string VehicleLicensePlate { get; set; }
            public string VehicleMake { get; set; }
            public string VehicleModel { get; set; }

            public CustomerInfo() { }
        }

        protected class TripInfo
        {
            public string SiteId { get; set; }
            public string UniqueTrackToken { get; set; }

            public TripInfo() { }
        }
        
        /// <summary>
        /// Holds the session and site fields shared by errors and user updates; each subclass
        /// decides how its own log line is written.
        /// </summary>
        protected abstract class CurbsideNotification
        {
            public string SessionState { get; set; }
            public string UserEmail { get; set; }
            public string UserFullName { get; set; }
            public string TrackingId { get; set; }
            public IEnumerable<string> TrackedSites { get; set; }
            /// <summary>
            /// Builds an anonymous object on each read, so the serialized session info shows the
            /// property values as they are at logging time.
            /// </summary>
            protected object SessionInfo
            {
                get
                {
                    return new
                    {
                        SessionState,
                        UserEmail,
                        UserFullName,
                        TrackingId,
                        TrackedSites
                    };
                }
            }

            public string SiteId { get; set; }
            public CurbsideUserStatus UserStatus { get; set; }
            public int DistanceFromSite { get; set; }
            public string[] TrackTokens { get; set; }
            protected object SiteInfo
            {
                get
                {
                    return new
                    {
                        SiteId,
                        UserStatus,
                        DistanceFromSite,
                        TrackTokens
                    };
                }
            }

            public abstract void Log();

            /// <summary>
            /// The text argument is not used here; a null result means no logger is registered, and
            /// callers then skip logging.
            /// </summary>
            private ILogger StartLogging(string text)
            {
                Mvx.IoCProvider.TryResolve<ILogger>(out var logger);
                return logger;
            }

            /// <summary>
            /// The text is wrapped in a new exception so it goes through the logger's error path.
            /// </summary>
            protected void LogError(string text)
            {
                StartLogging(text)?.Error(new Exception(text));
            }

            protected void LogUpdate(string text)
            {
                // User updates are written at warning level with the fixed title "Curbside
                // Update".
                StartLogging(text)?.Warn("Curbside Update", text);
            }

            protected string FormatLogText(string text)
            {
                // Doubles every brace so the text can be passed on as a format string without its
                // JSON braces being read as placeholders; e.g. {"SiteId":"x"} becomes
                // {{"SiteId":"x"}}. Null text stays null.
                return text?.Replace("{", "{{")?.Replace("}", "}}");
            }
        }

        protected class CurbsideError : CurbsideNotification
        {
            public string Description { get; set; }
            public string TrackerAction { get; set; }

            public override void Log()
            {
                var text = $"Curbside.Error: {Description} | Action: {TrackerAction} | Session info: {JsonConvert.SerializeObject(SessionInfo)}";
                // Escaping happens after the whole line is built, so braces in the description,
                // the action and the serialized session info are all covered.
                text = FormatLogText(text);

                LogError(text);
            }
        }

        protected enum UserUpdateType
        {
            RegisterTrackingId,
            UnregisterTrackingId,
            UpdatedTrackedSites,
            TripStartedForSite,
            UserApproachingSite,
            UserArrivedAtSite,
            TripCanceled,
            TripCompleted,
            ChangedState,
            CanNotifyAssociateAtSite
        }

        protected class CurbsideUserUpdate : CurbsideNotification
        {
            public UserUpdateType Type { get; set; }
            public string AdditionalInfo { get; set; }

            /// <summary>
            /// Each update gets its type when created; session and site fields are set afterwards
            /// through their properties.
            /// </summary>
            public CurbsideUserUpdate(UserUpdateType type, string additionalInfo = null)
            {
                Type = type;
                AdditionalInfo = additionalInfo;
            }

            public override void Log()
            {
                // Empty or all-space extra info is left out, so the line holds the update type
                // with no trailing colon.
                var additionalInfo = !string.IsNullOrWhiteSpace(AdditionalInfo) ? ": " + AdditionalInfo : "";
                var text = $"Curbside.UserUpdate: {Type}{additionalInfo} | Session info: {JsonConvert.SerializeObject(SessionInfo)}";

                // Site info is added only when a site ID is set; without one, status, distance and
                // tokens are not logged.
                if (SiteId != null)
                {
                    text += $" | Site info: {JsonConvert.SerializeObject(SiteInfo)}";
                }

                // Escaping must come after the site info is appended, or braces in that JSON would
                // go through unescaped.
                text = FormatLogText(text);

                LogUpdate(text);
            }
        }
        #endregion
    }
}
