/*
 * Holds the app-status flags and display text read from JSON, and derives two values from the
 * three update flags: a yes/no signal and a single enum status. Both derived members are marked
 * JsonIgnore, so they are computed on each read and never serialized.
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums.Shared;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class AppMaintenanceStatus
    {
        [JsonProperty("forced_update")]
        public bool ForcedUpdate { get; set; }

        [JsonProperty("suggested_update")]
        public bool SuggestedUpdate { get; set; }

        [JsonProperty("maintenance_mode")]
        public bool MaintenanceMode { get; set; }

        [JsonProperty("displayTitle")]
        public string Title { get; set; }

        [JsonProperty("displayMessage")]
        public string Message { get; set; }

        [JsonProperty("start_tab")]
        public int StartTabIndex { get; set; }

        [JsonProperty("enableAuth0")]
        public bool EnableAuth0 { get; set; }

        [JsonProperty("shouldBlockEmulators")]
        public bool ShouldBlockEmulators { get; set; }

        /// <summary>
        /// True when any of the three flags is set, which is exactly when MaintenanceStatus returns
        /// something other than None.
        /// </summary>
        [JsonIgnore]
        public bool HasUpdate => ForcedUpdate || SuggestedUpdate || MaintenanceMode;

        [JsonIgnore]
        public Enums.Shared.AppMaintenanceStatus MaintenanceStatus
        {
            get
            {
                // The flags are checked in a fixed priority order. If both ForcedUpdate and
                // MaintenanceMode are true, ForcedUpdate wins and maintenance mode is not
                // reported.
                if (ForcedUpdate)
                {
                    return Enums.Shared.AppMaintenanceStatus.ForcedUpdate;
                }
                else if (SuggestedUpdate)
                {
                    return Enums.Shared.AppMaintenanceStatus.SuggestedUpdate;
                }
                else if (MaintenanceMode)
                {
                    return Enums.Shared.AppMaintenanceStatus.MaintenanceMode;
                }

                return Enums.Shared.AppMaintenanceStatus.None;
            }
        }
    }
}
