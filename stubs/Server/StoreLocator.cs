// Stand-in for the shop's HTTP API (not reachable here): storelocator — stores near a point or a ZIP/city,
// filtered by services (and, for a product, to the stores with pickup), and one store with its hours and the product's
// availability there.
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class StoreLocator
    {
        static readonly string[] Reserved = { "lat", "lng", "distance", "query", "productSku", "qty" };
        static readonly (string Key, string Title)[] ServiceNames =
            { ("has_full_service_grooming", "Grooming"), ("has_dog_training", "Dog Training"), ("zalrinix_enabled", "Vet Clinic"), ("vetspire_enabled", "Vet Hospital"), ("has_self_wash", "Self-Service Dog Wash") };

        public static void Map(WebApplication app)
        {
            app.Api("GET", "/storelocator/store", r =>
            {
                var db = r.Db;
                double lat, lng;
                var query = r.Q("query")?.Trim();
                var radius = double.TryParse(r.Q("distance"), out var d) ? d : 25;
                if (!J.Blank(query))
                {
                    var city = db.Stores.FirstOrDefault(s => string.Equals(s.City, query, StringComparison.OrdinalIgnoreCase));
                    if (db.Zips.TryGetValue(query, out var z)) (lat, lng) = (z.Lat, z.Lng);
                    else if (city != null) (lat, lng) = (city.Lat, city.Lng);
                    else throw new ApiError(404, "Location Not Found", $"We couldn't find \"{query}\". Try a ZIP code or a city.");
                    radius = Math.Max(radius, 25);
                }
                else if (!double.TryParse(r.Q("lat"), out lat) || !double.TryParse(r.Q("lng"), out lng))
                    throw Http.Bad("Location needed", "Please enter a ZIP code or city, or allow location access.");
                var services = r.Http.Request.Query.Where(q => !Reserved.Contains(q.Key) && q.Value == "1").Select(q => q.Key).ToList();
                var product = r.Q("productSku") == null ? null : db.Product(r.Q("productSku")) ?? throw Http.NotFound("The product");
                var qty = int.TryParse(r.Q("qty"), out var q) && q > 0 ? q : 1;
                return db.Stores.Select(s => (Store: s, Miles: Miles(lat, lng, s.Lat, s.Lng)))
                    .Where(x => x.Miles <= radius && services.All(x.Store.Services.Contains) && (product == null || x.Store.Bopus))
                    .OrderBy(x => x.Miles).Select(x => StoreJson(db, x.Store, x.Miles, product, qty));
            });
            app.Api("GET", "/storelocator/store/{id}", r =>
            {
                var s = r.Db.Stores.FirstOrDefault(x => x.Id.ToString() == r.R("id")) ?? throw Http.NotFound("The store");
                var product = r.Q("productSku") == null ? null : r.Db.Product(r.Q("productSku")) ?? throw Http.NotFound("The product");
                return StoreJson(r.Db, s, 0, product, int.TryParse(r.Q("qty"), out var q) && q > 0 ? q : 1);
            });
        }

        /// <summary>Stock within this many of the quantity asked for is low: the store may not have it when the order comes.</summary>
        const int LowStock = 2;

        static int Stock(Db db, StoreRec s, Prod p) => db.Inventory.TryGetValue((s.Id, p.Id), out var n) ? n : 0;

        public static double Miles(double lat1, double lng1, double lat2, double lng2)
        {
            double Rad(double x) => x * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lng2 - lng1) / 2), 2);
            return 3958.8 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>A store as both the Store and StoreListing shapes read it; with a product, its stock there.</summary>
        public static object StoreJson(Db db, StoreRec s, double miles, Prod product = null, int qty = 1)
        {
            var stock = product == null ? 0 : Stock(db, s, product);
            object Hours(string from, string to, int open, int close) => new
            {
                startDayOfWeek = from, endDayOfWeek = to, startTimeUtc = new DateTime(2000, 1, 1, open, 0, 0), endTimeUtc = new DateTime(2000, 1, 1, close, 0, 0), isHoliday = false, isClosed = false
            };
            var hours = new[] { Hours("Monday", "Saturday", s.Open, s.Close), Hours("Sunday", "Sunday", s.Open + 1, s.Close - 2) };
            return new
            {
                id = s.Id, physical_Store_Id = s.Id, title = s.Title, storeType = s.Type, pinColor = s.Type == "Unleashed" ? "#00A0DF" : "#0046BE", mytimeId = "MT" + s.Id,
                storeLogo = new { imageUrl = $"https://images.example/logo/{s.Type.ToLower()}.png" }, distance = Math.Round((decimal)miles, 1),
                address = new { street1 = s.Street, city = s.City, state = s.State, zip = s.Zip, country = "USA", phoneNumber = new { number = s.Phone } },
                coordinates = new { latitude = s.Lat, longitude = s.Lng }, storeHours = hours, groomingSalonHours = s.Grooming ? hours : null,
                services = ServiceNames.Where(x => s.Services.Contains(x.Key)).Select(x => new { title = x.Title, asset = new { imageUrl = $"https://images.example/svc/{x.Key}.png" } }),
                online_Grooming_Enabled = s.Grooming, onlineGroomingEnabled = s.Grooming, quavilia_enabled = s.Curbside, curbside_enabled = s.Curbside, bopus_capable = s.Bopus,
                bopus_enabled = s.Bopus, bopusEnabled = s.Bopus, canOrderBopus = product != null && s.Bopus && stock >= qty, bopusProductSku = product?.Sku,
                availability = product == null ? null : stock < qty ? "not available" : stock < qty + LowStock ? "low available" : "available",
                vetspire_location_type = s.Services.Contains("vetspire_enabled") ? "hospital" : null, vetspire_location_id = s.Services.Contains("vetspire_enabled") ? s.Id : 0, isMyStore = false
            };
        }
    }
}
