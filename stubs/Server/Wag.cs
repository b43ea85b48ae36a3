// Stand-in for the shop's HTTP API (not reachable here): the dog-walking partner's token and error log
// (accountmanagement/users/wag/...).
using System;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class Wag
    {
        public static void Map(WebApplication app)
        {
            app.Api("GET", "/accountmanagement/users/wag/wcs_user_token", r => new { WCS_USER_TOKEN = "WAG." + r.User.Id + "." + Auth.Hash("wag" + r.Session.Token) });
            app.Api("POST", "/accountmanagement/users/wag/error", r =>
            {
                r.Db.ClientErrors.Add(new System.Text.Json.Nodes.JsonObject { ["source"] = "wag", ["user"] = r.Session?.User?.Id, ["error"] = r.Str("error"), ["at"] = DateTime.UtcNow });
                return null;
            });
        }
    }
}
