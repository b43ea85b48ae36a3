// Stand-in for the shop's HTTP API (not reachable here): accountmanagement/ — the signed-in user (users/self),
// addresses with their verification, payment methods, pets and pet photos, Pals rewards offers, food club,
// spa club, partner web-view tokens and the pets' whole-health check.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class AccountManagement
    {
        const string Base = "/accountmanagement";

        public static void Map(WebApplication app)
        {
            app.Api("GET", Base + "/static-data", r => Content.StaticDataAnswer(r));
            app.Api("GET", Base + "/users/self", r => UserJson(r.Db, r.User));
            app.Api("PATCH", Base + "/users/self", r =>
            {
                var u = r.User;
                var name = r["name"];
                if (name != null)
                {
                    if (J.Blank(name.S("firstName")) || J.Blank(name.S("lastName")))
                        throw Http.Bad("Name required", "Please enter your first and last name.");
                    u.First = name.S("firstName").Trim();
                    u.Last = name.S("lastName").Trim();
                }
                var phone = r["phoneNumber"].S("number");
                if (phone != null)
                {
                    var digits = new string(phone.Where(char.IsDigit).ToArray());
                    if (digits.Length != 10) throw Http.Bad("Invalid phone number", "Please enter a 10-digit phone number.");
                    u.Phone = digits;
                }
                if (!J.Blank(r.Q("palsId")))
                {
                    if (!r.Q("palsId").All(char.IsDigit) || r.Db.Users.Any(x => x != u && x.Pals == r.Q("palsId")))
                        throw Http.Bad("Invalid Pals number", "This Pals Rewards number can't be used.");
                    u.Pals = r.Q("palsId");
                }
                return UserJson(r.Db, u);
            });

            app.Api("GET", Base + "/users/self/addresses", r => r.User.Addresses);
            app.Api("POST", Base + "/users/self/addresses", r => SaveOrSuggest(r, null));
            app.Api("PUT", Base + "/users/self/addresses/{id}", r => SaveOrSuggest(r, r.R("id")));
            app.Api("DELETE", Base + "/users/self/addresses/{id}", r =>
            {
                var u = r.User;
                var a = u.Addresses.FirstOrDefault(x => x.S("addressId") == r.R("id")) ?? throw Http.NotFound("The address");
                if (u.Rds.Any(rd => rd.Status != "cancelled" && rd.Address.S("addressId") == a.S("addressId")))
                    throw Http.Bad("Address in use", "This address is used by a repeat delivery. Choose another address for it first.");
                u.Addresses.Remove(a);
                if (a.B("isDefaultAddress") && u.Addresses.Count > 0) u.Addresses[0]["isDefaultAddress"] = true;
                return null;
            });

            app.Api("GET", Base + "/users/self/payment-methods", r => r.User.Payments);
            app.Api("POST", Base + "/users/self/payment-methods", r => SavePayment(r, r.User));
            app.Api("PATCH", Base + "/users/self/payment-methods/{id}", r =>
            {
                var u = r.User;
                var p = u.Payments.FirstOrDefault(x => x.S("id") == r.R("id")) ?? throw Http.NotFound("The payment method");
                if (u.Rds.Any(rd => rd.Status != "cancelled" && rd.Payment.S("id") == p.S("id")))
                    throw Http.Bad("Card in use", "This card pays for a repeat delivery. Choose another card for it first.");
                u.Payments.Remove(p);
                if (p.B("isDefaultPayment") && r.Q("setDefaultPayment") == "True" && u.Payments.Count > 0) u.Payments[0]["isDefaultPayment"] = true;
                return null;
            });

            app.Api("GET", Base + "/users/self/pets", r => r.User.Pets.Select(PetJson));
            app.Api("GET", Base + "/users/self/pets/{id}", r => PetJson(Pet(r)));
            app.Api("POST", Base + "/users/self/pets", r => PetJson(SavePet(r, null)));
            app.Api("PUT", Base + "/users/self/pets/{id}", r => PetJson(SavePet(r, Pet(r))));
            app.Api("DELETE", Base + "/users/self/pets/{id}", r => { r.User.Pets.Remove(Pet(r)); return null; });
            app.Api("POST", Base + "/users/self/pets/{id}/image", r =>
            {
                var pet = Pet(r);
                if (r.Raw.Length == 0 || !(r.Http.Request.ContentType ?? "").StartsWith("multipart/form-data"))
                    throw Http.Bad("No photo", "Please choose a photo.");
                var url = $"{r.Db.BaseUrl}/img/pets/{pet.S("id")}-{Auth.Hash(Convert.ToBase64String(r.Raw))}.jpg";
                pet["imageUrl"] = url;
                return new { image = url };
            });

            app.Api("GET", Base + "/users/self/pals-rewards-offers", r => r.User.PalsOffers.Where(o => o.Expires >= DateTime.UtcNow.Date).Select(OfferJson));
            app.Api("PUT", Base + "/users/self/pals-rewards-offers/{id}", r =>
            {
                var o = r.User.PalsOffers.FirstOrDefault(x => x.Id == r.R("id")) ?? throw Http.NotFound("The reward");
                if (o.Expires < DateTime.UtcNow.Date) throw Http.Bad("Reward expired", "This reward has expired.");
                o.Loaded = true;
                return null;
            });
            app.Api("GET", Base + "/v2/users/self/pals-rewards-offers/available", r => RewardsInfo(r.User));

            app.Api("GET", Base + "/users/self/food-club", r => FoodClubJson(r.User));
            app.Api("POST", Base + "/users/self/food-club", r => { r.User.FoodClub = true; return null; });
            app.Api("GET", Base + "/users/self/food-club/{coupon}", r => CouponDetails(r, Coupon(r)));
            app.Api("PUT", Base + "/users/self/food-club/{coupon}", r =>
            {
                var c = Coupon(r);
                if (c.Redeemed != null || c.Expires < DateTime.UtcNow.Date) throw Http.Bad("Coupon not available", "This coupon was already used or has expired.");
                if (r.Q("applyToCart") == "true")
                {
                    var cart = Checkout.CartOf(r.Db, r.Owner);
                    if (!cart.Lines.Any(l => l.P.Food)) throw Http.Bad("No qualifying food", "Add a bag of food to your cart to use this coupon.");
                    foreach (var other in r.User.Coupons) other.InCart = false;
                    c.InCart = true;
                    cart.Coupon = c.Number;
                }
                if (r.Q("applyToRd") == "true") { c.InRd = true; r.User.RdFoodClub = true; }
                return CouponDetails(r, c);
            });

            app.Api("GET", Base + "/users/self/spa-club", r => SpaJson(r.User));
            app.Api("POST", Base + "/users/self/spa-club", r => { r.User.SpaClub = true; return null; });

            // Tokens the partner web views (membership, food coach, grooming, training) sign in with: tied to the session.
            app.Api("GET", Base + "/users/self/wcs-token-cookies", r =>
            {
                var s = r.Session;
                var u = r.User;
                var bearer = $"{r.Q("service") ?? "Training"}.{Auth.Hash(s.Token + r.Q("service"))}";
                return new
                {
                    encryptedBearerToken = bearer, userActivityCookie = s.Activity, authenticationCookie = s.Auth, userId = u.Id, _wt = s.Token, _wtt = s.Trusted,
                    cookies = new[] { new { name = "WC_USERACTIVITY_" + u.Id, value = s.Activity }, new { name = "WC_AUTHENTICATION_" + u.Id, value = s.Auth } }
                };
            });

            app.Api("GET", Base + "/users/self/pets/{id}/whole-health-check", r => WholeHealth(r));
        }

        public static object UserJson(Db db, Account u)
        {
            var defaultPayment = u.Payments.FirstOrDefault(p => p.B("isDefaultPayment")) ?? u.Payments.FirstOrDefault();
            var parts = new[] { !J.Blank(u.First), !J.Blank(u.Phone), u.Addresses.Count > 0, u.Pets.Count > 0, u.Payments.Count > 0 };
            return new
            {
                id = u.Id, userId = u.Id, userMasterId = u.MasterId, name = new { firstName = u.First, lastName = u.Last }, email = u.Email, memberSince = u.MemberSince,
                phoneNumber = new { number = u.Phone }, pets = u.Pets.Select(PetJson), loyaltyCard = new { id = u.Id, cardNumber = u.Pals, points = u.Points, pointsTarget = 500 },
                profileCompleteness = parts.Count(x => x) * 100 / parts.Length, listOfShippingAddresses = u.Addresses.Where(a => a.B("isShippingAddress") || a.B("isPalsAddress")),
                listOfBillingAddresses = u.Addresses.Where(a => a.B("isBillingAddress")), paymentMethods = u.Payments, primaryCardId = defaultPayment,
                numberOfPalsRewardsOffersAvailable = u.PalsOffers.Count(o => o.Expires >= DateTime.UtcNow.Date), isActiveSolvonixPartner = false,
                partnerLoginLinkAvailable = false, canEditFirstName = true, canEditLastName = true
            };
        }

        /// <summary>Required fields, then the verification: a known ZIP with its city passes; a known ZIP with another city gives
        /// that city as the suggestion; an unknown ZIP gives an empty suggestion list. validationOverride=true saves as entered.</summary>
        public static string Verify(Db db, JsonNode a, bool overrideValidation, out JsonArray suggestions)
        {
            suggestions = null;
            if (new[] { "street1", "city", "state", "zip" }.Any(k => J.Blank(a.S(k))) || J.Blank(a["name"].S("firstName")) || J.Blank(a["name"].S("lastName")))
                throw Http.Bad("Incomplete address", "Please fill in the name, street, city, state and ZIP code.");
            var zip = a.S("zip").Trim();
            if (zip.Length < 5 || !zip.Substring(0, 5).All(char.IsDigit))
                throw Http.Bad("Invalid ZIP code", "Please enter a 5-digit ZIP code.");
            if (overrideValidation) return zip;
            if (!db.Zips.TryGetValue(zip.Substring(0, 5), out var known))
                suggestions = new JsonArray();
            else if (!string.Equals(known.City, a.S("city")?.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                var s = (JsonObject)J.Camel(a);
                s["city"] = known.City;
                s["userAddressId"] = a.S("addressId") ?? a.S("userAddressId");
                suggestions = new JsonArray(s);
            }
            return zip;
        }

        static object SaveOrSuggest(Req r, string id)
        {
            var u = r.User;
            var existing = id == null ? null : u.Addresses.FirstOrDefault(x => x.S("addressId") == id) ?? throw Http.NotFound("The address");
            Verify(r.Db, r.Body, r.Q("validationOverride") == "true", out var suggestions);
            if (suggestions != null)
            {
                var answer = ((JsonObject)r.Body).Copy();
                answer["isValid"] = false;
                answer["suggestedAddresses"] = suggestions;
                return answer;
            }
            var saved = SaveAddress(u, (JsonObject)r.Body, existing);
            // The Pals address carries the member's own name and phone: editing it edits the profile.
            if (saved.B("isPalsAddress"))
            {
                u.First = saved["name"].S("firstName").Trim();
                u.Last = saved["name"].S("lastName").Trim();
                var phone = new string((saved["phoneNumber"].S("number") ?? "").Where(char.IsDigit).ToArray());
                if (phone.Length == 10) u.Phone = phone;
            }
            return saved;
        }

        public static JsonObject SaveAddress(Account u, JsonObject body, JsonObject existing)
        {
            var a = body.Copy();
            a.Remove("suggestedAddresses");
            a["addressId"] = existing?.S("addressId") ?? "A-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            a["isValid"] = true;
            a["country"] = a.S("country") ?? "USA";
            if (!a.B("isShippingAddress") && !a.B("isBillingAddress") && !a.B("isPalsAddress")) a["isShippingAddress"] = true;
            if (u.Addresses.Count == 0 || existing?.B("isDefaultAddress") == true) a["isDefaultAddress"] = true;
            if (a.B("isDefaultAddress")) foreach (var other in u.Addresses) other["isDefaultAddress"] = false;
            if (existing != null) u.Addresses[u.Addresses.IndexOf(existing)] = a; else u.Addresses.Add(a);
            return a;
        }

        /// <summary>A card is taken only with a token the WebEPS stand-in handed out, and a security code that matched.</summary>
        public static JsonObject CheckedPayment(Req r, JsonObject body)
        {
            if (body == null) throw Http.Bad("Payment missing", "Please enter a payment method.");
            var p = body.Copy();
            if (p.S("paymentMethodType") != "paypal")
            {
                var account = p["token"].S("account");
                if (account == null || !r.Db.CardTokens.TryGetValue(account, out var t))
                    throw Http.Bad("Card not accepted", "This card could not be verified. Please enter it again.");
                if (r.Q("cvvRespCode") == "False")
                    throw Http.Bad("Card not accepted", "The security code does not match this card.");
                p["paymentMethodType"] = p.S("paymentMethodType") ?? t.CardType;
                p["expiration"] = p.S("expiration") ?? t.Expiration.ToString("s");
            }
            p["cvvRespCode"] = r.Q("cvvRespCode");
            p["avsRespCode"] = r.Q("avsRespCode");
            return p;
        }

        static JsonObject SavePayment(Req r, Account u)
        {
            var p = CheckedPayment(r, r.Body as JsonObject);
            p["id"] = "P-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            p["label"] = p.S("label") ?? $"{p.S("paymentMethodType")} ending in {p.S("mask")}";
            if (u.Payments.Count == 0) p["isDefaultPayment"] = true;
            if (p.B("isDefaultPayment")) foreach (var other in u.Payments) other["isDefaultPayment"] = false;
            u.Payments.Add(p);
            return p;
        }

        static JsonObject Pet(Req r) => r.User.Pets.FirstOrDefault(p => p.S("id") == r.R("id")) ?? throw Http.NotFound("The pet");

        // A pet as the API answers it: as kept, with a vet phone (empty when none was given) and its profile status,
        // whose completeness is the share of the profile's fields filled in.
        static JsonObject PetJson(JsonObject kept)
        {
            var pet = kept.Copy();
            var filled = new[] { "name", "typeId", "breedId", "birthday", "gender", "weightInLbs", "imageUrl" }.Count(k => !J.Blank(pet.S(k)) && pet.S(k) != "0" && pet.S(k) != "-1");
            pet["vetPhone"] ??= new JsonObject { ["number"] = "" };
            pet["status"] = new JsonObject { ["completeness"] = filled * 100 / 7, ["imageUrl"] = pet.S("imageUrl") };
            return pet;
        }

        static JsonObject SavePet(Req r, JsonObject existing)
        {
            var u = r.User;
            var pet = (r.Body as JsonObject)?.Copy() ?? throw Http.Bad("Pet missing", "No pet was sent.");
            if (J.Blank(pet.S("name"))) throw Http.Bad("Name required", "Please enter your pet's name.");
            if (J.Blank(pet.S("typeId")) || pet.S("typeId") == "0" || !Content.PetTypes.Any(t => t.Id == pet.S("typeId")))
                throw Http.Bad("Pet type required", "Please choose what kind of pet this is.");
            var breed = pet.S("breedId");
            if (!J.Blank(breed) && breed != "0" && breed != "-1" && !Content.PetTypes.First(t => t.Id == pet.S("typeId")).Breeds.Any(b => b.Id == breed))
                throw Http.Bad("Unknown breed", "Please choose a breed from the list.");
            pet.Remove("status");
            pet["id"] = existing?.S("id") ?? "PET-" + r.Db.NewId();
            pet["pet_reltio_master_id"] = existing?["pet_reltio_master_id"]?.DeepClone() ?? JsonValue.Create(int.Parse(r.Db.NewId()));
            pet["imageUrl"] = pet.S("imageUrl") ?? existing?.S("imageUrl");
            if (existing != null) u.Pets[u.Pets.IndexOf(existing)] = pet; else u.Pets.Add(pet);
            return pet;
        }

        static object OfferJson(PalsOffer o) => new { id = o.Id, text = o.Text, expirationDate = o.Expires, loaded = o.Loaded, isNutritionBonus = o.Nutrition, issueDate = o.Issued, amount = o.Amount };

        public static object RewardsInfo(Account u)
        {
            var fc = FoodClubState(u);
            var spaPunched = u.SpaPunches.Count(p => p.Status == "punched");
            return new
            {
                palsNumber = u.Pals, palsPointsEarned = u.Points % 500, palsPointsRemaining = 500 - u.Points % 500, palsPointsMax = 500,
                palsRewardsTooltip = "Earn a $5 reward for every 500 points.", palsRewards = u.PalsOffers.Where(o => o.Expires >= DateTime.UtcNow.Date).Select(OfferJson),
                spaClubLabel = "Spa Club", spaClubEnrolled = u.SpaClub, spaClubPunches = spaPunched, spaClubPunchesRemaining = u.SpaClub ? 5 - spaPunched : (int?)null,
                spaClubPunchesRemainingText = $"{5 - spaPunched} more to earn a free bath", spaClubRewardsAvailable = u.SpaCoupons.Count(c => c.Status == "available" && c.Expires >= DateTime.UtcNow.Date),
                spaClubRewardsAvailableText = "Free bath rewards", spaClubProgressBarImageUrl = $"https://images.example/spaclub/{spaPunched}.png", foodClubLabel = "Food Club", foodClubEnrolled = u.FoodClub, foodClubPunches = u.FoodPunches,
                foodClubPunchesRemaining = u.FoodClub ? 8 - u.FoodPunches : (int?)null, foodClubPunchesRemainingText = $"Buy {8 - u.FoodPunches} more bags to earn $20",
                foodClubProgressBarImageUrl = $"https://images.example/foodclub/{u.FoodPunches}.png", foodClubRewardsAvailable = fc.Available.Count, foodClubRewardsAvailableText = fc.Available.Count > 0 ? "$20 food reward available" : null,
                foodClubAvailableCoupons = fc.Available.Select(CouponJson), foodClubRedeemedCoupons = fc.Redeemed.Select(CouponJson), displayFoodClubBonus = u.PalsOffers.Any(o => o.Nutrition)
            };
        }

        static (List<Coupon> Available, List<Coupon> Redeemed) FoodClubState(Account u) =>
            (u.Coupons.Where(c => c.Redeemed == null && c.Expires >= DateTime.UtcNow.Date).ToList(), u.Coupons.Where(c => c.Redeemed != null).ToList());

        static object CouponJson(Coupon c) => new
        {
            couponTitle = c.Title, couponNumber = c.Number, couponEntitlement = $"${c.Amount:0} off", couponTerms = "One bag of dog or cat food. Not valid with other coupons.",
            issueDate = c.Issued.ToString("MM/dd/yyyy"), expirationDate = c.Expires.ToString("MM/dd/yyyy"), redeemedDate = c.Redeemed?.ToString("MM/dd/yyyy"), isExpired = c.Expires < DateTime.UtcNow.Date
        };

        static object FoodClubJson(Account u)
        {
            var fc = FoodClubState(u);
            return new
            {
                palsNumber = u.Pals, isEnrolled = u.FoodClub, punches = u.FoodPunches, punchesRemaining = 8 - u.FoodPunches, punchesRemainingText = $"Buy {8 - u.FoodPunches} more to earn a reward",
                progressBarImageUrl = $"https://images.example/foodclub/{u.FoodPunches}.png", rewardsAvailable = fc.Available.Count,
                rewardsAvailableText = fc.Available.Count == 0 ? null : $"{fc.Available.Count} reward(s) available", availableCoupons = fc.Available.Select(CouponJson), redeemedCoupons = fc.Redeemed.Select(CouponJson)
            };
        }

        static Coupon Coupon(Req r) => r.User.Coupons.FirstOrDefault(c => c.Number == r.R("coupon")) ?? throw Http.NotFound("The coupon");

        static object CouponDetails(Req r, Coupon c) => new
        {
            couponTitle = c.Title, couponNumber = c.Number, couponEntitlement = $"${c.Amount:0} off", couponTerms = "One bag of dog or cat food.",
            couponInstructions = "Apply to your cart or your next repeat delivery, or show the barcode in store.", issueDate = c.Issued.ToString("MM/dd/yyyy"),
            expirationDate = c.Expires.ToString("MM/dd/yyyy"), isExpired = c.Expires < DateTime.UtcNow.Date, applyToCartVisible = c.Redeemed == null,
            isAppliedToCart = c.InCart, applyToRdVisible = c.Redeemed == null && r.User.Rds.Any(x => x.Status == "active"), isAppliedToRd = c.InRd,
            qualifyingProducts = r.Db.Products.Where(p => p.Food).Take(5).Select(p => new { name = p.Name, price = p.Price, date = DateTime.UtcNow.Date, isReturn = false })
        };

        static object SpaJson(Account u)
        {
            var punches = u.SpaPunches.Select(p => (object)new { couponCode = p.Code, status = p.Status, issueDate = p.Date, appointmentDate = p.Date, expirationDate = p.Expires, couponStatus = "earned", tooltip = "Grooming visit on " + p.Date.ToString("MM/dd"), imageUrl = "https://images.example/spaclub/punched.png" }).ToList();
            while (punches.Count < 5) punches.Add(new { couponCode = (string)null, status = "unpunched", issueDate = DateTime.MinValue, appointmentDate = DateTime.MinValue, expirationDate = DateTime.MinValue, couponStatus = (string)null, tooltip = (string)null, imageUrl = "https://images.example/spaclub/unpunched.png" });
            return new
            {
                enrolled = u.SpaClub, punches = u.SpaClub ? punches : new List<object>(),
                // Earned rewards not yet used: each shows its barcode to redeem at the salon.
                previousCoupons = u.SpaCoupons.Where(c => c.Status == "available" && c.Expires >= DateTime.UtcNow.Date)
                    .Select(c => new { couponCode = c.Code, couponStatus = "valid", status = c.Status, promo = c.Promo, issueDate = c.Date, expirationDate = c.Expires, couponTerms = "One free bath with a full-service grooming." })
            };
        }

        static object WholeHealth(Req r)
        {
            var u = r.User;
            var pet = u.Pets.FirstOrDefault(p => p.S("pet_reltio_master_id") == r.R("id") || p.S("id") == r.R("id")) ?? throw Http.NotFound("The pet");
            var type = Content.PetTypes.FirstOrDefault(t => t.Id == pet.S("typeId"))?.Text ?? "Pet";
            var food = r.Db.OrdersOf(u).Where(o => o.Date > DateTime.UtcNow.AddDays(-60)).SelectMany(o => o.Lines).Any(l => l.P.Food && l.P.Pet == type) || u.Rds.Any(x => x.Status == "active" && x.Item.P.Food && x.Item.P.Pet == type);
            var suggestion = r.Db.Products.Where(p => p.Food && p.Pet == type && p.Stock == "IN_STOCK").OrderByDescending(p => p.Stars).FirstOrDefault();
            object Check(string category, bool passed, string answer, string description) => new
            {
                category, categoryDescription = description, answer, hasRecommendations = !passed && suggestion != null,
                recommendations = passed || suggestion == null ? new object[0] : new object[] { new { name = suggestion.Name, recommendationType = "product", recommendationDescription = "Keep the bowl full", buttonText = "Shop now", productSku = suggestion.Sku, productName = suggestion.Name, productImageUrl = suggestion.Image, productCategoryId = suggestion.CatId } }
            };
            return new
            {
                introHeader = $"{pet.S("name")}'s whole health check", introText = "Here is how we can help keep your pet healthy.", petHeader = pet.S("name"),
                checks = new[] {
                    Check("Weight", pet.S("weightInLbs") != null, pet.S("weightInLbs") == null ? "Not recorded" : pet.S("weightInLbs") + " lbs", "A healthy weight"),
                    Check("Nutrition", food, food ? "Food bought recently" : "No food bought in 60 days", "Complete and balanced food"),
                    Check("Vet care", u.Vets.Count > 0, u.Vets.Count > 0 ? "Vet on file" : "No vet on file", "A vet who knows your pet") }
            };
        }
    }
}
