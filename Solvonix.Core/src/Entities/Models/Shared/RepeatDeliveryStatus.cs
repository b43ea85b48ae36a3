/*
 * Holds a repeat delivery's status ID, interval and shipment labels, next ship date and change
 * deadline. It also keeps cancellation and Rx pending texts. String constants name both action
 * values and status values.
 */
using System;
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shared
{
	public class RepeatDeliveryStatus
	{
		/// <summary>
		/// The action constants ("pause", "resume", "skipNext") are distinct from the status
		/// constants. For example, a paused delivery has the status "suspended", not "pause".
		/// </summary>
		public const string PAUSED_ACTION = "pause";
		public const string RESUME_ACTION = "resume";
		public const string ACTIVE_STATUS = "active";
		public const string PAUSED_STATUS = "suspended";
		public const string SKIP_NEXT_ACTION = "skipNext";
		public const string CANCEL_STATUS  = "cancel";

		public string RepeatDeliveryStatusId { get; set; }

		public string ShipmentIntervalLabel { get; set; }

		public string ShipmentStatusLabel { get; set; }

		public DateTime NextShipDate { get; set; }

		public DateTime ShipmentLastDateToChange { get; set; }

		public string CancellationReasonText { get; set; }

		public string RxPendingMessage { get; set; }

		/// <summary>
		/// Excluded from JSON by JsonIgnore, so the flag never appears in serialized output.
		/// </summary>
		[JsonIgnore]
		public bool ResumeNow { get; set; }
	}
}
