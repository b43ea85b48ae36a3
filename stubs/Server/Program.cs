// Stand-in for the shop's HTTP API (not reachable here): the start. ShopServer builds fresh state, binds to the
// given URL (port 0 = any free port) and maps every area; Program runs it from the command line:
//   dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
// The app points at it with SOLVONIX_API_URL=<address> (Solvonix.SAL's EnvironmentFactory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Solvonix.StubServer
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var i = Array.IndexOf(args, "--urls");
            var (app, url) = await ShopServer.StartAsync(i >= 0 && i + 1 < args.Length ? args[i + 1] : "http://127.0.0.1:5080", true);
            Console.WriteLine("Listening on " + url);
            await app.WaitForShutdownAsync();
        }
    }

    public static class ShopServer
    {
        /// <summary>Fresh seeded state on 127.0.0.1; returns the running app and the address it really listens on.</summary>
        public static async Task<(WebApplication App, string BaseUrl)> StartAsync(string url = "http://127.0.0.1:0", bool echo = false)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            var db = Seed.Create();
            db.Echo = echo;
            builder.Services.AddSingleton(db);
            var app = builder.Build();
            app.Use(async (c, next) =>
            {
                await next();
                if (db.Echo)
                    Console.WriteLine($"{c.Request.Method} {c.Request.Path}{c.Request.QueryString} -> {c.Response.StatusCode}");
            });
            Auth.Map(app);
            AccessManagement.Map(app);
            AccountManagement.Map(app);
            Vets.Map(app);
            Wag.Map(app);
            Engagement.Map(app);
            Content.Map(app);
            Products.Map(app);
            Checkout.Map(app);
            Orders.Map(app);
            RepeatDelivery.Map(app);
            CompleteCare.Map(app);
            StoreLocator.Map(app);
            Tracking.Map(app);
            WebEps.Map(app);
            ThirdParty.Map(app);
            app.MapFallback((HttpContext c) => Http.Error(404, "Not Found", $"No such path: {c.Request.Method} {c.Request.Path}"));
            await app.StartAsync();
            db.BaseUrl = app.Urls.First().TrimEnd('/');
            return (app, db.BaseUrl);
        }

        /// <summary>The state behind a running server, for tests that look at what the app changed.</summary>
        public static Db State(WebApplication app) => app.Services.GetRequiredService<Db>();
    }

    /// <summary>An answer with an error status and the body the SAL reads for the alert: {"errors":[{errorTitle, message}]}.</summary>
    public class ApiError : Exception
    {
        public readonly int Status;
        public readonly string Title;
        public ApiError(int status, string title, string message) : base(message) { Status = status; Title = title; }
    }

    /// <summary>One request: body (JSON with camelCase keys, or form), query, route values and the calling session.</summary>
    public sealed class Req
    {
        public readonly HttpContext Http;
        public readonly Db Db;
        public JsonNode Body;
        public byte[] Raw = new byte[0];
        Session _session;
        bool _resolved;

        public Req(HttpContext http, Db db) { Http = http; Db = db; }

        public string Q(string key) { var v = Http.Request.Query[key]; return v.Count == 0 ? null : v.ToString(); }
        public string R(string key) => Http.GetRouteValue(key)?.ToString();
        public string H(string key) { var v = Http.Request.Headers[key]; return v.Count == 0 ? null : v[0]; }
        public string Form(string key) { var f = QueryHelpers.ParseQuery(Encoding.UTF8.GetString(Raw)); return f.TryGetValue(key, out var v) ? v.ToString() : null; }
        public string Device => H("client_id") ?? "unknown";

        /// <summary>The session named by the wctoken header or the Bearer "WCToken:WCTrustedToken"; null when none is sent,
        /// 401 when the tokens sent are unknown or expired.</summary>
        public Session Session
        {
            get
            {
                if (_resolved) return _session;
                var pairs = new List<(string Token, string Trusted)>();
                if (!string.IsNullOrEmpty(H("wctoken"))) pairs.Add((H("wctoken"), H("wctrustedtoken")));
                var auth = H("Authorization");
                if (auth != null && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                {
                    var parts = auth.Substring(7).Trim().Split(':');
                    pairs.Add((parts[0], parts.Length > 1 ? parts[1] : null));
                }
                _resolved = true;
                if (pairs.Count == 0) return null;
                foreach (var (token, trusted) in pairs)
                    if (Db.Sessions.TryGetValue(token, out var s) && s.Expires > DateTime.UtcNow && (trusted == null || trusted == s.Trusted))
                        return _session = s;
                throw new ApiError(401, "Session expired", "Your session has expired. Please sign in again.");
            }
        }

        public Account User => Session?.User ?? throw new ApiError(401, "Sign in required", "Please sign in to continue.");
        public string Owner => Session?.Owner ?? throw new ApiError(401, "Sign in required", "No session was sent.");
        public JsonNode this[string key] => Body?[key];
        public string Str(string key) => Body.S(key);
    }

    public static class Http
    {
        /// <summary>Maps one path. The handler's result is the answer: null = 204, an IResult as is, anything else JSON 200.
        /// Requests run one at a time against the state.</summary>
        public static void Api(this WebApplication app, string method, string pattern, Func<Req, object> handler)
        {
            var db = app.Services.GetRequiredService<Db>();
            app.MapMethods(pattern, new[] { method }, async (HttpContext c) =>
            {
                var req = new Req(c, db);
                using (var ms = new MemoryStream())
                {
                    await c.Request.Body.CopyToAsync(ms);
                    req.Raw = ms.ToArray();
                }
                if (req.Raw.Length > 0 && (c.Request.ContentType ?? "").Contains("json"))
                {
                    try { req.Body = J.Camel(JsonNode.Parse(req.Raw)); }
                    catch (JsonException) { return Error(400, "Bad request", "The body is not valid JSON."); }
                }
                await db.Gate.WaitAsync();
                try
                {
                    var result = handler(req);
                    return result == null ? Results.NoContent() : result as IResult ?? Results.Json(result, J.Opts);
                }
                catch (ApiError e) { return Error(e.Status, e.Title, e.Message); }
                catch (Exception e) when (e is InvalidCastException || e is NullReferenceException || e is FormatException || e is InvalidOperationException)
                {
                    if (db.Echo) Console.WriteLine(e);
                    return Error(400, "Bad request", "The request could not be read: " + e.Message);
                }
                finally { db.Gate.Release(); }
            });
        }

        public static IResult Error(int status, string title, string message) =>
            Results.Json(new { errors = new[] { new { errorTitle = title, message } } }, J.Opts, statusCode: status);

        public static IResult Created(object body) => Results.Json(body, J.Opts, statusCode: 201);
        public static ApiError NotFound(string what) => new ApiError(404, "Not Found", what + " was not found.");
        public static ApiError Bad(string title, string message) => new ApiError(400, title, message);
    }

    public static class J
    {
        public static readonly JsonSerializerOptions Opts = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };

        /// <summary>A deep copy with every object key starting in lower case, so "Street1" and "street1" read alike.</summary>
        public static JsonNode Camel(JsonNode n) => n switch
        {
            JsonObject o => new JsonObject(o.Select(kv => KeyValuePair.Create(kv.Key.Length > 0 ? char.ToLowerInvariant(kv.Key[0]) + kv.Key.Substring(1) : kv.Key, kv.Value == null ? null : Camel(kv.Value)))),
            JsonArray a => new JsonArray(a.Select(x => x == null ? null : Camel(x)).ToArray()),
            null => null,
            _ => n.DeepClone()
        };

        public static JsonObject Obj(object o) => (JsonObject)JsonSerializer.SerializeToNode(o, Opts);
        public static JsonObject Copy(this JsonObject o) => (JsonObject)o?.DeepClone();

        public static string S(this JsonNode n, string key)
        {
            var v = n is JsonObject o ? o[key] : null;
            return v is JsonValue jv ? (jv.TryGetValue(out string s) ? s : jv.ToJsonString()) : null;
        }

        public static bool B(this JsonNode n, string key) => n is JsonObject o && o[key] is JsonValue v && (v.TryGetValue(out bool b) ? b : string.Equals(v.ToString(), "true", StringComparison.OrdinalIgnoreCase));
        public static decimal? D(this JsonNode n, string key) => decimal.TryParse(n.S(key), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : (decimal?)null;
        public static bool Blank(string s) => string.IsNullOrWhiteSpace(s);
    }
}
