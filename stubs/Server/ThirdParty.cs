// Stand-in for the shop's HTTP API (not reachable here): also the two other hosts the SAL calls — the place
// autocomplete of the maps API (GoogleClient) and the image upload host (UserGeneratedContentClient, XML answers under
// <scene7>). Served here for when the app's GoogleApiUrl / UserGeneratedContentUrl point at this server.
using System;
using System.Linq;
using System.Security;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Solvonix.StubServer
{
    public static class ThirdParty
    {
        public static void Map(WebApplication app)
        {
            app.Api("GET", "/maps/api/place/autocomplete/json", r =>
            {
                var input = (r.Q("input") ?? "").Trim();
                if (J.Blank(r.Q("key"))) return new { status = "REQUEST_DENIED", predictions = new object[0] };
                // Matches only the seeded ZIPs and their cities, and a city with no store gets
                // state NY; the Places API searches all places and also gives each prediction a
                // place_id.
                var found = r.Db.Zips.Where(z => input.Length > 0 && (z.Key.StartsWith(input) || z.Value.City.StartsWith(input, StringComparison.OrdinalIgnoreCase)))
                    .Select(z => new { description = $"{z.Value.City}, {r.Db.Stores.FirstOrDefault(s => s.City == z.Value.City)?.State ?? "NY"} {z.Key}, USA" }).ToList();
                return new { status = found.Count == 0 ? "ZERO_RESULTS" : "OK", predictions = found };
            });
            app.Api("GET", "/ugc/image", r =>
            {
                if (J.Blank(r.Q("shared_secret"))) return Xml("FAILURE", r.Q("op"), "<errorMessage>Missing shared secret</errorMessage>");
                switch (r.Q("op"))
                {
                    case "get_uploadtoken":
                        var token = Guid.NewGuid().ToString("N");
                        r.Db.UploadTokens.Add(token);
                        return Xml("SUCCESS", "get_uploadtoken", $"<message><uploadtoken>{token}</uploadtoken><expiration_in_seconds>1800</expiration_in_seconds></message>");
                    case "delete":
                        var name = (r.Q("image_name") ?? "").Replace(".tif", "");
                        return Xml(r.Db.Images.Remove(name) ? "SUCCESS" : "FAILURE", "delete", "");
                    default:
                        return Xml("FAILURE", r.Q("op"), "<errorMessage>Unknown operation</errorMessage>");
                }
            });
            app.Api("POST", "/ugc/image", r =>
            {
                if (r.Q("op") != "upload" || !r.Db.UploadTokens.Remove(r.Q("upload_token") ?? "") || r.Raw.Length == 0)
                    return Xml("FAILURE", "upload", "<errorMessage>Invalid or used upload token</errorMessage>");
                var name = Auth.Hash(Convert.ToBase64String(r.Raw));
                r.Db.Images[name] = r.Raw.Length;
                var url = SecurityElement.Escape($"{r.Db.BaseUrl}/ugc/images/{name}.jpg");
                return Xml("SUCCESS", "upload", $"<message><url>{url}</url><fullurl>{url}</fullurl></message>");
            });
        }

        static IResult Xml(string status, string op, string inner) => Results.Text(
            $"<scene7><user_generated_content><response><serviceName>ugc</serviceName><version>1.0</version><operationName>{SecurityElement.Escape(op ?? "")}</operationName>" +
            $"<serviceStatus>{status}</serviceStatus>{inner}</response></user_generated_content></scene7>", "application/xml");
    }
}
