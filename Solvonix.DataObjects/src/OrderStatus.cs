/*
 * Holds an order status id together with its icon and display text strings.
 */
namespace Solvonix.DataObjects
{
	public class OrderStatus
	{
		public string OrderStatusId { get; set; }
		public string OrderStatusIcon { get; set; }
		public string OrderStatusText { get; set; }
	}
}
