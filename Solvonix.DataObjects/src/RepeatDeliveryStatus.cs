using System;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Status of a recurring delivery plus the action and status strings used to change or compare
    /// it.
    /// </summary>
    public class RepeatDeliveryStatus
    {
        /// <summary>
        /// Action values are what is sent to change a delivery; status values are what comes back
        /// in RepeatDeliveryStatusId.
        /// </summary>
        public const string PAUSED_ACTION = "pause";
        public const string RESUME_ACTION = "resume";
        public const string ACTIVE_STATUS = "active";
        /// <summary>
        /// A paused delivery reports "suspended" as its status, not "pause".
        /// </summary>
        public const string PAUSED_STATUS = "suspended";
        public const string SKIP_NEXT_ACTION = "skipNext";
        public const string CANCEL_STATUS = "cancel";
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string RepeatDeliveryStatusId { get; set; }
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ShipmentIntervalLabel { get; set; }
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ShipmentStatusLabel { get; set; }
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DateTime NextShipDate { get; set; }
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DateTime ShipmentLastDateToChange { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string CancellationReasonText { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string RxPendingMessage { get; set; }
        
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonIgnore] public bool ResumeNow { get; set; }
    }
}
