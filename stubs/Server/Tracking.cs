// Stand-in for the shop's HTTP API (not reachable here): track-event — analytics events, kept as sent.
using System;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class Tracking
    {
        public static void Map(WebApplication app)
        {
            app.Api("POST", "/track-event", r =>
            {
                if (J.Blank(r.Str("name"))) throw Http.Bad("No event", "The event name is missing.");
                var e = (JsonObject)JsonNode.Parse(r.Raw);
                e["channel"] = r.H("AIRSHIP_CHANNEL_ID");
                e["user"] = r.Session?.User?.Id;
                e["at"] = DateTime.UtcNow;
                r.Db.Events.Add(e);
                return null;
            });
        }
    }
}
