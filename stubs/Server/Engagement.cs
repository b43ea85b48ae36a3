// Stand-in for the shop's HTTP API (not reachable here): engagement — communication preferences,
// push tokens and feedback comments.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class Engagement
    {
        static readonly (string Type, string Text)[] Subscriptions =
            { ("EMAIL_PROMOTIONS", "Email offers and news"), ("PUSH_ORDER_UPDATES", "Order updates by push notification"), ("SMS_ORDER_UPDATES", "Order updates by text message") };

        public static void Map(WebApplication app)
        {
            app.Api("GET", "/engagement/users/self/communication", r =>
                Subscriptions.Select(s => new { subscriptionType = s.Type, subscriptionNameText = s.Text, isEnabled = r.User.Comms.TryGetValue(s.Type, out var on) && on }));
            app.Api("PUT", "/engagement/users/self/communication", r =>
            {
                var u = r.User;
                var list = r.Body as JsonArray ?? throw Http.Bad("Nothing to change", "No settings were sent.");
                foreach (var item in list)
                    if (!Subscriptions.Any(s => s.Type == item.S("subscriptionType")))
                        throw Http.Bad("Unknown setting", $"There is no setting {item.S("subscriptionType")}.");
                foreach (var item in list)
                    u.Comms[item.S("subscriptionType")] = item.B("isEnabled");
                u.OptInEmail = u.Comms["EMAIL_PROMOTIONS"];
                return null;
            });
            app.Api("PUT", "/users/self/push-tokens", r =>
            {
                if (J.Blank(r.Str("token"))) throw Http.Bad("No token", "A push token is required.");
                var u = r.User;
                u.PushTokens.RemoveAll(t => t.S("token") == r.Str("token"));
                u.PushTokens.Add(new JsonObject { ["token"] = r.Str("token"), ["os"] = r.Str("os"), ["device"] = r.Device, ["at"] = DateTime.UtcNow });
                return null;
            });
            app.Api("POST", "/feedback-comment", r =>
            {
                if (J.Blank(r.Str("featureName"))) throw Http.Bad("Feedback not sent", "The feature name is missing.");
                if (r["positive"] == null && J.Blank(r.Str("comment"))) throw Http.Bad("Feedback not sent", "Please rate the feature or leave a comment.");
                var f = ((JsonObject)r.Body).Copy();
                f["user"] = r.Session?.User?.Id;
                f["at"] = DateTime.UtcNow;
                r.Db.Feedback.Add(f);
                return null;
            });
        }
    }
}
