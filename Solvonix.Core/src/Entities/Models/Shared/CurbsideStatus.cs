/*
 * Holds the state of a curbside pickup order. That state covers the order status and pickup step,
 * the store, the vehicle details and the customer-facing status texts. It also holds the order
 * number, a CurbsideOrderStatus value and an update interval.
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums.Shared;

namespace Solvonix.Core.Entities.Models.Shared
{
	public class CurbsideStatus
	{
		public string OrderStatus { get; set; }

		public string PickupStep { get; set; }

		public Store Store { get; set; }

		public string CarBrand { get; set; }

		public string CarStyle { get; set; }

		public string CarColor { get; set; }

		public string CarLicensePlateNumber { get; set; }

		public string Instructions { get; set; }

		public string OrderStatusDetailText { get; set; }

		public string OrderStatusInstructions { get; set; }

		public long OrderNumber { get; set; }

		/// <summary>
		/// Starts as true, so a new instance reports the store as open until a caller sets
		/// otherwise.
		/// </summary>
		public bool StoreCurrentlyOpen { get; set; } = true;

		public CurbsideOrderStatus CurbsideOrderStatus { get; set; }

		public bool EnableFullCurbsideFlow { get; set; }

		public int UpdateInterval { get; set; }
	}
}
