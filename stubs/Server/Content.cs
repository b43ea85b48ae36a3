// Stand-in for the shop's HTTP API (not reachable here): content/ — static data (pet types, breeds, sorts,
// cadences, links, web-view URLs, with its ETag), offers, the home landing, the next repeat delivery,
// buy-it-again and store configuration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Solvonix.StubServer
{
    public static class Content
    {
        public class Item { public string Id, Text; public List<Item> Breeds = new List<Item>(); }

        public static readonly List<Item> PetTypes = new List<Item> {
            new Item { Id = "1", Text = "Dog", Breeds = Items(("101", "Labrador Retriever"), ("102", "German Shepherd"), ("103", "Golden Retriever"), ("104", "French Bulldog"), ("105", "Mixed Breed"), ("106", "Unknown")) },
            new Item { Id = "2", Text = "Cat", Breeds = Items(("201", "Siamese"), ("202", "Maine Coon"), ("203", "Domestic Shorthair"), ("204", "Mixed Breed"), ("205", "Unknown")) },
            new Item { Id = "3", Text = "Fish", Breeds = Items(("301", "Goldfish"), ("302", "Betta"), ("303", "Unknown")) },
            new Item { Id = "4", Text = "Bird", Breeds = Items(("401", "Parakeet"), ("402", "Cockatiel"), ("403", "Unknown")) } };
        public static readonly List<Item> Sorts = Items(("6", "Best Match"), ("1", "Price: Low to High"), ("2", "Price: High to Low"), ("3", "Top Rated"), ("4", "Name: A to Z"), ("5", "Newest"));
        public static readonly List<Item> Cadences = Items(("1W", "Every week"), ("2W", "Every 2 weeks"), ("3W", "Every 3 weeks"), ("4W", "Every 4 weeks"), ("6W", "Every 6 weeks"), ("8W", "Every 8 weeks"), ("12W", "Every 12 weeks"));
        static readonly string[] Links = { "terms", "Terms and Conditions", "privacy", "Privacy Policy", "pals-terms", "Pals Rewards Terms", "promo-terms", "Promotion Terms", "accessibility", "Accessibility" };
        static readonly Dictionary<string, string> StoreConf = new Dictionary<string, string> { ["GOOGLE_SIGNIN_ENABLED"] = "true", ["APPLE_SIGNIN_ENABLED"] = "true" };

        static List<Item> Items(params (string Id, string Text)[] items) => items.Select(i => new Item { Id = i.Id, Text = i.Text }).ToList();
        static IEnumerable<object> Objects(IEnumerable<Item> items) => items.Select((i, n) => new { id = i.Id, text = i.Text, sortOrder = n, inRdm = true, relatedObjects = i.Breeds.Count == 0 ? null : Objects(i.Breeds) });
        static string Web(Db db, string page) => $"{db.BaseUrl}/web/{page}";

        public static void Map(WebApplication app)
        {
            app.Api("GET", "/content/static-data", r => StaticDataAnswer(r));
            app.Api("GET", "/content/static-data/links", r => LinksOf(r.Db));
            app.Api("GET", "/content/static-data/pet-types", r => Objects(PetTypes));
            app.Api("GET", "/content/static-data/sorts", r => Objects(Sorts));
            app.Api("GET", "/content/static-data/breeds", r => Objects(PetTypes.SelectMany(t => t.Breeds)));
            app.Api("GET", "/content/static-data/breeds/{type}", r =>
                Objects((PetTypes.FirstOrDefault(t => t.Id == r.R("type") || string.Equals(t.Text, r.R("type"), StringComparison.OrdinalIgnoreCase)) ?? throw Http.NotFound("The pet type")).Breeds));
            app.Api("GET", "/content/static-data/rd-cadences", r => Objects(Cadences));
            app.Api("GET", "/content/static-data/config-fields", r => new
            {
                payPalSettings = new { payPalClientId = "sandbox-client", payPalPolicyUrl = Web(r.Db, "paypal-policy"), payPalMerchantAgreementUrl = Web(r.Db, "paypal-agreement") },
                groomingUrl = Web(r.Db, "grooming"), fenviviaUrl = WebEps.Url(r.Db), dogTrainingUrl = Web(r.Db, "training"), inHomeDogTrainingUrl = Web(r.Db, "in-home-training"),
                zalrinixUrl = Web(r.Db, "zalrinix"), vetspireUrl = Web(r.Db, "vetspire"), foodCoachUrl = Web(r.Db, "food-coach"), membershipUrl = Web(r.Db, "membership?channel=app")
            });

            app.Api("GET", "/content/offers", r => r.Db.Offers);
            app.Api("GET", "/content/home-screen-landing", r => Landing(r));
            app.Api("GET", "/content/home-screen-landing/rd", r => r.Session?.User == null ? null : RepeatDelivery.Icon(r.Db, r.Session.User));
            app.Api("GET", "/content/buy-it-again-list", r =>
            {
                var u = r.User;
                var from = DateTime.UtcNow.AddDays(-30);
                var to = DateTime.UtcNow.AddDays(1);
                if (int.TryParse(r.Q("days"), out var days)) from = DateTime.UtcNow.AddDays(-days);
                else if (int.TryParse(r.Q("year"), out var year)) { from = new DateTime(year, 1, 1); to = from.AddYears(1); }
                var num = int.TryParse(r.Q("num"), out var n) && n > 0 ? n : 10;
                return BuyItAgain(r.Db, u, from, to).Take(num).Select(Products.Listing);
            });
            app.Api("POST", "/content/store-conf", r =>
            {
                var keys = (r["storeconfKeys"] as JsonArray)?.Select(k => k?.ToString()).ToList();
                return new { storeConf = StoreConf.Where(kv => keys == null || keys.Contains(kv.Key)).ToDictionary(kv => kv.Key, kv => kv.Value) };
            });
        }

        static IEnumerable<object> LinksOf(Db db) => Enumerable.Range(0, Links.Length / 2).Select(i => new { id = Links[2 * i], text = Links[2 * i + 1], url = $"{db.BaseUrl}/legal/{Links[2 * i]}", sortOrder = i });

        /// <summary>The whole static data; 304 when the caller's Etag header is the current one.</summary>
        public static object StaticDataAnswer(Req r)
        {
            var db = r.Db;
            r.Http.Response.Headers["ETag"] = db.StaticEtag;
            if (r.H("Etag") == db.StaticEtag) return Results.StatusCode(304);
            var weights = Items(("1", "Extra Small"), ("2", "Small"), ("3", "Medium"), ("4", "Large"), ("5", "Extra Large"));
            var activity = Items(("1", "Low"), ("2", "Moderate"), ("3", "High"));
            return new
            {
                id = "StaticData", etag = db.StaticEtag, dateLastModified = DateTime.UtcNow.Date, listOfLinks = LinksOf(db), listOfPetTypes = Objects(PetTypes), listOfSorts = Objects(Sorts),
                listOfBreeds = Objects(PetTypes.SelectMany(t => t.Breeds)), listOfCatActivityLevels = Objects(activity), listOfDogActivityLevels = Objects(activity),
                listOfFieldValidationRegex = Objects(Items(("email", @"^[^@\s]+@[^@\s]+\.[^@\s]+$"), ("zip", @"^\d{5}(-\d{4})?$"), ("phone", @"^\d{10}$"))),
                listOfCatWeightLevels = Objects(weights), listOfDogWeightLevels = Objects(weights),
                listOfRepeatDeliveryStatusChangeActions = Objects(Items(("pause", "Pause"), ("resume", "Resume"), ("skipNext", "Skip next delivery"), ("cancel", "Cancel"))),
                listOfRepeatDeliveryStatus = Objects(Items(("active", "Active"), ("suspended", "Paused"), ("cancelled", "Cancelled"))),
                listOfRepeatDeliveryCadences = Objects(Cadences), groomingUrl = Web(db, "grooming"), wcsGroomingUrl = Web(db, "grooming/book"), wcsManageGroomingUrl = Web(db, "grooming/manage"),
                dogTrainingUrl = Web(db, "training"), zalrinixUrl = Web(db, "zalrinix"), foodCoachUrl = Web(db, "food-coach"), membershipUrl = Web(db, "membership"),
                vetspireUrl = Web(db, "vetspire"), showWagServices = true
            };
        }

        public static IEnumerable<Prod> BuyItAgain(Db db, Account u, DateTime from, DateTime to) =>
            db.OrdersOf(u).Where(o => o.Date >= from && o.Date < to).SelectMany(o => o.Lines).Select(l => l.P).Distinct();

        static object Landing(Req r)
        {
            var db = r.Db;
            var u = r.Session?.User;
            var positions = new[] { "HOME_PAGE_TOP", "HOME_PAGE_SALE", "HOME_PAGE_BOTTOM", "OFFER_LIST_SCREEN", u == null ? "HOME_PAGE_ANON" : "HOME_PAGE_AUTH" };
            var pet = u?.Pets.FirstOrDefault(p => p.S("id") == r.Q("petId")) ?? u?.Pets.FirstOrDefault();
            var petType = PetTypes.FirstOrDefault(t => t.Id == pet?.S("typeId"))?.Text;
            var located = double.TryParse(r.Q("lat"), out var lat) & double.TryParse(r.Q("lng"), out var lng);
            var near = located ? db.Stores.OrderBy(s => StoreLocator.Miles(lat, lng, s.Lat, s.Lng)).First() : null;
            return new
            {
                id = "ShopLanding", adMessage = "Free standard shipping on orders of $49 or more", offers = db.Offers.Where(o => positions.Contains(o.S("position"))),
                currentPetId = pet?.S("id"), pets = u?.Pets ?? new List<JsonObject>(),
                buyItAgainProducts = u == null ? new object[0] : BuyItAgain(db, u, DateTime.UtcNow.AddDays(-90), DateTime.UtcNow.AddDays(1)).Take(10).Select(Products.Listing).ToArray(),
                nextRepeatDelivery = u == null ? null : RepeatDelivery.Icon(db, u),
                categories = db.Categories.Where(c => c.Parent == null).Select(c => HomeCategory(db, c)),
                recommendedProducts = db.Products.Where(p => petType == null || p.Pet == petType).OrderByDescending(p => p.Stars).Take(6).Select(Products.Listing),
                webLinks = new[] { new { link = Web(db, "membership"), imageUrl = "https://images.example/web/membership.png", sortOrder = 1 } },
                nearestStore = near == null ? null : StoreLocator.StoreJson(db, near, StoreLocator.Miles(lat, lng, near.Lat, near.Lng)), storeName = near?.Title,
                curbsideStatus = Orders.CurbsideStatus(db, u, r.Q("email"))
            };
        }

        static object HomeCategory(Db db, Cat c) => new
        {
            id = c.Id, name = c.Title, imageUrl = c.Image, order = c.Sort, homeScreenDisplay = c.Parent == null,
            subCategories = db.Categories.Where(x => x.Parent == c.Id).Select(x => HomeCategory(db, x)).ToArray()
        };
    }
}
