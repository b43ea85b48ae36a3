// Stand-in for the shop's HTTP API (not reachable here): the data created at each start. Signed-in users:
// jane@example.com / Password1! (pets, addresses, a card, orders, a repeat delivery, rewards, clubs) and
// john@example.com / Password2! (a new account with nothing yet); a guest's pick-up order for guest@example.com.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Solvonix.StubServer
{
    public static class Seed
    {
        public static Db Create()
        {
            var db = new Db();
            var today = DateTime.UtcNow.Date;
            foreach (var (id, title, parent) in new[] {
                ("100", "Dog", null), ("110", "Dog Food", "100"), ("111", "Dry Dog Food", "110"), ("112", "Wet Dog Food", "110"),
                ("120", "Dog Treats", "100"), ("130", "Dog Toys", "100"), ("200", "Cat", null), ("210", "Cat Food", "200"),
                ("220", "Cat Litter", "200"), ("230", "Cat Toys", "200"), ("300", "Fish", null), ("310", "Fish Food", "300") })
                db.Categories.Add(new Cat { Id = id, Title = title, Parent = parent, Sort = db.Categories.Count, Image = $"https://images.example/cat/{id}.png" });

            foreach (var (id, name, brand, cat, pet, price, sale, food) in new[] {
                ("1001", "Acme Adult Chicken & Rice Dry Dog Food, 30 lb", "Acme Pet", "111", "Dog", 54.99m, (decimal?)null, true),
                ("1002", "Acme Puppy Lamb & Rice Dry Dog Food, 15 lb", "Acme Pet", "111", "Dog", 39.99m, 34.99m, true),
                ("1003", "Hearty Beef Stew Wet Dog Food, 13 oz", "Hearty", "112", "Dog", 3.49m, null, true),
                ("1004", "Crunchy Bacon Dog Treats, 16 oz", "Crunchy", "120", "Dog", 9.99m, null, false),
                ("1005", "Tug Rope Dog Toy", "PlayPal", "130", "Dog", 12.99m, null, false),
                ("1006", "Squeaky Ball Dog Toy, 3 pack", "PlayPal", "130", "Dog", 7.99m, 5.99m, false),
                ("1007", "Whisker Indoor Adult Dry Cat Food, 7 lb", "Whisker", "210", "Cat", 24.99m, null, true),
                ("1008", "Whisker Salmon Pate Wet Cat Food, 3 oz", "Whisker", "210", "Cat", 1.29m, null, true),
                ("1009", "ClumpFresh Unscented Cat Litter, 20 lb", "ClumpFresh", "220", "Cat", 18.99m, null, false),
                ("1010", "Feather Wand Cat Toy", "PlayPal", "230", "Cat", 6.49m, null, false),
                ("1011", "Tropical Flakes Fish Food, 2 oz", "AquaLife", "310", "Fish", 5.99m, null, true),
                ("1012", "Acme Senior Chicken Dry Dog Food, 30 lb", "Acme Pet", "111", "Dog", 57.99m, null, true),
                ("1013", "VetCare Carprofen Chewable Tablets for Dogs, 75 mg, 60 ct", "VetCare", "100", "Dog", 42.99m, null, false) })
                db.Products.Add(new Prod
                {
                    Id = id, Sku = "SKU-" + id, Upc = "07123451" + id, Name = name, Brand = brand, CatId = cat, Pet = pet, Price = price, Sale = sale,
                    Food = food, Rd = cat != "130" && cat != "230", Order = db.Products.Count, Image = $"https://images.example/prod/{id}.png",
                    Stock = id == "1012" ? "OUT_OF_STOCK" : "IN_STOCK",
                    Desc = $"{name} by {brand}. Made for the {pet.ToLower()}s you love."
                });
            db.Product("1013").Rx = "RX_MEDICINE";
            var reviewers = new[] { "Sam", "Alex", "Riley", "Jordan", "Casey" };
            foreach (var p in db.Products)
                for (var i = 0; i < int.Parse(p.Id.Substring(2)) % 4 + 1; i++)
                {
                    var stars = 5 - (i + int.Parse(p.Id)) % 3;
                    p.Reviews.Add(new Review { Stars = stars, Name = reviewers[i], Date = today.AddDays(-7 * (i + 1)),
                        Title = stars == 5 ? "Love it" : stars == 4 ? "Pretty good" : "It's okay", Text = $"{stars} stars for the {p.Brand} {p.Name.Split(',')[0].ToLower()}." });
                }

            foreach (var (zip, lat, lng, city) in new[] { ("92101", 32.7157, -117.1611, "San Diego"), ("92108", 32.7750, -117.1350, "San Diego"),
                ("92122", 32.8570, -117.2070, "San Diego"), ("90012", 34.0614, -118.2385, "Los Angeles"), ("78701", 30.2711, -97.7437, "Austin"), ("10001", 40.7506, -73.9972, "New York") })
                db.Zips[zip] = (lat, lng, city);

            db.Stores.AddRange(new[] {
                new StoreRec { Id = 1001, Title = "Solvonix Downtown San Diego", Street = "200 Market St", City = "San Diego", State = "CA", Zip = "92101", Phone = "6195550200", Lat = 32.7110, Lng = -117.1590, Bopus = true, Curbside = true, Grooming = true, Services = new[] { "has_full_service_grooming", "has_dog_training", "zalrinix_enabled", "has_self_wash" } },
                new StoreRec { Id = 1002, Title = "Solvonix Mission Valley", Street = "1640 Camino Del Rio N", City = "San Diego", State = "CA", Zip = "92108", Phone = "6195550300", Lat = 32.7790, Lng = -117.1420, Bopus = true, Grooming = true, Services = new[] { "has_full_service_grooming" } },
                new StoreRec { Id = 1003, Title = "Solvonix La Jolla", Street = "8657 Villa La Jolla Dr", City = "San Diego", State = "CA", Zip = "92122", Phone = "8585550400", Lat = 32.8660, Lng = -117.2280, Services = new[] { "vetspire_enabled" }, Open = 10, Close = 19 },
                new StoreRec { Id = 1004, Title = "Echo Park", Type = "Unleashed", Street = "1500 Sunset Blvd", City = "Los Angeles", State = "CA", Zip = "90012", Phone = "2135550500", Lat = 34.0770, Lng = -118.2590, Bopus = true, Services = new[] { "has_self_wash" } },
                new StoreRec { Id = 1005, Title = "Solvonix Austin Downtown", Street = "400 Congress Ave", City = "Austin", State = "TX", Zip = "78701", Phone = "5125550600", Lat = 30.2660, Lng = -97.7430, Bopus = true, Curbside = true, Grooming = true, Services = new[] { "has_full_service_grooming", "has_dog_training" } } });
            foreach (var s in db.Stores)
                foreach (var p in db.Products)
                    db.Inventory[(s.Id, p.Id)] = p.Stock == "OUT_OF_STOCK" ? 0 : (s.Id * 7 + int.Parse(p.Id) * 3) % 13;

            db.Clinics.AddRange(new[] {
                new Clinic { Id = 1, Name = "Harbor Animal Hospital", Street = "310 Harbor Dr", City = "San Diego", State = "CA", Zip = "92101", Phone = "6195550700", Email = "rx@harbor-vet.example", Lat = 32.7140, Lng = -117.1680,
                    Vets = { new Vet { Id = "V-11", First = "Ana", Last = "Lopez", Phone = "6195550701" }, new Vet { Id = "V-12", First = "Ben", Last = "Carter", Phone = "6195550702" } } },
                new Clinic { Id = 2, Name = "Mission Valley Vet Clinic", Street = "2100 Fenton Pkwy", City = "San Diego", State = "CA", Zip = "92108", Phone = "6195550800", Email = "office@mvvet.example", Lat = 32.7800, Lng = -117.1250,
                    Vets = { new Vet { Id = "V-21", First = "Chris", Last = "Young", Phone = "6195550801" } } },
                new Clinic { Id = 3, Name = "Echo Park Pet Clinic", Street = "1200 Echo Park Ave", City = "Los Angeles", State = "CA", Zip = "90012", Phone = "2135550900", Email = "hello@epclinic.example", Lat = 34.0720, Lng = -118.2600, WrittenRxOnly = true,
                    Vets = { new Vet { Id = "V-31", First = "Dana", Last = "Kim", Phone = "2135550901" } } },
                new Clinic { Id = 4, Name = "Austin Paws Veterinary", Street = "600 Lavaca St", City = "Austin", State = "TX", Zip = "78701", Phone = "5125551000", Email = "care@austinpaws.example", Lat = 30.2700, Lng = -97.7460 },
                new Clinic { Id = 5, Name = "Chelsea Animal Medical Center", Street = "250 W 26th St", City = "New York", State = "NY", Zip = "10001", Phone = "2125551100", Email = "rx@chelsea-amc.example", Lat = 40.7470, Lng = -73.9960, VetRequired = true,
                    Vets = { new Vet { Id = "V-51", First = "Erin", Last = "Walsh", Phone = "2125551101" }, new Vet { Id = "V-52", First = "Frank", Last = "Ortiz", Phone = "2125551102" } } } });

            foreach (var (pos, action, target, alt) in new[] {
                ("HOME_PAGE_TOP", "CATEGORY", "110", "Save 10% on dog food with code SAVE10"), ("HOME_PAGE_ANON", "APP_ACTION", "CREATE_USER", "Join Pals Rewards"),
                ("HOME_PAGE_AUTH", "PRODUCT", "1004", "Treat time: Crunchy Bacon Dog Treats"), ("HOME_PAGE_SALE", "PRODUCT", "1002", "Puppy food on sale"),
                ("OFFER_LIST_SCREEN", "PRODUCT", "1006", "Toys from $5.99"), ("OFFER_LIST_SCREEN", "CATEGORY", "210", "Everything for your cat"),
                ("PLP", "CATEGORY", "111", "Dry food for every life stage"), ("CONFIRMATION", "APP_ACTION", "STORE_LOCATOR", "Pick up in store"),
                ("HOME_PAGE_BOTTOM", "SHOW_OFFER_LIST", null, "See all offers") })
                db.Offers.Add(J.Obj(new
                {
                    imageUrl = $"https://images.example/offers/{db.Offers.Count + 1}.png", imageAltText = alt, position = pos, actionType = action, ordinal = db.Offers.Count + 1,
                    displayType = pos == "OFFER_LIST_SCREEN" ? "STACKED" : "CAROUSEL", categoryId = action == "CATEGORY" ? target : null,
                    productId = action == "PRODUCT" ? target : null, productSKU = action == "PRODUCT" ? "SKU-" + target : null, appAction = action == "APP_ACTION" ? target : "NONE"
                }));

            db.Promos.AddRange(new[] {
                new Promo { Code = "SAVE10", Text = "10% off your order", Percent = 10, Expires = today.AddYears(1) },
                new Promo { Code = "TAKE5", Text = "$5 off orders of $30 or more", Amount = 5, Minimum = 30, Expires = today.AddYears(1) },
                new Promo { Code = "FREESHIP", Text = "Free standard shipping", FreeShipping = true, Expires = today.AddYears(1) },
                new Promo { Code = "SPRING20", Text = "20% off (spring sale)", Percent = 20, Expires = today.AddDays(-30) } });
            db.GiftCards.AddRange(new[] {
                new GiftCardRec { Id = "GC-1", Account = "6006491234567890", Pin = "1234", Balance = 25m },
                new GiftCardRec { Id = "GC-2", Account = "6006499876543210", Pin = "4321", Balance = 100m } });

            var jane = new Account
            {
                Id = "1000001", MasterId = "M1000001", Email = "jane@example.com", Password = "Password1!", First = "Jane", Last = "Doe", Phone = "6195550101",
                Pals = "7012345678901", Points = 320, MemberSince = today.AddYears(-3), FoodClub = true, FoodPunches = 5, SpaClub = true
            };
            var home = J.Obj(new
            {
                addressId = "A-1", title = "Home", name = new { firstName = "Jane", lastName = "Doe" }, street1 = "100 Harbor Dr", street2 = "Apt 4", city = "San Diego",
                state = "CA", zip = "92101", country = "USA", phoneNumber = new { number = "6195550101" }, email = jane.Email, isDefaultAddress = true,
                isShippingAddress = true, isBillingAddress = true, isPrimaryBilling = true, isPalsAddress = true, isRepeatDeliveryDefault = true
            });
            jane.Addresses.Add(home);
            jane.Payments.Add(J.Obj(new { id = "P-1", paymentMethodType = "VISA", mask = "1111", label = "Visa ending in 1111", expiration = new DateTime(2029, 8, 1),
                token = new { account = "TKN-SEED-VISA-1111", type = "CREDIT" }, fullName = "Jane Doe", isDefaultPayment = true, address = home.Copy() }));
            db.CardTokens["TKN-SEED-VISA-1111"] = new CardToken { Value = "TKN-SEED-VISA-1111", Type = "CREDIT", CardType = "VISA", Prefix = "411111", Length = 16, Expiration = new DateTime(2029, 8, 1) };
            jane.Pets.Add(J.Obj(new { id = "PET-1", pet_reltio_master_id = 501, name = "Rex", typeId = "1", breedId = "101", secondaryBreedId = "-1", weightInLbs = 65, weightId = "4",
                activityId = "2", gender = 1, birthday = new DateTime(2019, 5, 1), allergiesList = "Chicken", medicationsList = "", medicalConditionsList = "", imageUrl = (string)null }));
            jane.Pets.Add(J.Obj(new { id = "PET-2", pet_reltio_master_id = 502, name = "Mittens", typeId = "2", breedId = "201", secondaryBreedId = "-1", weightInLbs = 9, weightId = "2",
                activityId = "1", gender = 2, birthday = new DateTime(2021, 2, 14), allergiesList = "", medicationsList = "", medicalConditionsList = "", imageUrl = (string)null }));
            jane.Vets.Add(new VetLink { Id = "UV-1", ClinicId = 1, DoctorId = "V-11" });
            jane.PalsOffers.AddRange(new[] {
                new PalsOffer { Id = "PR-1", Text = "$5 off your next purchase", Amount = 5, Issued = today.AddDays(-5), Expires = today.AddDays(30) },
                new PalsOffer { Id = "PR-2", Text = "$10 Pals Rewards", Amount = 10, Loaded = true, Issued = today.AddDays(-20), Expires = today.AddDays(10) },
                new PalsOffer { Id = "PR-3", Text = "$2 Nutrition Bonus", Amount = 2, Nutrition = true, Issued = today.AddDays(-2), Expires = today.AddDays(60) } });
            jane.Coupons.Add(new Coupon { Number = "FC-1001", Title = "$20 off a bag of food", Amount = 20, Issued = today.AddDays(-10), Expires = today.AddDays(50) });
            foreach (var d in new[] { -90, -60, -30 })
                jane.SpaPunches.Add(new SpaPunch { Code = "SPA-" + (100 + d), Status = "punched", Date = today.AddDays(d), Expires = today.AddDays(d + 365) });
            jane.SpaCoupons.Add(new SpaPunch { Code = "SPA-REWARD-1", Status = "redeemed", Promo = "Free bath", Date = today.AddDays(-200), Expires = today.AddDays(-20) });
            jane.SpaCoupons.Add(new SpaPunch { Code = "SPA-REWARD-2", Status = "available", Promo = "Free bath", Date = today.AddDays(-100), Expires = today.AddDays(60) });
            db.Users.Add(jane);
            db.Users.Add(new Account { Id = "1000002", MasterId = "M1000002", Email = "john@example.com", Password = "Password2!", First = "John", Last = "Smith", Phone = "6195550102", Pals = "7012345678902", MemberSince = today.AddDays(-3) });
            foreach (var u in db.Users)
                u.Comms = new Dictionary<string, bool> { ["EMAIL_PROMOTIONS"] = u.OptInEmail, ["PUSH_ORDER_UPDATES"] = true, ["SMS_ORDER_UPDATES"] = false };

            Line L(string product, int qty, string option = "one-time-delivery", int store = 0) => new Line { Id = db.NewId("OI-"), P = db.Product(product), Qty = qty, Option = option, Store = store };
            Order Past(string id, int daysAgo, string status, params Line[] lines)
            {
                var cart = new CartRec { Lines = lines.ToList(), Address = home.Copy(), Payment = jane.Payments[0].Copy() };
                var o = new Order { Id = id, UserId = jane.Id, Email = jane.Email, Date = today.AddDays(-daysAgo).AddHours(15), Status = status, Lines = cart.Lines, Address = cart.Address,
                    Payment = cart.Payment, Ship = "STANDARD", T = Checkout.Price(db, cart, jane) };
                db.Orders.Add(o);
                return o;
            }
            Past("78000101", 12, "Delivered", L("1001", 1), L("1004", 2));
            Past("78000102", 45, "Delivered", L("1007", 1), L("1009", 2));
            var pickup = Past("78000103", 1, "Ready for pickup", L("1003", 6, "pick-up-in-store", 1001));
            pickup.Store = 1001; pickup.Ship = "PickupInStore"; pickup.Curbside = "READY_FOR_PICKUP"; pickup.PickupStep = "READY";
            pickup.Pickup = J.Obj(new { bopusPickupPersonFirstName = "Jane", bopusPickupPersonLastName = "Doe", bopusPickupPersonEmail = jane.Email, bopusPickupPersonPhone = jane.Phone, curbsideBopusOrder = true });
            pickup.Car = J.Obj(new { carBrand = "Toyota", carModel = "Prius", carColor = "Blue", carStyle = "Hatchback", carLicensePlateNumber = "8ABC123" });
            pickup.T = Checkout.Price(db, new CartRec { Lines = pickup.Lines, Ship = "PickupInStore" }, jane);
            var guest = new Order { Id = "78000104", Email = "guest@example.com", Date = today.AddHours(-3), Status = "Ready for pickup", Store = 1005, Ship = "PickupInStore",
                Curbside = "READY_FOR_PICKUP", PickupStep = "READY", Lines = { L("1011", 2, "pick-up-in-store", 1005) },
                Pickup = J.Obj(new { bopusPickupPersonFirstName = "Gus", bopusPickupPersonLastName = "Guest", bopusPickupPersonEmail = "guest@example.com", bopusPickupPersonPhone = "5125550111", curbsideBopusOrder = true }),
                Car = J.Obj(new { carBrand = "Ford", carModel = "F-150", carColor = "Red" }) };
            guest.T = Checkout.Price(db, new CartRec { Lines = guest.Lines, Ship = "PickupInStore" }, null);
            db.Orders.Add(guest);
            jane.Rds.Add(new RdRec { Id = "RD-1", Item = L("1001", 1, "repeat-delivery"), Weeks = 4, Next = today.AddDays(9), Address = home.Copy(), Payment = jane.Payments[0].Copy(),
                AddOns = { L("1004", 1) } });
            jane.Rds[0].Item.Cadence = "4W";
            return db;
        }
    }
}
