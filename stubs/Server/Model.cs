// Stand-in for the shop's HTTP API (not reachable here): the in-memory state every area reads and changes.
// Entities the app sends whole (addresses, pets, payment methods) are kept as the JSON it sent, keys in camelCase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace Solvonix.StubServer
{
    public class Db
    {
        public string BaseUrl = "";
        public bool Echo;
        public readonly SemaphoreSlim Gate = new SemaphoreSlim(1, 1);
        public readonly List<Account> Users = new List<Account>();
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        public readonly List<Cat> Categories = new List<Cat>();
        public readonly List<Prod> Products = new List<Prod>();
        public readonly List<StoreRec> Stores = new List<StoreRec>();
        public readonly Dictionary<(int Store, string Product), int> Inventory = new Dictionary<(int, string), int>();
        public readonly List<Clinic> Clinics = new List<Clinic>();
        public readonly List<JsonObject> Offers = new List<JsonObject>();
        public readonly List<Promo> Promos = new List<Promo>();
        public readonly List<GiftCardRec> GiftCards = new List<GiftCardRec>();
        public readonly Dictionary<string, CartRec> Carts = new Dictionary<string, CartRec>();
        public readonly Dictionary<string, List<Line>> Saved = new Dictionary<string, List<Line>>();
        public readonly List<Order> Orders = new List<Order>();
        public readonly Dictionary<string, (double Lat, double Lng, string City)> Zips = new Dictionary<string, (double, double, string)>();
        // WebEPS stand-in: registered app keys by instance, session keys by id, card tokens by value.
        public readonly Dictionary<string, string> EpsApps = new Dictionary<string, string>();
        public readonly Dictionary<string, DateTime> EpsKeys = new Dictionary<string, DateTime>();
        public readonly Dictionary<string, CardToken> CardTokens = new Dictionary<string, CardToken>();
        // Third-party sign-in checked on a device and not yet linked to an account: device -> identity.
        public readonly Dictionary<string, string> SocialPending = new Dictionary<string, string>();
        // Posted events, feedback and client error reports, kept as sent.
        public readonly List<JsonNode> Events = new List<JsonNode>(), Feedback = new List<JsonNode>(), ClientErrors = new List<JsonNode>();
        // Image host stand-in: upload tokens handed out and images stored (name -> size).
        public readonly HashSet<string> UploadTokens = new HashSet<string>();
        public readonly Dictionary<string, int> Images = new Dictionary<string, int>();
        public string StaticEtag = "\"static-1\"";
        int _next = 5000;

        public string NewId(string prefix = "") => prefix + Interlocked.Increment(ref _next);
        public Account UserByEmail(string email) => Users.FirstOrDefault(u => string.Equals(u.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
        public Prod Product(string idOrSku) => Products.FirstOrDefault(p => p.Id == idOrSku || string.Equals(p.Sku, idOrSku, StringComparison.OrdinalIgnoreCase));
        public Cat Category(string id) => Categories.FirstOrDefault(c => c.Id == id || c.Title.ToLowerInvariant().Replace(' ', '-') == id);
        public IEnumerable<Order> OrdersOf(Account u) => Orders.Where(o => o.UserId == u.Id).OrderByDescending(o => o.Date);
    }

    public class Session
    {
        public string Token, Trusted, Refresh, Activity, Auth, Device, Analytics;
        public Account User;
        public DateTime Expires;
        public string Owner => User?.Id ?? "guest:" + Device;
    }

    public class Account
    {
        public string Id, MasterId, Email, Password, First, Last, Phone, Pals, Google, Apple;
        public int Points;
        public DateTime MemberSince;
        public bool OptInEmail = true, FoodClub, SpaClub, RdPals, RdFoodClub;
        public List<JsonObject> Addresses = new List<JsonObject>(), Payments = new List<JsonObject>(), Pets = new List<JsonObject>();
        public List<VetLink> Vets = new List<VetLink>();
        public List<PalsOffer> PalsOffers = new List<PalsOffer>();
        public int FoodPunches;
        public List<Coupon> Coupons = new List<Coupon>();
        public List<SpaPunch> SpaPunches = new List<SpaPunch>(), SpaCoupons = new List<SpaPunch>();
        public List<RdRec> Rds = new List<RdRec>();
        public Dictionary<string, bool> Comms = new Dictionary<string, bool>();
        public List<JsonNode> PushTokens = new List<JsonNode>();
        public HashSet<string> Dismissed = new HashSet<string>();
    }

    public class Cat { public string Id, Title, Parent, Image; public int Sort; }

    public class Prod
    {
        public string Id, Sku, Upc, Name, Brand, CatId, Pet, Image, Desc, Stock = "IN_STOCK";
        // A prescription product names its behaviour template; its cart lines carry the pet and vet it is for.
        public string Rx;
        public decimal Price;
        public decimal? Sale;
        public bool Food, Rd = true;
        public int Order;
        public List<Review> Reviews = new List<Review>();
        public decimal UnitPrice(bool rd) => rd && Rd ? Math.Round((Sale ?? Price) * 0.95m, 2) : Sale ?? Price;
        public double Stars => Reviews.Count == 0 ? 0 : Math.Round(Reviews.Average(r => r.Stars), 1);
    }

    public class Review { public string Title, Text, Name; public int Stars; public DateTime Date; }

    public class StoreRec
    {
        public int Id;
        public string Title, Street, City, State, Zip, Phone, Type = "Solvonix";
        public double Lat, Lng;
        public string[] Services = new string[0];
        public bool Bopus, Curbside, Grooming;
        public int Open = 9, Close = 21;
    }

    public class Clinic
    {
        public int Id;
        public string Name, Street, City, State, Zip, Phone, Email;
        public double Lat, Lng;
        public bool WrittenRxOnly, VetRequired;
        public List<Vet> Vets = new List<Vet>();
    }

    public class Vet { public string Id, First, Last, Phone; }
    public class VetLink { public string Id, DoctorId; public int ClinicId; }

    public class Promo { public string Code, Text; public decimal Percent, Amount, Minimum; public bool FreeShipping; public DateTime Expires; }
    public class GiftCardRec { public string Id, Account, Pin; public decimal Balance; }
    public class CardToken { public string Value, Type, CardType, Prefix, KeyId; public int Length; public DateTime Expiration; }

    public class PalsOffer { public string Id, Text; public DateTime Issued, Expires; public bool Loaded, Nutrition; public double Amount; }
    public class Coupon { public string Number, Title; public decimal Amount; public DateTime Issued, Expires; public DateTime? Redeemed; public bool InCart, InRd; }
    public class SpaPunch { public string Code, Status, Promo; public DateTime Date, Expires; }

    public class Line
    {
        public string Id, Option = "one-time-delivery", Cadence;
        public Prod P;
        public int Qty, Store;
        public JsonNode Custom, Rx;
        public bool IsRd => Option == "repeat-delivery";
        public bool IsPickup => Option == "pick-up-in-store" || Store > 0;
        public decimal Unit => P.UnitPrice(IsRd);
        public Line Copy() => (Line)MemberwiseClone();
    }

    public class CartRec
    {
        public string Id, Ship = "STANDARD", Coupon, PayPal;
        public List<Line> Lines = new List<Line>();
        public JsonObject Address, Payment, Pickup;
        public List<string> Promos = new List<string>(), Pals = new List<string>();
        public List<(GiftCardRec Card, decimal Applied)> Gift = new List<(GiftCardRec, decimal)>();
        public decimal Tip;
        public DateTime Modified = DateTime.UtcNow;
    }

    public class Totals { public int Count; public decimal Sub, Ship, Tax, Promo, Pals, Gift, Tip, Total; }

    public class Order
    {
        public string Id, UserId, Email, Ship, Status = "Processing", Curbside = "NONE", PickupStep;
        public DateTime Date;
        public List<Line> Lines = new List<Line>();
        public JsonObject Address, Payment, Pickup, Car;
        public List<(GiftCardRec Card, decimal Applied)> Gift = new List<(GiftCardRec, decimal)>();
        public List<string> PromoCodes = new List<string>();
        public Totals T;
        public int Store;
    }

    public class RdRec
    {
        public string Id, Status = "active", CancelReason;
        public Line Item;
        public int Weeks;
        public DateTime Next;
        public JsonObject Address, Payment;
        public List<Line> AddOns = new List<Line>();
    }
}
