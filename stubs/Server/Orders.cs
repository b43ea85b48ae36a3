// Stand-in for the shop's HTTP API (not reachable here): the user's orders (accountmanagement v2 history,
// order detail) and curbside pick-up (active pick-up order, car details, "on my way" / "I'm here").
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class Orders
    {
        public static void Map(WebApplication app)
        {
            app.Api("GET", "/accountmanagement/v2/users/self/orders", r =>
            {
                var all = r.Db.OrdersOf(r.User).ToList();
                var page = int.TryParse(r.Q("pageNumber"), out var p) ? Math.Max(p, 1) : 1;
                var size = int.TryParse(r.Q("pageSize"), out var s) && s > 0 ? s : 10;
                return new { pageNumber = page, pageSize = size, totalResults = all.Count, results = all.Skip((page - 1) * size).Take(size).Select(o => Simple(r.Db, o)) };
            });
            app.Api("GET", "/accountmanagement/users/self/orders/active-bopus", r => CurbsideStatus(r.Db, r.Session?.User, r.Q("email")));
            app.Api("PUT", "/accountmanagement/users/self/orders/active-bopus/{id}", r =>
            {
                var o = Pickup(r, r.R("id"), r.Q("email"));
                if (r.Body.B("curbsideBopusOrder") && (J.Blank(r.Str("carBrand")) || J.Blank(r.Str("carColor"))))
                    throw Http.Bad("Car details needed", "Please tell us the make and color of your car.");
                o.Car = J.Obj(new { carBrand = r.Str("carBrand"), carModel = r.Str("carModel"), carColor = r.Str("carColor"), carStyle = r.Str("carStyle"), carLicensePlateNumber = r.Str("carLicensePlateNumber") });
                o.Pickup["curbsideBopusOrder"] = r.Body.B("curbsideBopusOrder");
                return null;
            });
            app.Api("POST", "/accountmanagement/users/self/orders/{id}/status", r =>
            {
                var o = Pickup(r, r.R("id"), null);
                switch (r.Str("notificationType"))
                {
                    case "ON_MY_WAY":
                        o.Curbside = "IN_PROGRESS_USER_ON_MY_WAY";
                        break;
                    case "IM_HERE":
                        if (o.PickupStep != "READY") throw Http.Bad("Not ready yet", "Your order isn't ready for pick-up yet. We'll let you know when it is.");
                        o.Curbside = "IN_PROGRESS_USER_IM_HERE";
                        break;
                    default:
                        throw Http.Bad("Unknown status", "This status can't be sent.");
                }
                return null;
            });
            app.Api("GET", "/accountmanagement/users/self/orders/{id}", r =>
            {
                var o = r.Db.OrdersOf(r.User).FirstOrDefault(x => x.Id == r.R("id")) ?? throw Http.NotFound("The order");
                return new
                {
                    id = o.Id, orderDate = o.Date, shipments = Checkout.ShipmentsJson(r.Db, o.Id, o.Lines, o.Ship, o.T.Ship), paymentMethod = o.Payment, usersPalsRewardsId = r.User.Pals,
                    orderSummary = Checkout.SummaryJson(o.T, o.Payment, o.PromoCodes, r.Db, o.Id, o.Email), shippingAddress = o.Address, isServiceOrder = false,
                    giftCard = o.Gift.Select(g => new { id = g.Card.Id, maskedCardNumber = "************" + g.Card.Account.Substring(12), amount = g.Applied }),
                    storeInfo = o.Store == 0 ? null : StoreLocator.StoreJson(r.Db, r.Db.Stores.First(s => s.Id == o.Store), 0)
                };
            });
        }

        /// <summary>Shipped orders move on with time: shipped a day after the order, delivered after four.</summary>
        static string StatusOf(Order o) =>
            o.Status != "Processing" || o.Store != 0 ? o.Status : (DateTime.UtcNow - o.Date).TotalDays > 4 ? "Delivered" : (DateTime.UtcNow - o.Date).TotalDays > 1 ? "Shipped" : "Processing";

        static object Simple(Db db, Order o) => new
        {
            orderId = o.Id, orderDate = o.Date, orderPrice = o.T.Total, orderStatus = StatusOf(o), productsInOrder = o.Lines.Sum(l => l.Qty), firstProductName = o.Lines.First().P.Name,
            orderStatuses = new[] { new { orderStatusId = StatusOf(o).ToUpperInvariant().Replace(' ', '_'), orderStatusText = StatusOf(o), orderStatusIcon = (string)null } },
            shipmentLevelStatuses = o.Lines.Select(l => new { productSKU = l.P.Sku, status = StatusOf(o), quantity = l.Qty.ToString() }),
            bopusPickupPersonFirstName = o.Pickup.S("bopusPickupPersonFirstName"), bopusPickupPersonLastName = o.Pickup.S("bopusPickupPersonLastName"),
            bopusPickupPersonEmail = o.Pickup.S("bopusPickupPersonEmail"), bopusPickupPersonPhone = o.Pickup.S("bopusPickupPersonPhone"), bopusPickupStatus = o.Store == 0 ? null : o.Curbside
        };

        static bool Active(Order o) => o.Store != 0 && o.Status != "Picked up";

        static Order Pickup(Req r, string id, string email)
        {
            var u = r.Session?.User;
            // A guest names the order by its number (and the e-mail it was placed with, where the call sends one).
            return r.Db.Orders.FirstOrDefault(o => o.Id == id && Active(o) && (u != null ? o.UserId == u.Id : o.UserId == null && (email == null || string.Equals(o.Email, email, StringComparison.OrdinalIgnoreCase))))
                ?? throw Http.NotFound("The pick-up order");
        }

        /// <summary>The newest pick-up order not yet collected: the user's, or for a guest the one placed with that e-mail.</summary>
        public static object CurbsideStatus(Db db, Account u, string email)
        {
            var o = db.Orders.Where(x => Active(x) && (u != null ? x.UserId == u.Id : !J.Blank(email) && string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase)))
                .OrderByDescending(x => x.Date).FirstOrDefault();
            if (o == null) return null;
            var store = db.Stores.First(s => s.Id == o.Store);
            var ready = o.PickupStep == "READY";
            return new
            {
                orderNumber = long.Parse(o.Id), orderStatus = ready ? "Ready for pickup" : "Processing", pickupStep = o.PickupStep, store = StoreLocator.StoreJson(db, store, 0),
                carBrand = o.Car.S("carBrand"), carStyle = o.Car.S("carStyle"), carColor = o.Car.S("carColor"), carLicensePlateNumber = o.Car.S("carLicensePlateNumber"),
                instructions = store.Curbside ? "Park in a curbside spot and tap I'm here." : "Come to the pick-up counter inside the store.",
                orderStatusDetailText = ready ? "Your order is ready." : "We're getting your order ready.", orderStatusInstructions = ready ? "Bring your ID." : "We'll let you know when it's ready.",
                curbsideOrderStatus = o.Curbside, enableFullCurbsideFlow = store.Curbside && o.Pickup.B("curbsideBopusOrder"), updateInterval = 30
            };
        }
    }
}
