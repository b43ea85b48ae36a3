// Stand-in for the shop's HTTP API (not reachable here): repeatdelivery-cfa-exp-api — the user's repeat
// deliveries (v1 list, v2 info), item quantity, cadence and next date, add-ons, shipping address, payment,
// status (pause, resume, skip next, cancel), and applying Pals rewards / food-club coupons to them.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class RepeatDelivery
    {
        const string V1 = "/repeatdelivery-cfa-exp-api/v1/users/self", V2 = "/repeatdelivery-cfa-exp-api/v2/users/self";

        public static void Map(WebApplication app)
        {
            app.Api("GET", V1 + "/repeat-deliveries", r => Live(r.User).Select(rd => Listing(r.User, rd)));
            app.Api("GET", V2 + "/repeat-deliveries", r =>
            {
                var u = r.User;
                return new
                {
                    repeatDeliveries = Live(u).Select(rd => Listing(u, rd)), canApplyPalsRewards = u.PalsOffers.Any(o => o.Expires >= DateTime.UtcNow.Date), palsRewardsApplied = u.RdPals,
                    canApplyFoodClubCoupons = u.FoodClub && u.Coupons.Any(c => c.Redeemed == null), foodClubCouponsApplied = u.RdFoodClub
                };
            });
            app.Api("GET", V1 + "/pals-rewards", r => r.User.RdPals);
            app.Api("PUT", V1 + "/pals-rewards", r =>
            {
                var u = r.User;
                var apply = r.Q("applyPalsRewards") == "true";
                if (apply && !u.PalsOffers.Any(o => o.Expires >= DateTime.UtcNow.Date)) throw Http.Bad("No rewards", "You have no Pals rewards to apply.");
                return u.RdPals = apply;
            });
            app.Api("PUT", V1 + "/food-club", r =>
            {
                var u = r.User;
                var add = r.Q("applyToRd") == "true";
                if (add && !u.Coupons.Any(c => c.Redeemed == null)) throw Http.Bad("No coupons", "You have no food club coupons to apply.");
                u.RdFoodClub = add;
                foreach (var c in u.Coupons.Where(c => c.Redeemed == null)) c.InRd = add;
                return null;
            });
            app.Api("GET", V1 + "/{rd}", r => Json(r.User, Rd(r)));
            app.Api("GET", V1 + "/{rd}/payment-methods", r => Rd(r).Payment);
            app.Api("POST", V1 + "/{rd}/payment-methods", r =>
            {
                var rd = Rd(r);
                var p = AccountManagement.CheckedPayment(r, r.Body as JsonObject);
                p["id"] = p.S("id") ?? "P-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                p["isRepeatDeliveryActive"] = true;
                return rd.Payment = p;
            });
            app.Api("PUT", V1 + "/{rd}/payment-methods/{pm}", r =>
            {
                var rd = Rd(r);
                return rd.Payment = (r.User.Payments.FirstOrDefault(p => p.S("id") == r.R("pm")) ?? throw Http.NotFound("The payment method")).Copy();
            });
            app.Api("GET", V1 + "/{rd}/products", r => { var rd = Rd(r); return new[] { rd.Item }.Concat(rd.AddOns).Select(Checkout.LineJson); });
            app.Api("GET", V1 + "/{rd}/products/{product}", r => Checkout.LineJson(Item(Rd(r), r.R("product"))));
            app.Api("PUT", V1 + "/{rd}/products/{product}", r =>
            {
                var rd = Rd(r);
                var line = Item(rd, r.R("product"));
                if (!int.TryParse(r.Q("qty"), out var qty) || qty < 1 || qty > 24) throw Http.Bad("Invalid quantity", "Please choose a quantity from 1 to 24, or cancel the repeat delivery.");
                line.Qty = qty;
                return Json(r.User, rd);
            });
            app.Api("GET", V1 + "/{rd}/cadences", r => Rd(r).Item.Cadence);
            app.Api("PUT", V1 + "/{rd}/cadences", r =>
            {
                var rd = Rd(r);
                if (r.Q("cadence") != null)
                {
                    rd.Item.Cadence = Checkout.Cadence(r.Q("cadence"));
                    rd.Weeks = int.Parse(rd.Item.Cadence.TrimEnd('W'));
                }
                else if (DateTime.TryParse(r.Q("deliveryDay"), out var day))
                {
                    if (day.Date <= DateTime.UtcNow.Date || day.Date > DateTime.UtcNow.Date.AddDays(90))
                        throw Http.Bad("Invalid date", "Please choose a date within the next 90 days.");
                    rd.Next = day.Date;
                }
                else throw Http.Bad("Nothing to change", "Please choose a frequency or a date.");
                return Json(r.User, rd);
            });
            app.Api("GET", V1 + "/{rd}/add-on-products", r => { var rd = Rd(r); return rd.AddOns.Select(l => AddOn(rd, l)); });
            app.Api("POST", V1 + "/{rd}/add-on-products", r =>
            {
                var rd = Rd(r);
                var p = r.Db.Product(r.Str("id") ?? "") ?? r.Db.Product(r.Str("sku") ?? "") ?? throw Http.NotFound("The product");
                if (p.Stock != "IN_STOCK") throw Http.Bad("Out of stock", $"{p.Name} is out of stock.");
                var qty = int.TryParse(r.Str("quantity"), out var q) && q > 0 ? q : 1;
                var line = rd.AddOns.FirstOrDefault(l => l.P == p);
                if (line != null) line.Qty += qty;
                else rd.AddOns.Add(line = new Line { Id = r.Db.NewId("OI-"), P = p, Qty = qty, Custom = r["customizationOptions"]?.DeepClone() });
                return AddOn(rd, line);
            });
            app.Api("PUT", V1 + "/{rd}/add-on-products/{child}", r =>
            {
                var rd = Rd(r);
                var line = rd.AddOns.FirstOrDefault(l => rd.Id + "-" + l.Id == r.R("child")) ?? throw Http.NotFound("The add-on");
                if (!int.TryParse(r.Q("qty"), out var qty) || qty < 1 || qty > 24) throw Http.Bad("Invalid quantity", "Please choose a quantity from 1 to 24.");
                line.Qty = qty;
                return Json(r.User, rd);
            });
            app.Api("DELETE", V1 + "/{rd}/add-on-products/{child}", r =>
            {
                var rd = Rd(r);
                if (rd.AddOns.RemoveAll(l => rd.Id + "-" + l.Id == r.R("child")) == 0) throw Http.NotFound("The add-on");
                return Json(r.User, rd);
            });
            app.Api("GET", V1 + "/{rd}/shipment-address", r => Rd(r).Address);
            app.Api("PUT", V1 + "/{rd}/shipment-address", r =>
            {
                var rd = Rd(r);
                AccountManagement.Verify(r.Db, r.Body, r.Q("validationOverride") == "true", out var suggestions);
                if (suggestions != null) return Json(r.User, rd, suggestions);
                var body = ((JsonObject)r.Body).Copy();
                body["isShippingAddress"] = true;
                body["isRepeatDeliveryActive"] = true;
                rd.Address = AccountManagement.SaveAddress(r.User, body, r.User.Addresses.FirstOrDefault(a => a.S("addressId") == body.S("userAddressId"))).Copy();
                return Json(r.User, rd);
            });
            app.Api("PUT", V1 + "/{rd}/shipment-address/{address}", r =>
            {
                var rd = Rd(r);
                rd.Address = (r.User.Addresses.FirstOrDefault(a => a.S("addressId") == r.R("address")) ?? throw Http.NotFound("The address")).Copy();
                return Json(r.User, rd);
            });
            app.Api("GET", V1 + "/{rd}/status", r => Status(Rd(r)));
            app.Api("PUT", V1 + "/{rd}/status", r =>
            {
                var rd = Rd(r);
                var today = DateTime.UtcNow.Date;
                switch (r.Q("status"))
                {
                    case "pause": case "suspended":
                        rd.Status = "suspended";
                        break;
                    case "resume": case "active":
                        rd.Status = "active";
                        if (r.Q("resumeNow") == "true" || rd.Next <= today) rd.Next = today.AddDays(1);
                        break;
                    case "skipNext":
                        if (rd.Status != "active") throw Http.Bad("Not active", "Only an active repeat delivery can skip a delivery.");
                        rd.Next = rd.Next.AddDays(7 * rd.Weeks);
                        break;
                    case "cancel": case "cancelled":
                        rd.Status = "cancelled";
                        rd.CancelReason = r.Q("cancelReason");
                        break;
                    default:
                        throw Http.Bad("Unknown status", "This change can't be made to a repeat delivery.");
                }
                return Status(rd);
            });
        }

        static System.Collections.Generic.IEnumerable<RdRec> Live(Account u) => u.Rds.Where(rd => rd.Status != "cancelled").OrderBy(rd => rd.Next);

        static RdRec Rd(Req r) => r.User.Rds.FirstOrDefault(x => x.Id == r.R("rd")) ?? throw Http.NotFound("The repeat delivery");

        static Line Item(RdRec rd, string id) =>
            new[] { rd.Item }.Concat(rd.AddOns).FirstOrDefault(l => l.Id == id || l.P.Id == id || l.P.Sku == id) ?? throw Http.NotFound("The item");

        public static object Icon(Db db, Account u) =>
            Live(u).Where(rd => rd.Status == "active").Select(rd => new { repeatDeliveryOrderId = rd.Id, productImageUrl = rd.Item.P.Image, nextShipDate = rd.Next }).FirstOrDefault();

        static object Status(RdRec rd) => new
        {
            repeatDeliveryStatusId = rd.Status, shipmentIntervalLabel = Content.Cadences.FirstOrDefault(c => c.Id == rd.Item.Cadence)?.Text ?? $"Every {rd.Weeks} weeks",
            shipmentStatusLabel = rd.Status == "active" ? "Active" : rd.Status == "suspended" ? "Paused" : "Cancelled", nextShipDate = rd.Next,
            shipmentLastDateToChange = rd.Next.AddDays(-2), cancellationReasonText = rd.CancelReason, rxPendingMessage = (string)null
        };

        static object AddOn(RdRec rd, Line l) => new
        {
            id = l.P.Id, sku = l.P.Sku, userPrice = Products.Price(l.P), imageUrl = l.P.Image, brandName = l.P.Brand, name = l.P.Name, quantity = l.Qty,
            customizationOptions = l.Custom, repeatDeliveryOrderId = rd.Id, orderItemId = l.Id
        };

        static object Listing(Account u, RdRec rd) => new
        {
            productId = rd.Item.P.Id, repeatDeliveryOrderId = rd.Id, brandName = rd.Item.P.Brand, productImageUrl = rd.Item.P.Image, productName = rd.Item.P.Name,
            totalNumberOfAddOnProducts = rd.AddOns.Count, repeatDeliveryStatus = Status(rd), addOnInCartProductListings = rd.AddOns.Select(l => AddOn(rd, l)),
            isRx = false, isFromCompleteCare = false, showNutritionBonusLabel = rd.Item.P.Food && u.PalsOffers.Any(o => o.Nutrition), nutritionBonusLabelText = rd.Item.P.Food ? "Earns a Nutrition Bonus" : null
        };

        static object Json(Account u, RdRec rd, JsonArray suggestions = null) => new
        {
            repeatDeliveryOrderId = rd.Id, repeatDeliveryProduct = Checkout.LineJson(rd.Item), oneTimeAddOnProducts = rd.AddOns.Select(Checkout.LineJson), paymentMethod = rd.Payment,
            repeatDeliveryStatus = Status(rd), shippingAddress = rd.Address, suggestedAddresses = suggestions, isRx = false,
            vetName = (string)null, petName = u.Pets.FirstOrDefault(p => Content.PetTypes.FirstOrDefault(t => t.Id == p.S("typeId"))?.Text == rd.Item.P.Pet).S("name")
        };
    }
}
