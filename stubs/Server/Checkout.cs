// Stand-in for the shop's HTTP API (not reachable here): checkout/ — the cart (guests' carts kept per device,
// users' per account, merged at sign-in), quantities, repeat-delivery cadence, customization, shipping address
// and method, payment (WebEPS-tokenized cards, saved cards, PayPal), promo codes, gift cards, Pals rewards,
// saved-for-later, totals, and checkout placing the order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class Checkout
    {
        const string Base = "/checkout/users/self";
        public static readonly (string Id, string Text, decimal Price)[] Methods =
            { ("STANDARD", "Standard (3-5 business days)", 5.99m), ("EXPRESS", "Express (2 business days)", 12.99m), ("NEXTDAY", "Next business day", 24.99m) };
        const decimal FreeShippingFrom = 49m, TaxRate = 0.0775m;
        const int MaxQty = 24;

        public static void Map(WebApplication app)
        {
            app.Api("GET", Base + "/cart", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                var u = r.Session.User;
                if (r.Q("setDefaults") == "True" && u != null)
                {
                    var address = u.Addresses.FirstOrDefault(a => a.B("isDefaultAddress")) ?? u.Addresses.FirstOrDefault();
                    if (cart.Address == null && address != null) cart.Address = AsShipping(address);
                    cart.Payment ??= (u.Payments.FirstOrDefault(p => p.B("isDefaultPayment")) ?? u.Payments.FirstOrDefault()).Copy();
                }
                return CartJson(r.Db, cart, u);
            });
            app.Api("POST", Base + "/cart", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                foreach (var item in r.Body as JsonArray ?? new JsonArray(r.Body?.DeepClone()))
                    AddLine(cart, NewLine(r.Db, item));
                return CartJson(r.Db, cart, r.Session.User);
            });
            app.Api("PUT", Base + "/cart/{item}", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                var line = Line(cart, r.R("item"));
                if (r.Q("qty") != null)
                {
                    var qty = int.TryParse(r.Q("qty"), out var q) ? q : throw Http.Bad("Invalid quantity", "Please enter a quantity.");
                    if (qty <= 0) cart.Lines.Remove(line);
                    else
                    {
                        if (int.TryParse(r.Q("storeId"), out var store) && store > 0) { line.Store = store; line.Option = "pick-up-in-store"; }
                        CheckQuantity(r.Db, line.P, qty, line.Store);
                        line.Qty = qty;
                    }
                }
                else if (r.Q("rdRemove") == "true") { line.Option = "one-time-delivery"; line.Cadence = null; }
                else if (r.Q("rdFrequency") != null)
                {
                    if (!line.P.Rd) throw Http.Bad("Repeat Delivery", "This item can't be delivered on a schedule.");
                    line.Cadence = Cadence(r.Q("rdFrequency"));
                    line.Option = "repeat-delivery";
                    line.Store = 0;
                }
                cart.Modified = DateTime.UtcNow;
                return CartJson(r.Db, cart, r.Session.User);
            });
            app.Api("DELETE", Base + "/cart/{item}", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                cart.Lines.Remove(Line(cart, r.R("item")));
                if (!cart.Lines.Any(l => l.P.Food)) cart.Coupon = null;
                return CartJson(r.Db, cart, r.Session.User);
            });
            app.Api("PUT", Base + "/cart/{item}/customization-options", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                var line = Line(cart, r.R("item"));
                if (r.Q("cartId") != null && r.Q("cartId") != cart.Id) throw Http.Bad("Cart changed", "Your cart has changed. Please try again.");
                foreach (var o in r.Body as JsonArray ?? new JsonArray())
                    if (o.B("required") && J.Blank(o["fieldOptionSelectedId"].S("id")) && J.Blank(o["fieldOptionSelectedId"].S("name")))
                        throw Http.Bad("Missing option", $"Please fill in {o.S("fieldNameText") ?? o.S("fieldName")}.");
                line.Custom = r.Body?.DeepClone();
                if (r.Q("hasRxOptions") == "True")
                    line.Rx = new JsonObject { ["appInternalPetId"] = r.Q("appInternalPetId"), ["pgrPetId"] = r.Q("pgrPetId") };
                return CartJson(r.Db, cart, r.Session.User);
            });

            app.Api("POST", Base + "/cart/shipment-addresses", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                var overrideValidation = r.Q("validationOverride") == "true" || r.Q("partialAddress") == "true";
                AccountManagement.Verify(r.Db, r.Body, overrideValidation, out var suggestions);
                var u = r.Session.User;
                if (suggestions != null) return CartJson(r.Db, cart, u, suggestions);
                var body = (JsonObject)r.Body;
                var saved = u?.Addresses.FirstOrDefault(a => a.S("addressId") == body.S("userAddressId"));
                if (u != null && r.Q("partialAddress") != "true")
                {
                    var asAddress = body.Copy();
                    asAddress["isShippingAddress"] = true;
                    saved = AccountManagement.SaveAddress(u, asAddress, saved);
                }
                cart.Address = saved != null ? AsShipping(saved) : body.Copy();
                return CartJson(r.Db, cart, u);
            });
            app.Api("PUT", Base + "/cart/shipment-addresses/{id}", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                cart.Address = AsShipping(r.User.Addresses.FirstOrDefault(a => a.S("addressId") == r.R("id")) ?? throw Http.NotFound("The address"));
                return CartJson(r.Db, cart, r.User);
            });
            app.Api("GET", Base + "/cart/shipments/{shipment}/shippings-methods", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                if (r.R("shipment") != "SHIP-" + cart.Id) throw Http.NotFound("The shipment");
                return MethodsJson(cart.Ship, Price(r.Db, cart, r.Session.User), cart.Address);
            });
            app.Api("PUT", Base + "/cart/shipments/{shipment}/shippings-methods", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                if (r.R("shipment") != "SHIP-" + cart.Id) throw Http.NotFound("The shipment");
                var id = r.Str("id");
                if (!MethodsFor(cart.Address).Any(m => m.Id == id)) throw Http.Bad("Shipping method", "This shipping method is not available for your address.");
                cart.Ship = id;
                return CartJson(r.Db, cart, r.Session.User);
            });
            app.Api("POST", Base + "/cart/shipments/shippings-methods", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                return MethodsJson(cart.Ship, Price(r.Db, cart, r.Session.User), r.Body);
            });

            app.Api("POST", Base + "/cart/payment-methods", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                cart.Payment = AccountManagement.CheckedPayment(r, r.Body as JsonObject);
                cart.Payment["id"] = cart.Payment.S("id") ?? "CARD-" + cart.Id;
                return CartJson(r.Db, cart, r.Session.User);
            });
            app.Api("PUT", Base + "/cart/payment-methods/{id}", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                cart.Payment = (r.User.Payments.FirstOrDefault(p => p.S("id") == r.R("id")) ?? throw Http.NotFound("The payment method")).Copy();
                return CartJson(r.Db, cart, r.User);
            });
            app.Api("DELETE", Base + "/cart/payment-methods/{id}", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                if (cart.Payment?.S("id") != r.R("id")) throw Http.NotFound("The payment method");
                cart.Payment = null;
                return CartJson(r.Db, cart, r.Session.User);
            });
            app.Api("GET", Base + "/cart/paypal", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                if (cart.Lines.Count == 0) throw Http.Bad("Cart is empty", "Add something to your cart first.");
                // The EC- token is made up here and the approval link points at the stub's own
                // base URL, so no PayPal account or page is involved. With PayPal Express
                // Checkout, PayPal issues that token and hosts the approval page.
                cart.PayPal = "EC-" + Auth.Hash(cart.Id + DateTime.UtcNow.Ticks);
                return $"{r.Db.BaseUrl}/paypal/checkout?token={cart.PayPal}";
            });
            app.Api("POST", Base + "/cart/paypal", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                if (cart.PayPal == null || r.Str("token") != cart.PayPal || J.Blank(r.Str("payerID")))
                    throw Http.Bad("PayPal", "PayPal did not approve this payment. Please try again.");
                cart.Payment = J.Obj(new { id = "PAYPAL-" + cart.Id, paymentMethodType = "paypal", payPalAuthorizationToken = cart.PayPal, payPalEmail = r.Session.User?.Email ?? cart.Address?.S("email"), label = "PayPal" });
                return CartJson(r.Db, cart, r.Session.User);
            });

            app.Api("PUT", Base + "/cart/promocodes/{code}", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                var code = r.R("code").ToUpperInvariant();
                var promo = r.Db.Promos.FirstOrDefault(p => p.Code == code);
                var sub = cart.Lines.Sum(l => l.Unit * l.Qty);
                string message = promo == null ? $"The promo code {code} is not valid."
                    : promo.Expires < DateTime.UtcNow ? $"The promo code {code} has expired."
                    : sub < promo.Minimum ? $"The promo code {code} needs an order of ${promo.Minimum:0.00} or more."
                    : cart.Promos.Contains(code) ? $"The promo code {code} is already applied." : null;
                if (message == null) cart.Promos.Add(code);
                return new { cart = CartJson(r.Db, cart, r.Session.User), message };
            });
            app.Api("DELETE", Base + "/cart/promocodes/{code}", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                if (!cart.Promos.Remove(r.R("code").ToUpperInvariant())) throw Http.NotFound("The promo code");
                return CartJson(r.Db, cart, r.Session.User);
            });
            app.Api("POST", Base + "/cart/giftcards", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                var number = new string((r.Str("account") ?? r.Str("maskedCardNumber") ?? "").Where(char.IsDigit).ToArray());
                var card = r.Db.GiftCards.FirstOrDefault(g => g.Account == number && g.Pin == r.Str("pin"));
                if (card == null) throw Http.Bad("Gift card not accepted", "The gift card number or PIN is incorrect.");
                if (card.Balance <= 0) throw Http.Bad("Gift card not accepted", "This gift card has no balance left.");
                if (cart.Gift.Any(g => g.Card == card)) throw Http.Bad("Gift card", "This gift card is already applied.");
                cart.Gift.Add((card, 0));
                return CartJson(r.Db, cart, r.Session.User);
            });
            app.Api("DELETE", Base + "/cart/giftcards/{id}", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                if (cart.Gift.RemoveAll(g => g.Card.Id == r.R("id")) == 0) throw Http.NotFound("The gift card");
                return CartJson(r.Db, cart, r.Session.User);
            });
            app.Api("PUT", Base + "/cart/pals-rewards-offers/{id}", r => { ApplyReward(r, r.R("id")); return CartJson(r.Db, CartOf(r.Db, r.Owner), r.User); });
            app.Api("POST", Base + "/cart/pals-rewards-offers", r =>
            {
                foreach (var id in (r.Body as JsonArray ?? new JsonArray()).Select(x => x?.ToString())) ApplyReward(r, id);
                return null;
            });
            app.Api("DELETE", Base + "/cart/pals-rewards-offers/{id}", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                if (!cart.Pals.Remove(r.R("id"))) throw Http.NotFound("The reward");
                return CartJson(r.Db, cart, r.User);
            });

            app.Api("POST", Base + "/cart/checkout", r => PlaceOrder(r));

            app.Api("GET", Base + "/saved-products", r => SavedOf(r.Db, r.Owner).Select(LineJson));
            app.Api("POST", Base + "/cart/{item}/saved-products", r =>
            {
                var cart = CartOf(r.Db, r.Owner);
                var line = Line(cart, r.R("item"));
                cart.Lines.Remove(line);
                SavedOf(r.Db, r.Owner).Add(line);
                return SavedAnswer(r);
            });
            app.Api("POST", Base + "/saved-products/{item}/cart", r =>
            {
                var saved = SavedOf(r.Db, r.Owner);
                var line = saved.FirstOrDefault(l => l.Id == r.R("item")) ?? throw Http.NotFound("The saved item");
                CheckQuantity(r.Db, line.P, line.Qty, line.Store);
                saved.Remove(line);
                AddLine(CartOf(r.Db, r.Owner), line);
                return SavedAnswer(r);
            });
            app.Api("DELETE", Base + "/saved-products/{item}", r =>
            {
                if (SavedOf(r.Db, r.Owner).RemoveAll(l => l.Id == r.R("item")) == 0) throw Http.NotFound("The saved item");
                return SavedAnswer(r);
            });
        }

        public static CartRec CartOf(Db db, string owner)
        {
            if (!db.Carts.TryGetValue(owner, out var cart)) db.Carts[owner] = cart = new CartRec { Id = db.NewId() };
            return cart;
        }

        static List<Line> SavedOf(Db db, string owner) => db.Saved.TryGetValue(owner, out var list) ? list : db.Saved[owner] = new List<Line>();
        static object SavedAnswer(Req r) { var saved = SavedOf(r.Db, r.Owner); return saved.Count == 0 ? null : saved.Select(LineJson).ToList(); }
        static Line Line(CartRec cart, string id) => cart.Lines.FirstOrDefault(l => l.Id == id) ?? throw Http.NotFound("The cart item");

        public static void MergeGuestCart(Db db, string guestOwner, Account user)
        {
            if (!db.Carts.TryGetValue(guestOwner, out var guest)) return;
            var cart = CartOf(db, user.Id);
            foreach (var line in guest.Lines) AddLine(cart, line);
            cart.Promos.AddRange(guest.Promos.Except(cart.Promos));
            db.Carts.Remove(guestOwner);
        }

        static void AddLine(CartRec cart, Line line)
        {
            var same = cart.Lines.FirstOrDefault(x => x.P == line.P && x.Option == line.Option && x.Store == line.Store && x.Cadence == line.Cadence && x.Custom == null && line.Custom == null);
            if (same != null) same.Qty = Math.Min(MaxQty, same.Qty + line.Qty); else cart.Lines.Add(line);
            cart.Modified = DateTime.UtcNow;
        }

        static Line NewLine(Db db, JsonNode item)
        {
            var p = db.Product(item.S("id") ?? "") ?? db.Product(item.S("sku") ?? "") ?? throw Http.NotFound("The product");
            var qty = int.TryParse(item.S("quantity"), out var q) && q > 0 ? q : 1;
            var option = item["purchasingOptionsFilled"].S("fieldId") ?? "one-time-delivery";
            var line = new Line { Id = db.NewId("OI-"), P = p, Qty = qty, Option = option, Custom = item["customizationOptions"]?.DeepClone(), Rx = item["rxInfo"]?.DeepClone() };
            if (p.Rx != null && line.Rx == null) throw Http.Bad("Prescription", "Please add your pet and vet for this prescription.");
            if (option == "repeat-delivery")
            {
                if (!p.Rd) throw Http.Bad("Repeat Delivery", "This item can't be delivered on a schedule.");
                line.Cadence = Cadence(item["purchasingOptionsFilled"]["fieldOptionSelectedId"].S("id") ?? item["purchasingOptionsFilled"].S("fieldNameText"));
            }
            if (int.TryParse(item.S("storeId"), out var store) && store > 0 || option == "pick-up-in-store")
            {
                line.Store = store;
                line.Option = "pick-up-in-store";
                var s = db.Stores.FirstOrDefault(x => x.Id == store);
                if (s == null || !s.Bopus) throw Http.Bad("Pick up in store", "This store does not offer pick-up. Please choose another store.");
            }
            CheckQuantity(db, p, qty, line.Store);
            return line;
        }

        static void CheckQuantity(Db db, Prod p, int qty, int store)
        {
            if (qty > MaxQty) throw Http.Bad("Quantity limit", $"You can order up to {MaxQty} of this item.");
            if (p.Stock != "IN_STOCK") throw Http.Bad("Out of stock", $"{p.Name} is out of stock.");
            if (store > 0 && (!db.Inventory.TryGetValue((store, p.Id), out var have) || have < qty))
                throw Http.Bad("Not enough in store", $"The store has {Math.Max(have, 0)} of {p.Name} for pick-up.");
        }

        public static string Cadence(string id) =>
            Content.Cadences.Any(c => c.Id == id) ? id : throw Http.Bad("Repeat Delivery", "Please choose how often to deliver.");

        static JsonObject AsShipping(JsonObject a)
        {
            var s = a.Copy();
            s["userAddressId"] = a.S("addressId");
            return s;
        }

        static IEnumerable<(string Id, string Text, decimal Price)> MethodsFor(JsonNode address) =>
            address.S("state") is string st && (st == "AK" || st == "HI") ? Methods.Where(m => m.Id != "NEXTDAY") : Methods;

        static object MethodsJson(string selected, Totals t, JsonNode address) => MethodsFor(address).Select(m => new
        {
            id = m.Id, text = m.Text, price = m.Id == "STANDARD" && t.Ship == 0 ? 0 : m.Price, selected = m.Id == selected, isDefault = m.Id == "STANDARD",
            estimatedShipDate = DateTime.UtcNow.AddDays(m.Id == "STANDARD" ? 5 : m.Id == "EXPRESS" ? 2 : 1).ToString("yyyy-MM-dd")
        });

        static void ApplyReward(Req r, string id)
        {
            var offer = r.User.PalsOffers.FirstOrDefault(o => o.Id == id) ?? throw Http.NotFound("The reward");
            if (offer.Expires < DateTime.UtcNow.Date) throw Http.Bad("Reward expired", "This reward has expired.");
            var cart = CartOf(r.Db, r.Owner);
            if (!cart.Pals.Contains(id)) cart.Pals.Add(id);
        }

        /// <summary>Subtotal (repeat-delivery lines at their 5% lower price), shipping (free from $49 or with FREESHIP, none for
        /// pick-up only), promo codes, Pals rewards and a food-club coupon, 7.75% tax, tip, then gift cards against the total.</summary>
        public static Totals Price(Db db, CartRec cart, Account user)
        {
            var t = new Totals { Count = cart.Lines.Sum(l => l.Qty), Sub = cart.Lines.Sum(l => l.Unit * l.Qty), Tip = cart.Tip };
            var promos = cart.Promos.Select(c => db.Promos.FirstOrDefault(p => p.Code == c)).Where(p => p != null && p.Expires >= DateTime.UtcNow && t.Sub >= p.Minimum).ToList();
            t.Promo = Math.Round(promos.Sum(p => p.Amount + t.Sub * p.Percent / 100m), 2);
            var shipped = cart.Lines.Where(l => !l.IsPickup).ToList();
            var method = Methods.FirstOrDefault(m => m.Id == cart.Ship);
            t.Ship = shipped.Count == 0 || method.Id == null ? 0
                : method.Id == "STANDARD" && (shipped.Sum(l => l.Unit * l.Qty) >= FreeShippingFrom || promos.Any(p => p.FreeShipping)) ? 0 : method.Price;
            var pals = user == null ? 0 : user.PalsOffers.Where(o => cart.Pals.Contains(o.Id)).Sum(o => (decimal)o.Amount);
            var coupon = user?.Coupons.FirstOrDefault(c => c.Number == cart.Coupon && c.Redeemed == null);
            if (coupon != null) pals += Math.Min(coupon.Amount, cart.Lines.Where(l => l.P.Food).Sum(l => l.Unit * l.Qty));
            t.Pals = Math.Min(pals, Math.Max(0, t.Sub - t.Promo));
            t.Tax = Math.Round(Math.Max(0, t.Sub - t.Promo - t.Pals) * TaxRate, 2);
            t.Total = t.Sub + t.Ship + t.Tax + t.Tip - t.Promo - t.Pals;
            var left = t.Total;
            for (var i = 0; i < cart.Gift.Count; i++)
            {
                var use = Math.Min(cart.Gift[i].Card.Balance, left);
                cart.Gift[i] = (cart.Gift[i].Card, use);
                left -= use;
            }
            t.Gift = t.Total - left;
            return t;
        }

        public static object SummaryJson(Totals t, JsonObject payment, IEnumerable<string> promos, Db db, string number = null, string email = null) => new
        {
            orderConfirmationNumber = number, confirmationEmail = email, itemCount = t.Count, subtotal = t.Sub, shipping = t.Ship, estimatedShipping = t.Ship, taxes = t.Tax,
            estimatedTaxes = t.Tax, palsRewardDiscounts = t.Pals, promotions = t.Promo, adjustments = 0m, tip = t.Tip, total = t.Total, giftcardsChargeTotal = t.Gift, surcharges = 0m,
            paymentMethodCharge = payment == null ? null : new { paymentType = payment.S("paymentMethodType"), paymentIdentifier = payment.S("mask") ?? payment.S("payPalEmail"), chargeTotal = t.Total - t.Gift, isApplePay = payment.B("isApplePay") },
            promoCodesApplied = promos.Select(c => db.Promos.First(p => p.Code == c)).Select(p => new { code = p.Code, status = "APPLIED", amount = p.Percent > 0 ? p.Percent : p.Amount, displayInCart = true, employeeDiscount = false })
        };

        public static object LineJson(Line l) => new
        {
            id = l.P.Id, orderItemId = l.Id, brandName = l.P.Brand, sku = l.P.Sku, name = l.P.Name, imageUrl = l.P.Image, userPrice = Products.Price(l.P), storeId = l.Store, quantity = l.Qty,
            purchasingOptionsFilled = new
            {
                fieldId = l.IsPickup ? "PickUpInStore" : l.Option, fieldName = l.IsRd ? "rdFrequency" : l.Option, fieldNameText = l.Cadence, displayInCart = true,
                fieldOptionSelectedId = l.Cadence == null ? null : new { id = l.Cadence, name = Content.Cadences.First(c => c.Id == l.Cadence).Text }
            },
            customizationOptions = l.Custom, rxInfo = l.Rx, hasRepeatDeliveryOptions = l.P.Rd, isSameDayDelivery = false, isDiscontinued = false, hasRxOptions = l.P.Rx != null || l.Rx != null
        };

        public static object ShipmentsJson(Db db, string id, List<Line> lines, string ship, decimal shipPrice) =>
            lines.Where(l => !l.IsPickup).GroupBy(l => 0).Select(g => (object)new
            {
                id = "SHIP-" + id, title = "Ship to home", products = g.Select(LineJson),
                shippingMethod = new { id = ship, text = Methods.FirstOrDefault(m => m.Id == ship).Text, price = shipPrice, selected = true, isDefault = ship == "STANDARD" }
            }).Concat(lines.Where(l => l.IsPickup).GroupBy(l => l.Store).Select(g => new
            {
                id = $"PICKUP-{g.Key}-{id}", title = "Pick up at " + db.Stores.FirstOrDefault(s => s.Id == g.Key)?.Title, products = g.Select(LineJson),
                shippingMethod = new { id = "PickupInStore", text = "Pick up in store", price = 0m, selected = true, isDefault = false }
            })).ToList();

        static object CartJson(Db db, CartRec c, Account u, JsonArray suggestions = null)
        {
            var t = Price(db, c, u);
            var pickupStore = c.Lines.FirstOrDefault(l => l.IsPickup)?.Store;
            return new
            {
                id = c.Id, storeId = pickupStore?.ToString(), storeInfo = pickupStore == null ? null : StoreLocator.StoreJson(db, db.Stores.First(s => s.Id == pickupStore), 0),
                shipments = ShipmentsJson(db, c.Id, c.Lines, c.Ship, t.Ship), paymentMethod = c.Payment, shippingAddress = c.Address, usersPalsRewardsId = u?.Pals,
                palsRewardsOffersAvailable = u?.PalsOffers.Where(o => o.Expires >= DateTime.UtcNow.Date && !c.Pals.Contains(o.Id)).Select(o => new { id = o.Id, text = o.Text, expirationDate = o.Expires, loaded = o.Loaded, amount = o.Amount, issueDate = o.Issued }),
                palsRewardsApplied = u?.PalsOffers.Where(o => c.Pals.Contains(o.Id)).Select(o => new { id = o.Id, text = o.Text, expirationDate = o.Expires, loaded = o.Loaded, amount = o.Amount, issueDate = o.Issued }),
                orderSummary = SummaryJson(t, c.Payment, c.Promos, db), giftCard = c.Gift.Count == 0 ? null : c.Gift.Select(g => new { id = g.Card.Id, maskedCardNumber = "************" + g.Card.Account.Substring(12), amount = g.Applied }),
                promoCodesApplied = c.Promos.Select(code => new { code, status = "APPLIED", amount = 0m, displayInCart = true }), lastModified = c.Modified,
                isValid = suggestions == null, suggestedAddresses = suggestions, currentTipAmount = c.Tip, showApplePayButton = false,
                tipOptions = c.Lines.Any(l => l.IsPickup) ? new[] { 0m, 2m, 5m }.Select(v => new { label = v == 0 ? "No tip" : $"${v:0}", value = v, selectByDefault = v == 0 }) : null
            };
        }

        static object PlaceOrder(Req r)
        {
            var db = r.Db;
            var u = r.Session?.User;
            var owner = r.Owner;
            var cart = CartOf(db, owner);
            var b = r.Body ?? new JsonObject();
            if (b.S("orderId") != cart.Id) throw Http.Bad("Your cart changed", "Your cart has changed since checkout started. Please review it and try again.");
            if (cart.Lines.Count == 0) throw Http.Bad("Your cart is empty", "Add something to your cart first.");
            if (b.B("isApplePay"))
            {
                cart.Payment = AccountManagement.CheckedPayment(r, b["paymentMethod"] as JsonObject);
                if (b["shippingAddress"] is JsonObject a) cart.Address = a.Copy();
            }
            if (cart.Lines.Any(l => !l.IsPickup) && cart.Address == null) throw Http.Bad("Shipping address required", "Please add a shipping address.");
            if (cart.Lines.Any(l => l.IsRd) && u == null) throw Http.Bad("Sign in for Repeat Delivery", "Please sign in to schedule repeat deliveries.");
            JsonObject pickup = null;
            if (cart.Lines.Any(l => l.IsPickup))
            {
                pickup = J.Obj(new
                {
                    bopusPickupPersonFirstName = b.S("bopusPickupPersonFirstName") ?? u?.First, bopusPickupPersonLastName = b.S("bopusPickupPersonLastName") ?? u?.Last,
                    bopusPickupPersonEmail = b.S("bopusPickupPersonEmail") ?? u?.Email, bopusPickupPersonPhone = b.S("bopusPickupPersonPhone") ?? u?.Phone, curbsideBopusOrder = b.B("curbsideBopusOrder")
                });
                if (J.Blank(pickup.S("bopusPickupPersonFirstName")) || J.Blank(pickup.S("bopusPickupPersonEmail")))
                    throw Http.Bad("Pick-up person required", "Please tell us who will pick up the order.");
                foreach (var l in cart.Lines.Where(l => l.IsPickup)) CheckQuantity(db, l.P, l.Qty, l.Store);
            }
            cart.Tip = decimal.TryParse(b.S("tip"), NumberStyles.Any, CultureInfo.InvariantCulture, out var tip) && tip > 0 ? tip : 0;
            var t = Price(db, cart, u);
            if (t.Total - t.Gift > 0 && cart.Payment == null) throw Http.Bad("Payment required", "Please add a payment method.");

            var order = new Order
            {
                Id = "7800" + db.NewId(), UserId = u?.Id, Date = DateTime.UtcNow, Lines = cart.Lines, Address = cart.Address, Payment = cart.Payment, Pickup = pickup, Ship = cart.Ship, T = t,
                Email = u?.Email ?? cart.Address?.S("email") ?? pickup?.S("bopusPickupPersonEmail"), Gift = cart.Gift.Where(g => g.Applied > 0).ToList(), PromoCodes = cart.Promos.ToList(),
                Store = cart.Lines.FirstOrDefault(l => l.IsPickup)?.Store ?? 0
            };
            if (pickup != null)
            {
                order.Curbside = "IN_PROGRESS";
                order.PickupStep = "PROCESSING";
                order.Car = J.Obj(new { carBrand = b.S("curbsideBopusCarBrand"), carModel = b.S("curbsideBopusCarModel"), carColor = b.S("curbsideBopusCarColor"), carStyle = b.S("curbsideBopusCarStyle"), carLicensePlateNumber = b.S("curbsideBopusCarLicensePlateNumber") });
                foreach (var l in cart.Lines.Where(l => l.IsPickup)) db.Inventory[(l.Store, l.P.Id)] -= l.Qty;
            }
            db.Orders.Add(order);
            foreach (var g in order.Gift) g.Card.Balance -= g.Applied;
            if (u != null)
            {
                u.PalsOffers.RemoveAll(o => cart.Pals.Contains(o.Id));
                foreach (var c in u.Coupons.Where(c => c.Number == cart.Coupon)) { c.Redeemed = DateTime.UtcNow; c.InCart = false; }
                u.Points += (int)t.Sub;
                if (u.FoodClub)
                    for (u.FoodPunches += cart.Lines.Where(l => l.P.Food).Sum(l => l.Qty); u.FoodPunches >= 8; u.FoodPunches -= 8)
                        u.Coupons.Add(new Coupon { Number = "FC-" + db.NewId(), Title = "$20 off a bag of food", Amount = 20, Issued = DateTime.UtcNow.Date, Expires = DateTime.UtcNow.Date.AddDays(60) });
                foreach (var l in cart.Lines.Where(l => l.IsRd))
                {
                    var weeks = int.Parse(l.Cadence.TrimEnd('W'));
                    u.Rds.Add(new RdRec { Id = "RD-" + db.NewId(), Item = l.Copy(), Weeks = weeks, Next = DateTime.UtcNow.Date.AddDays(7 * weeks), Address = cart.Address.Copy(), Payment = cart.Payment.Copy() });
                }
            }
            db.Carts[owner] = new CartRec { Id = db.NewId() };
            return SummaryJson(t, order.Payment, order.PromoCodes, db, order.Id, order.Email);
        }
    }
}
