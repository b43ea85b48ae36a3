/*
 * Short record of a purchased item: its id, name, image, order date and price, with its list of
 * order statuses.
 */
using System;
using System.Collections.Generic;

namespace Solvonix.DataObjects;

public class PurchasedItemSimple
{
    public int ItemId { get; set; }
    public string ItemName { get; set; }
    public string ItemImage { get; set; }
    public DateTime OrderDate { get; set; }
    public decimal OrderPrice { get; set; }
    public List<OrderStatus> OrderStatuses { get; set; }
}
