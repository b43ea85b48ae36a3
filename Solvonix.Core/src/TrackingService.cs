/*
 * Sends analytics events through the tracking client, but only in production. Every event gets the
 * device OS under "$os", and the Airship channel id header is refreshed before each send. All
 * overloads, sync and async, end in the three-argument PostTrackingEventAsync, whose catch
 * swallows every failure. PostPreferredStoreDataAsync builds Y/N and store attributes and sends
 * them as a "my-store-info" event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Solvonix.SAL;


namespace Solvonix.Core
{
    public class TrackingService : ITrackingService
    {
        Solvonix.SAL.ISolvonixClient _client;
        /// <summary>
        /// Read from the platform service once in the constructor and reused for every event.
        /// </summary>
        private string MobileOS { get; set; }
        private const string MobileOSKey = "$os";
        
        public TrackingService(Solvonix.SAL.ISolvonixClient client, IPlatformService service)
        {
            _client = client;
            MobileOS = service.GetDeviceInfo().Platform.ToString();
        }

        private const string AirshipChannelId = "airship_channel_id";

        public async Task PostTrackingEventAsync(string name)
        {
            await PostTrackingEventAsync(name, null);
        }

        public async Task PostTrackingEventAsync(string name, Dictionary<string, string> additionalParams)
        {
            await PostTrackingEventAsync(name, additionalParams, null);
        }

        public async Task PostTrackingEventAsync(string name, Dictionary<string, string> additionalParams,Dictionary<string, string> personAttributes)
        {
            var isProductionEnv = true;
            try
            {
                // Release builds always count as production. Other builds send only when
                // DebugEnvironment is "PRD".
                if (Settings.BuildConfiguration != BuildConfiguration.Release)
                    isProductionEnv = Settings.DebugEnvironment == "PRD";

                if (!isProductionEnv)
                    return;

                if (additionalParams == null)
                    additionalParams = new Dictionary<string, string>();

                // This writes into the caller's dictionary. If "$os" is already a key, Add throws,
                // the catch swallows it, and the event is not sent.
                additionalParams.Add(MobileOSKey, MobileOS);

                // This sets a shared header value before the request, using an empty string when
                // Airship has no instance.
                Constants.Headers.AirshipChannelId =
                    ElnoNix.NETStandard.Airship.Instance?.ChannelId ?? string.Empty;

                if (personAttributes == null)
                    personAttributes = new Dictionary<string, string>();

                await _client.TrackingClient.PostTrackingEventAsync(name, additionalParams, personAttributes);
            }
            catch
            {
                //do nothing - tracking call should have no effect on the app
            }
        }

        public void PostTrackingEvent(string name)
        {
            PostTrackingEvent(name, null);
        }

        public void PostTrackingEvent(string name, Dictionary<string, string> additionalParams)
        {
			PostTrackingEvent(name, additionalParams,null);

		}

        /// <summary>
        /// async void gives the caller nothing to await. Failures inside the send are already
        /// caught by PostTrackingEventAsync.
        /// </summary>
        public async void PostTrackingEvent(string name, Dictionary<string, string> additionalParams, Dictionary<string, string> personAttributes)
        {
            await PostTrackingEventAsync(name, additionalParams, personAttributes);
        }

		public async Task PostPreferredStoreDataAsync()
		{
            var savedStore = Settings.SavedStore;

            var permissionStatus = await PermissionHelper.GetLocationPermissionStatus(LocationPermissionType.LocationWhenInUse);
            // Either of the two granted states counts as "Y", and any other status counts as "N".
            var locationServiceStatus = (permissionStatus == LocationPermissionStatus.Granted || permissionStatus == LocationPermissionStatus.WhileInUseGrantedButShouldRequestAgain) ? "Y" : "N";

            var personAttributes = new Dictionary<string, string>
            {
                {"Has Preferred Store", savedStore != null ? "Y" : "N" },
                {"GPS Permissions Enabled",  locationServiceStatus}
			};

            // Store number, postal code and name are added only when a store is saved. A missing
            // zip or title becomes an empty string.
            if (savedStore != null)
            {                
                personAttributes.Add("Preferred Store Number", savedStore.Id.ToString());
                personAttributes.Add("Preferred Store Postal Code", savedStore.Address?.Zip ?? "");
                personAttributes.Add("Preferred Store Name", savedStore.Title ?? "");
            }

            await PostTrackingEventAsync("my-store-info", null, personAttributes);
        }

        public void PostPreferredStoreData()
        {
            // The task is not kept, so an exception from the permission check, which runs outside
            // the catch, goes unobserved.
            Task.Run( async () => await PostPreferredStoreDataAsync());
        }
    }
}
