/*
 * Summarizes an order for lists and notifications: id, date, price, status text, product count and
 * pickup contact details. Equals counts two summaries as equal when both the order id and the
 * status match, ignoring case. GetFirstShippedItem compares two lists to find an order that reads
 * as shipped in one but not in the other. TestOrders and ListTest build sample data from the
 * private enums, and OrderSimpleComparer wraps Equals for use in sets and LINQ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
	public class OrderSimple : IEquatable<OrderSimple>
	{
		/// <summary>
		/// TestOrders casts its counter to this enum, so only values 1 to 5 have names. Counts
		/// above 5 produce numeric names such as "6 Food".
		/// </summary>
		private enum product
		{
			Dog = 1,
			Cat,
			Vet,
			Bird,
			Rabbit
		}
		private enum status
		{
			Ordered = 1,
			BackOrdered,
			Pending,
			Shipped,
			Shipped2
		}
		/// <summary>
		/// Matched as a lowercase substring, so "Shipped", "Shipped2" and "Partially Shipped" all
		/// count as shipped.
		/// </summary>
		private const string ShippedText = "shipped";
		public string FirstProductName { get; set; }
		public string OrderId { get; set; }
		public DateTime OrderDate { get; set; }
		public decimal OrderPrice { get; set; }
		public string OrderStatus { get; set; }
		public int ProductsInOrder { get; set; }
		public List<OrderStatus> OrderStatuses { get; set; }
		public List<OrderShipmentLevelStatus> ShipmentLevelStatuses { get; set; }
		public string BopusPickupPersonFirstName { get; set; }
		public string BopusPickupPersonLastName { get; set; }
		public string BopusPickupPersonEmail { get; set; }
		public string BopusPickupPersonPhone { get; set; }
		public string BopusPickupStatus { get; set; }

		public string NotificationShippedText
		{
			get
			{
				string result = null;
				// Example: FirstProductName "Dog Food" with 3 products gives "Your order with Dog
				// Food and 2 other item(s) is on its way!". Without a product name, the order id
				// is used instead.
				if (!string.IsNullOrEmpty(this.FirstProductName) && this.ProductsInOrder > 1)
					result = $"Your order with {this.FirstProductName} and {this.ProductsInOrder - 1} other item(s) is on its way!";
				else if (!string.IsNullOrEmpty(this.FirstProductName))
					result = $"Your order with {this.FirstProductName} is on its way!";
				else
					result = $"Order {this.OrderId} is on its way!";
				return result;
			}
		}

		public bool Equals(OrderSimple other)
		{
			bool result = false;

			// Order ids compare ignoring case. The statuses must both be non-empty and equal
			// ignoring case; otherwise the result is false, even for the same order.
			if (other == null)
				return false;

			if (other.OrderId.Equals(this.OrderId,StringComparison.OrdinalIgnoreCase))
			{
				if (!string.IsNullOrEmpty(this.OrderStatus) && !string.IsNullOrEmpty(other.OrderStatus))
					result = this.OrderStatus.Equals(other.OrderStatus,StringComparison.OrdinalIgnoreCase);
			}

			return result;
		}

		/// <summary>
		/// Walks currentList in order and looks up the first refList order with the same id,
		/// compared case-sensitively. It returns the first current order whose status contains
		/// "shipped" while its reference copy's status does not. Returns null when either list is
		/// null or no order qualifies.
		/// </summary>
		public static OrderSimple GetFirstShippedItem(List<OrderSimple> currentList, List<OrderSimple> refList)
		{
			OrderSimple result = null;

			if (currentList != null && refList != null)
			{
				foreach (var currentOrder in currentList)
				{
					var refOrder = refList.Where(o => o.OrderId == currentOrder.OrderId).FirstOrDefault();

					if (refOrder != null)
					{
						// reference list will send the actual article that's not shipped vs list vs will give it as shipped
						if (currentOrder.OrderStatus.ToLower().Contains(ShippedText))
						{
							if (!refOrder.OrderStatus.ToLower().Contains(ShippedText))
							{
								return currentOrder;
							}
						}
					}
				}
			}

			return result;
		}

		public static List<OrderSimple> TestOrders(int maxItems)
		{
			var result = new List<OrderSimple>();
			// Builds maxItems orders numbered from 1, using i for the status, the product, the
			// price and the day offset. Example: i = 2 gives id "2", price 20.6, status
			// "BackOrdered", name "Cat Food", 2 products, dated two days from now.
			for (int i = 1; i < maxItems + 1; i++)
			{
				var enumStatus = (status)i;
				var priceNumber = Convert.ToDecimal(10.3 * i);

				result.Add(new OrderSimple
				{
					OrderId = i.ToString(),
					OrderPrice = priceNumber,
					OrderDate = DateTime.Now.AddDays(i),
					OrderStatus = enumStatus.ToString(),
					FirstProductName = ((product)i).ToString() + " Food",
					ProductsInOrder = i
				});
			}
			return result;
		}

		/// <summary>
		/// Runs GetFirstShippedItem on two sample lists. Orders with the same id get the same
		/// status from TestOrders in both lists.
		/// </summary>
		public static OrderSimple ListTest(int currentSize, int settingsSize)
		{
			List<OrderSimple> refList = null;
			List<OrderSimple> currentList = TestOrders(currentSize);
			refList = TestOrders(settingsSize);
			return OrderSimple.GetFirstShippedItem(currentList, refList);
		}
	}

	/// <summary>
	/// Two nulls count as equal; any other pair is decided by OrderSimple.Equals on the first
	/// argument.
	/// </summary>
	public class OrderSimpleComparer : IEqualityComparer<OrderSimple>
	{
		public bool Equals(OrderSimple o1, OrderSimple o2)
		{
			bool result = false;

			if (o2 == null && o1 == null)
				return true;

			if (o1.Equals(o2))
				result = true;
			return result;
		}

		public int GetHashCode(OrderSimple order)
		{
			// Joins the id, date and status into one string and hashes that string.
			return (order.OrderId + order.OrderDate + order.OrderStatus).GetHashCode();
		}
	}
}
