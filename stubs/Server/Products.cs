// Stand-in for the shop's HTTP API (not reachable here): products/ — search (text, UPC/SKU, filters, sorts,
// pick-up store), product detail, reviews, recommendations, search suggestions and categories.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class Products
    {
        const string Base = "/products";

        public static void Map(WebApplication app)
        {
            app.Api("GET", Base + "/products", r =>
            {
                if (J.Blank(r.Q("query"))) throw Http.Bad("Search", "Please enter something to search for.");
                return Page(r, r.Db.Products, null);
            });
            app.Api("GET", Base + "/products/recommended-list", r =>
            {
                var db = r.Db;
                IEnumerable<Prod> items = db.Products.Where(p => p.Stock == "IN_STOCK");
                var product = db.Product(r.Q("productId") ?? "");
                if (product != null) items = items.Where(p => p != product && (p.CatId == product.CatId || p.Pet == product.Pet));
                else if (!J.Blank(r.Q("categoryId"))) items = items.Where(p => InCategory(db, p, r.Q("categoryId")));
                else if (r.Session?.User is Account u && u.Pets.Count > 0)
                {
                    var types = u.Pets.Select(p => Content.PetTypes.FirstOrDefault(t => t.Id == p.S("typeId"))?.Text).ToList();
                    items = items.Where(p => types.Contains(p.Pet));
                }
                var all = items.OrderByDescending(p => p.Stars).ThenBy(p => p.Order).ToList();
                var offset = int.TryParse(r.Q("offset"), out var o) ? Math.Max(o, 0) : 0;
                var num = int.TryParse(r.Q("num"), out var n) && n > 0 ? n : 10;
                return new { totalNumber = all.Count, results = all.Skip(offset).Take(num).Select(Listing), filters = new object[0], facets = new object[0] };
            });
            app.Api("GET", Base + "/products/{id}", r => Detail(r.Db, r.Db.Product(r.R("id")) ?? throw Http.NotFound("The product")));
            app.Api("GET", Base + "/products/{id}/reviews", r =>
            {
                var p = r.Db.Product(r.R("id")) ?? throw Http.NotFound("The product");
                IEnumerable<Review> list = p.Reviews;
                if (int.TryParse(r.Q("filter"), out var stars)) list = list.Where(x => x.Stars == stars);
                var sort = (r.Q("sort") ?? "").ToLowerInvariant();
                list = sort.Contains("high") ? list.OrderByDescending(x => x.Stars) : sort.Contains("low") ? list.OrderBy(x => x.Stars) : list.OrderByDescending(x => x.Date);
                var all = list.ToList();
                var num = int.TryParse(r.Q("num"), out var n) && n > 0 ? n : 10;
                var offset = int.TryParse(r.Q("offset"), out var o) ? Math.Max(o, 0) : 0;
                return new
                {
                    starRecommendedRatingSnapshot = new
                    {
                        averageCustomerRatings = Rating(p),
                        snapshot = Enumerable.Range(1, 5).Reverse().Select(s => new { starRating = (double)s, numberOfRatings = p.Reviews.Count(x => x.Stars == s) })
                    },
                    num, offset, totalNumberOfReviews = all.Count,
                    reviews = all.Skip(offset).Take(num).Select(x => new { title = x.Title, text = x.Text, customerName = x.Name, dateCreated = x.Date, customerStarRating = new { starRating = (double)x.Stars, numberOfRatings = 1 } })
                };
            });
            app.Api("GET", Base + "/search/suggestions", r =>
            {
                var q = (r.Q("query") ?? "").Trim().ToLowerInvariant();
                if (q.Length < 2) throw Http.Bad("Search", "Type at least two letters.");
                var db = r.Db;
                var words = db.Products.SelectMany(p => p.Name.ToLowerInvariant().Split(' ', ',', '&').Where(w => w.Length > 2)).Distinct().Where(w => w.StartsWith(q.Split(' ').Last()));
                return new
                {
                    keywordSuggestions = words.Select(w => new { predictionType = "KEYWORD", id = (string)null, result = w, count = db.Products.Count(p => p.Name.ToLowerInvariant().Contains(w)) }).Where(x => x.count > 0).Take(8),
                    categorySuggestions = db.Categories.Where(c => c.Title.ToLowerInvariant().Contains(q)).Select(c => new
                    {
                        predictionType = "CATEGORY", id = c.Id, result = c.Title, count = db.Products.Count(p => InCategory(db, p, c.Id)), breadCrumbs = Path(db, c).Select(x => x.Title).ToList()
                    }),
                    brandSuggestions = db.Products.Select(p => p.Brand).Distinct().Where(b => b.ToLowerInvariant().Contains(q)).Select(b => new { predictionType = "BRAND", id = "brand:" + b, result = b, count = db.Products.Count(p => p.Brand == b) })
                };
            });
            app.Api("GET", Base + "/categories/{id}", r => CategoryJson(r.Db, r.Db.Category(r.R("id")) ?? throw Http.NotFound("The category")));
            app.Api("GET", Base + "/categories/{id}/info", r => new { categoryName = (r.Db.Category(r.R("id")) ?? throw Http.NotFound("The category")).Title });
            app.Api("GET", Base + "/categories/{id}/products", r =>
            {
                var c = r.Db.Category(r.R("id")) ?? throw Http.NotFound("The category");
                return Page(r, r.Db.Products.Where(p => InCategory(r.Db, p, c.Id)), c);
            });
        }

        public static bool InCategory(Db db, Prod p, string catId)
        {
            for (var c = db.Category(p.CatId); c != null; c = db.Category(c.Parent))
                if (c.Id == catId) return true;
            return false;
        }

        static List<Cat> Path(Db db, Cat c)
        {
            var path = new List<Cat>();
            for (; c != null; c = db.Category(c.Parent)) path.Insert(0, c);
            return path;
        }

        static object CategoryJson(Db db, Cat c) => new
        {
            id = c.Id, title = c.Title, sortOrder = c.Sort, imageUrl = c.Image, parentCategoryId = c.Parent,
            childCategories = db.Categories.Where(x => x.Parent == c.Id).Select(x => CategoryJson(db, x)).ToList()
        };

        static object Rating(Prod p) => new { starRating = p.Stars, numberOfRatings = p.Reviews.Count };

        public static object Price(Prod p) => new
        {
            priceMSRP = p.Price, priceLow = p.Sale, salePriceText = p.Sale == null ? null : $"Sale ${p.Sale:0.00}",
            priceRepeatDelivery = p.Rd ? p.UnitPrice(true) : (decimal?)null, repeatDeliveryPriceText = p.Rd ? $"${p.UnitPrice(true):0.00} with Repeat Delivery" : null
        };

        public static object Listing(Prod p) => new
        {
            id = p.Id, productFamilyId = p.Id, brandName = p.Brand, name = p.Name, imageUrl = p.Image, priceSummary = Price(p), starRecommendedRating = Rating(p),
            stockStatus = p.Stock, stockText = p.Stock == "IN_STOCK" ? "In stock" : "Out of stock", isDiscontinued = false, promotionText = p.Sale != null ? "On sale" : null,
            sameDayDeliveryEligible = false
        };

        // What a prescription product asks about the pet: the choices for its allergies, medications and conditions.
        static readonly object[] RxFields = new[] { ("rxMedicinePetAllergic", "Allergies", new[] { "Chicken", "Beef", "Grain" }),
            ("rxMedicinePetMedications", "Medications", new[] { "Heartworm preventive", "Flea and tick" }), ("rxMedicinePetMedicalConditions", "Medical conditions", new[] { "Arthritis", "Kidney disease" }) }
            .Select(f => (object)new { fieldId = f.Item1, fieldName = f.Item1, title = f.Item2, required = false, fieldOptions = f.Item3.Select(o => new { id = o, name = o }) }).ToArray();

        static object Detail(Db db, Prod p)
        {
            var price = Price(p);
            var options = new List<object> { new { id = "one-time-delivery", text = "One-time delivery", subText = "Ships in 1-2 days", price } };
            if (p.Rd)
                options.Add(new
                {
                    id = "repeat-delivery", text = "Repeat Delivery", subText = "Save 5% on every delivery", specialOffer = "Save 5%", price,
                    repeatDeliveryOptions = new
                    {
                        title = "Deliver every", inputType = "DROPDOWN", fieldId = "repeat-delivery", fieldName = "rdFrequency", fieldNameText = "Frequency", required = true,
                        fieldOptions = Content.Cadences.Select(c => new { id = c.Id, name = c.Text })
                    }
                });
            options.Add(new { id = "pick-up-in-store", text = "Buy online, pick up in store", subText = "Free, ready in 2 hours", price });
            return new
            {
                id = p.Id, name = p.Name, productSKU = p.Sku, brandName = p.Brand, stockStatus = p.Stock, isDiscontinued = false,
                assets = new[] { new { sortOrder = 0, imageUrl = p.Image, videoUrl = (string)null } }, productOptions = new object[0], customizationOptions = new object[0],
                priceSummary = price, purchasingOptions = options, shippingText = new { text = "Free standard shipping on orders of $49 or more" }, starRecommendedRating = Rating(p),
                productDetails = new { productDescription = new { description = p.Desc, bulletList = new[] { "Brand: " + p.Brand, "For: " + p.Pet, "UPC: " + p.Upc } }, directions = p.Food ? "Feed according to your pet's weight." : null },
                isSameDayEligible = false, isBopusOrderItem = true, promotionText = p.Sale != null ? "On sale" : null, isRxFoodItem = false,
                rxBehaviourTemplate = p.Rx, templateFields = p.Rx == null ? null : RxFields,
                foodClubSummary = p.Food ? new { title = "Food Club", subTitle = "Buy 8 bags, get $20 off", linkText = "Learn more", linkAction = "LEARN_MORE" } : null
            };
        }

        /// <summary>A page of products (offset is the page number from 1): text and UPC/SKU match, filters (brand, pet, rating, sale),
        /// a pick-up store's stock, then the sort; filters list the buckets of the matches before filtering.</summary>
        static object Page(Req r, IEnumerable<Prod> items, Cat category)
        {
            var db = r.Db;
            var query = (r.Q("query") ?? "").Trim().ToLowerInvariant();
            var tokens = query.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int Score(Prod p) => tokens.Count(t => p.Name.ToLowerInvariant().Contains(t));
            if (tokens.Length > 0)
            {
                var exact = items.Where(p => p.Upc == query || p.Id == query || p.Sku.ToLowerInvariant() == query).ToList();
                items = exact.Count > 0 ? exact : items.Where(p => tokens.All(t => $"{p.Name} {p.Brand} {p.Pet} {db.Category(p.CatId)?.Title}".ToLowerInvariant().Contains(t)));
            }
            if (int.TryParse(r.Q("pickupAtStore"), out var store))
                items = items.Where(p => db.Inventory.TryGetValue((store, p.Id), out var qty) && qty > 0);
            var matched = items.ToList();
            var filters = new List<(string Fn, string Bv)>();
            var raw = r.Q("filters");
            if (!J.Blank(raw))
            {
                var json = raw.TrimStart().StartsWith("{") ? raw : WebUtility.UrlDecode(raw);
                foreach (var f in (JsonNode.Parse(json)?["filters"] as JsonArray) ?? new JsonArray())
                    filters.Add((f.S("fn") ?? f.S("Fn"), f.S("bv") ?? f.S("Bv")));
            }
            var filtered = matched.Where(p => filters.GroupBy(f => f.Fn).All(g => g.Any(f => f.Fn switch
            {
                "brand" => p.Brand == f.Bv,
                "pet" => p.Pet == f.Bv,
                "rating" => double.TryParse(f.Bv, out var s) && p.Stars >= s,
                "sale" => p.Sale != null,
                _ => true
            }))).ToList();
            IEnumerable<Prod> sorted = (r.Q("sort") ?? "6") switch
            {
                "1" => filtered.OrderBy(p => p.Sale ?? p.Price),
                "2" => filtered.OrderByDescending(p => p.Sale ?? p.Price),
                "3" => filtered.OrderByDescending(p => p.Stars),
                "4" => filtered.OrderBy(p => p.Name),
                "5" => filtered.OrderByDescending(p => p.Order),
                _ => filtered.OrderByDescending(Score).ThenBy(p => p.Order)
            };
            var page = int.TryParse(r.Q("offset"), out var o) ? Math.Max(o, 1) : 1;
            var num = int.TryParse(r.Q("num"), out var n) && n > 0 ? n : 50;
            object Bucket(string fn, string title, string value, int count, int order) => new { facetName = fn, title, value, count, sortOrder = order };
            return new
            {
                totalNumber = filtered.Count, results = sorted.Skip((page - 1) * num).Take(num).Select(Listing), categoryName = category?.Title,
                filters = new object[] {
                    new { type = "MULTI-SELECT", title = "Brand", filterName = "brand", buckets = matched.GroupBy(p => p.Brand).Select((g, i) => Bucket("brand", g.Key, g.Key, g.Count(), i)) },
                    new { type = "SINGLE_SELECT", title = "Pet Type", filterName = "pet", buckets = matched.GroupBy(p => p.Pet).Select((g, i) => Bucket("pet", g.Key, g.Key, g.Count(), i)) },
                    new { type = "STARS", title = "Customer Rating", filterName = "rating", buckets = new[] { 4, 3 }.Select((s, i) => Bucket("rating", s.ToString(), s.ToString(), matched.Count(p => p.Stars >= s), i)) },
                    new { type = "BOOLEAN", title = "On Sale", filterName = "sale", buckets = new[] { Bucket("sale", "On Sale", "true", matched.Count(p => p.Sale != null), 0) } } },
                facets = new[] { new { title = "Sort By", buckets = Content.Sorts.Select((s, i) => Bucket("sort", s.Text, s.Id, 0, i)) } },
                offers = category == null ? new List<JsonObject>() : db.Offers.Where(x => x.S("position") == "PLP" && x.S("categoryId") is string c && (c == category.Id || Path(db, db.Category(c)).Contains(category))).ToList(),
                storeInfo = store > 0 && db.Stores.FirstOrDefault(s => s.Id == store) is StoreRec st ? StoreLocator.StoreJson(db, st, 0) : null,
                showSameDayFilter = false, sameDayFilterSelected = false
            };
        }
    }
}
