// Stand-in for the shop's HTTP API (not reachable here): complete-care — per pet type, the care categories
// built from the user's pets, orders, repeat deliveries, vets and grooming visits, with alerts when care is
// due, and buttons to shop, the food finder and the pet's whole-health check; dismissing an alert is kept per user.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class CompleteCare
    {
        public static void Map(WebApplication app)
        {
            // With lat/lng the answer is the CompleteCareResponse, without it the bare list of pets.
            app.Api("GET", "/complete-care/v3", r =>
            {
                var pets = r.Session?.User == null ? new List<object>() : Pets(r.Db, r.Session.User);
                return r.Q("lat") == null ? pets : new { completeCarePets = pets, maintenanceMessage = (string)null };
            });
            app.Api("GET", "/complete-care/status", r => new { active = r.Session?.User?.Pets.Count > 0 });
            app.Api("POST", "/complete-care/v2/dismiss-alert", r =>
            {
                var u = r.User;
                var id = r.Str("completeCareSubCategoryId");
                if (J.Blank(id)) throw Http.Bad("Nothing to dismiss", "No care alert was named.");
                u.Dismissed.Add(id + "|" + r.Str("lastTransactionDate"));
                return null;
            });
        }

        static List<object> Pets(Db db, Account u)
        {
            var today = DateTime.UtcNow.Date;
            var result = new List<object>();
            foreach (var group in u.Pets.GroupBy(p => Content.PetTypes.FirstOrDefault(t => t.Id == p.S("typeId"))?.Text ?? "Pet"))
            {
                var type = group.Key;
                var bought = db.OrdersOf(u).SelectMany(o => o.Lines.Select(l => (o.Date, Line: l))).Where(x => x.Line.P.Pet == type).ToList();
                var pet = group.First();
                object Sub(string key, string name, int order, string categoryId, int dueDays, Func<Prod, bool> which, string missing = null, DateTime? lastOther = null, (string Text, string Type, string Id) more = default)
                {
                    var id = $"{type}-{key}";
                    var rd = u.Rds.FirstOrDefault(x => x.Status == "active" && x.Item.P.Pet == type && which(x.Item.P));
                    var items = bought.Where(x => which(x.Line.P)).GroupBy(x => x.Line.P).Select(g => (Date: g.Max(x => x.Date), P: g.Key)).OrderByDescending(x => x.Date).ToList();
                    var last = lastOther ?? (items.Count > 0 ? items[0].Date : (DateTime?)null);
                    var lastText = last?.ToString("MM/dd/yyyy");
                    var alert = rd == null && (last == null ? missing != null : (today - last.Value.Date).TotalDays > dueDays) && !u.Dismissed.Contains(id + "|" + lastText);
                    return new
                    {
                        id, sortOrder = order, name, description = missing != null && last == null ? missing : $"Last care on {lastText ?? "-"}", hasAlert = alert, hasRepeatDelivery = rd != null,
                        thumbnailUrl = $"https://images.example/cc/{key}.png", careReminderText = alert ? $"Time to restock {name.ToLower()} for {pet.S("name")}" : null,
                        button1Text = "Shop " + name.ToLower(), button1ActionType = categoryId == null ? "STORE_LOCATOR" : "CATEGORY", button1ActionId = categoryId,
                        button2Text = rd != null ? "Manage Repeat Delivery" : more.Text, button2ActionType = rd != null ? "REPEAT_DELIVERY_DETAIL" : more.Type ?? "NONE", button2ActionId = rd?.Id ?? more.Id,
                        nutritionBonusEligible = key == "food" && u.PalsOffers.Any(o => o.Nutrition),
                        completeCareItems = items.Select((x, i) => new
                        {
                            sortOrder = i, sku = x.P.Sku, date = x.Date.ToString("MM/dd/yyyy"), hasAlert = alert && i == 0, isRepeatDelivery = rd?.Item.P == x.P, actionLinkActionType = "PRODUCT",
                            actionLinkText = "Buy again", actionLinkId = x.P.Id, thumbnailUrl = x.P.Image, line1Text = x.P.Name, line2Text = "Last bought " + x.Date.ToString("MM/dd/yyyy"),
                            petName = pet.S("name"), petMasterId = int.TryParse(pet.S("pet_reltio_master_id"), out var m) ? m : 0
                        })
                    };
                }
                var root = db.Categories.FirstOrDefault(c => c.Parent == null && c.Title == type);
                var categories = new List<object> {
                    new { name = "Nutrition", completeCareSubCategories = new[] {
                        Sub("food", "Food", 0, db.Categories.FirstOrDefault(c => c.Parent == root?.Id && c.Title.EndsWith("Food"))?.Id, 28, p => p.Food, more: ("Find the right food", "FOOD_COACH", null)),
                        Sub("treats-toys", "Treats & toys", 1, root?.Id, 45, p => !p.Food && !p.Name.Contains("Litter")) } },
                    new { name = "Health", completeCareSubCategories = new[] {
                        Sub("vet", "Vet care", 2, null, 365, p => false, "Add your vet so we can help with prescriptions.", u.Vets.Count > 0 ? today : (DateTime?)null,
                            ("Whole health check", "WHOLE_HEALTH_CHECK", pet.S("pet_reltio_master_id"))) } } };
                if (type == "Dog")
                {
                    var groomed = u.SpaPunches.Where(p => p.Status == "punched").Select(p => (DateTime?)p.Date).Max();
                    categories.Add(new { name = "Grooming", completeCareSubCategories = new[] { Sub("grooming", "Grooming", 3, null, 60, p => false, "Book a grooming visit.", groomed) } });
                }
                result.Add(new { petType = type, pets = group.ToList(), completeCareCategories = categories, hasCompleteCareOrders = bought.Count > 0 });
            }
            return result;
        }
    }
}
