/*
 * Connects the app's curbside-pickup abstraction to the Curbside SDK on Android, and passes every
 * call to the `CSUserSession.Instance` singleton through null-conditional access, so each one does
 * nothing when no session exists. Trips are started with the shared static
 * `ForegroundNotification`, which therefore has to be assigned before `StartBopusTripAsync` runs
 * for the SDK's foreground service to receive it. The nested `EventHandler` is the Java-side
 * callback for SDK events. It sorts each event into a success update or an error, stamps it with
 * the session's current state, tracked sites and tracking ID, and logs it. For trip-related events
 * it also saves the user's curbside status in `Settings` and broadcasts it through the MvvmCross
 * messenger.
 */
using Android.App;
using Curbside;
using Firebase.Messaging;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core;
using Solvonix.DataObjects;
using RX.Functions;
using System;
using System.Linq;
using System.Runtime;
using System.Threading.Tasks;

namespace Solvonix.Droid
{
    public class CurbsideService : CurbsideServiceBase
    {
        /// <summary>
        /// Static, so every instance shares one value. It is read only when a trip starts, so a
        /// value assigned later reaches the SDK only on the next `StartBopusTripAsync` call.
        /// </summary>
        public static Notification ForegroundNotification { get; set; }

        /// <summary>
        /// Null when the SDK has no session instance.
        /// </summary>
        public override string CurrentTrackingIdentifier => CSUserSession.Instance?.TrackingIdentifier;

        public override void ClearTrackingIdentifier()
        {
            CSUserSession.Instance?.UnregisterTrackingIdentifier();
        }

        public override void SetBopusCustomer(PickupPerson bopusCustomer)
        {
            var customerInfo = GetBopusCustomerInfo(bopusCustomer);

            var csUserInfo = new CSUserInfo(
                customerInfo.FullName,
                customerInfo.EmailAddress,
                customerInfo.PhoneNumber,
                customerInfo.VehicleLicensePlate,
                customerInfo.VehicleMake,
                customerInfo.VehicleModel);
        }

        /// <summary>
        /// Starts the trip synchronously and hands back an already completed task. If `GetTripInfo`
        /// returns null, null site and token values are passed on to the SDK.
        /// </summary>
        public override Task StartBopusTripAsync(Store store, string orderId)
        {
            // The notification is registered before the trip is started, so it is in place when
            // the SDK begins tracking.
            if (ForegroundNotification != null)
            {
                CSUserSession.Instance?.SetNotificationForForegroundService(ForegroundNotification);
            }

            var tripInfo = GetTripInfo(store, orderId);
            CSUserSession.Instance?.StartTripToSiteWithIdentifier(tripInfo?.SiteId, tripInfo?.UniqueTrackToken);
            return Task.FromResult(0);
        }

        public override void CancelAllTrips()
        {
            CSUserSession.Instance?.CancelAllTrips();
        }

        /// <summary>
        /// The `== true` comparison turns the nullable result into a plain bool, so a missing
        /// session reports false.
        /// </summary>
        public static bool HandlePushNotification(RemoteMessage notification)
        {
            return CSUserSession.Instance?.HandlePushNotification(notification) == true;
        }

        /// <summary>
        /// Handle CSUserSession Event Callbacks
        /// </summary>
        public class EventHandler
            : Java.Lang.Object
            , IAction1
        {
            /// <summary>
            /// Resolved on the first event and cached. It stays null if resolution fails, and then
            /// publishing is skipped.
            /// </summary>
            IMvxMessenger _messenger;

            /// <summary>
            /// Entry point for SDK callbacks. Arguments that are not a Curbside `Event` are
            /// ignored.
            /// </summary>
            public void Call(Java.Lang.Object p0)
            {
                var eventInfo = p0 as Event;
                if (eventInfo == null)
                    return;

                CurbsideNotification notification = null;

                // A failed resolution is swallowed and tried again on the next event, so status
                // persistence and logging still happen without the messenger.
                try
                {
                    if (_messenger == null)
                        _messenger = MvvmCross.Mvx.IoCProvider.Resolve<IMvxMessenger>();
                }
                catch
                {
                    //ignore, if we can't get messenger, nothing to worry about and doesn't hold us back
                }

                // Only these three statuses count as success; every other status becomes a
                // `CurbsideError`.
                if (eventInfo.Status == Status.Success
                    || eventInfo.Status == Status.True
                    || eventInfo.Status == Status.Completed)
                {
                    notification = GetSuccessUpdate(eventInfo);
                }
                else
                {
                    notification = GetFailureUpdate(eventInfo);
                }

                // Null only when a successful event has a type that none of the `EventTypes`
                // groups lists, so such events are not logged.
                if (notification == null)
                    return;


                // The update is enriched with the session's state name, tracked site identifiers
                // and tracking ID at the moment of logging; with no session these are left unset.
                if (CSUserSession.Instance != null)
                {
                    notification.SessionState = CSUserSession.Instance.State?.Name();
                    notification.TrackedSites = CSUserSession.Instance.TrackedSites?.Select(ts => ts.SiteIdentifier);
                    notification.TrackingId = CSUserSession.Instance.TrackingIdentifier;
                }

                notification?.Log();
            }

            /// <summary>
            /// Checks the type groups in a fixed order and uses the first one that contains the
            /// event type. Login and logout only produce an update. Trip events first store the new
            /// status in `Settings`, then publish it, then choose the update type. Cancelled and
            /// completed trips both store `HasLeft` but log different update types.
            /// </summary>
            CurbsideUserUpdate GetSuccessUpdate(Event eventInfo)
            {
                UserUpdateType type;

                if (EventTypes.RegisterTrackingId.Contains(eventInfo.Type))
                {
                    type = UserUpdateType.LoggedIn;
                }
                else if (EventTypes.UnregisterTrackingId.Contains(eventInfo.Type))
                {
                    type = UserUpdateType.LoggedOut;
                }
                else if (EventTypes.StartTrip.Contains(eventInfo.Type))
                {
                    Settings.CurrentCurbsideUserStatus = CurbsideUserStatus.InTransit;
                    _messenger?.Publish(new CurbsideUserStatusUpdatedMessage(this, CurbsideUserStatus.InTransit));
                    type = UserUpdateType.InTransit;

                }
                else if (EventTypes.UserApproaching.Contains(eventInfo.Type))
                {
                    Settings.CurrentCurbsideUserStatus = CurbsideUserStatus.IsApproaching;
                    _messenger?.Publish(new CurbsideUserStatusUpdatedMessage(this, CurbsideUserStatus.IsApproaching));
                    type = UserUpdateType.IsApproaching;
                }
                else if (EventTypes.UserArrived.Contains(eventInfo.Type))
                {
                    Settings.CurrentCurbsideUserStatus = CurbsideUserStatus.HasArrived;
                    _messenger?.Publish(new CurbsideUserStatusUpdatedMessage(this, CurbsideUserStatus.HasArrived));
                    type = UserUpdateType.HasArrived;
                }
                else if (EventTypes.CancelTrip.Contains(eventInfo.Type))
                {
                    Settings.CurrentCurbsideUserStatus = CurbsideUserStatus.HasLeft;
                    _messenger?.Publish(new CurbsideUserStatusUpdatedMessage(this, CurbsideUserStatus.HasLeft));
                    type = UserUpdateType.CanceledTrip;
                }
                else if (EventTypes.CompleteTrip.Contains(eventInfo.Type))
                {
                    Settings.CurrentCurbsideUserStatus = CurbsideUserStatus.HasLeft;
                    _messenger?.Publish(new CurbsideUserStatusUpdatedMessage(this, CurbsideUserStatus.HasLeft));
                    type = UserUpdateType.CompletedTrip;
                }
                else
                {
                    return null;
                }

                var result = new CurbsideUserUpdate(type);
                return result;
            }

            /// <summary>
            /// The error code comes from the event's payload object. When the payload is not a
            /// `CSErrorCode`, the description falls back to a fixed placeholder text.
            /// </summary>
            CurbsideError GetFailureUpdate(Event eventInfo)
            {
                var errorInfo = eventInfo.Object as CSErrorCode;
                var error = new CurbsideError
                {
                    Description = errorInfo?.Name() ?? "NoErrorCodeAvailable"
                };

                return error;
            }

            /// <summary>
            /// Groups SDK event types so that several of them, such as real and mock trips or
            /// per-identifier and all-trips variants, share one branch. Each property builds a new
            /// array on every access.
            /// </summary>
            static class EventTypes
            {
                public static Curbside.Type[] RegisterTrackingId => new Curbside.Type[]
                {
                    Curbside.Type.RegisterTrackingId
                };

                public static Curbside.Type[] UnregisterTrackingId => new Curbside.Type[]
                {
                    Curbside.Type.UnregisterTrackingId
                };

                public static Curbside.Type[] StartTrip => new Curbside.Type[]
                {
                    Curbside.Type.StartTrip,
                    Curbside.Type.StartMockTrip
                };

                public static Curbside.Type[] UserApproaching => new Curbside.Type[]
                {
                    Curbside.Type.ApproachingSite,
                };

                public static Curbside.Type[] UserArrived => new Curbside.Type[]
                {
                    Curbside.Type.ArrivedAtSite,
                };

                public static Curbside.Type[] CancelTrip => new Curbside.Type[]
                {
                    Curbside.Type.CancelTrip,
                    Curbside.Type.CancelTripForTrackingIdentifier,
                    Curbside.Type.CancelAllTrips,
                    Curbside.Type.CancelMockTrip
                };

                public static Curbside.Type[] CompleteTrip => new Curbside.Type[]
                {
                    Curbside.Type.CompleteTrip,
                    Curbside.Type.CompleteTripForTrackingIdentifier,
                    Curbside.Type.CompleteAllTrips,
                };
            }
        }
    }
}
