// Stand-in for the shop's HTTP API (not reachable here): the token host (POST /token: client_credentials,
// password and refresh_token grants) and the Google/Apple sign-in paths. A session's access_token is
// "WCToken:WCTrustedToken"; the two are also sent back as wctoken/wctrustedtoken headers.
using System;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class Auth
    {
        const int ExpiresIn = 1800;

        public static void Map(WebApplication app)
        {
            app.Api("POST", "/token", r =>
            {
                var db = r.Db;
                Session s;
                switch (r.Form("grant_type"))
                {
                    case "client_credentials":
                        // Any non-blank client_id and client_secret are accepted here; an OAuth
                        // 2.0 token server checks the client against its registered credentials
                        // and rejects unknown ones.
                        if (J.Blank(r.Form("client_id")) || J.Blank(r.Form("client_secret")))
                            throw new ApiError(401, "invalid_client", "Client credentials are missing.");
                        s = NewSession(db, null, r.Device);
                        break;
                    case "password":
                        var user = db.UserByEmail(r.Form("username"));
                        if (J.Blank(r.Form("client_id")) || user == null || user.Password != r.Form("password"))
                            throw Http.Bad("Sign In Failed", "The email or password you entered is incorrect.");
                        s = NewSession(db, user, r.Device);
                        if (r.Form("mergeCart") == "true")
                            Checkout.MergeGuestCart(db, "guest:" + r.Device, user);
                        break;
                    case "refresh_token":
                        var old = db.Sessions.Values.FirstOrDefault(x => x.Refresh == r.Form("refresh_token"));
                        if (old == null)
                            throw Http.Bad("invalid_grant", "The refresh token is unknown.");
                        s = NewSession(db, old.User, old.Device);
                        break;
                    default:
                        throw Http.Bad("unsupported_grant_type", "Unknown grant type.");
                }
                return TokenAnswer(r, s);
            });

            // Third-party sign-in: the check remembers the identity on the device; connect/create link it to an account;
            // sign-on opens a session for an account the identity is linked to.
            app.Api("POST", "/petcocheckgoogleuser", r =>
            {
                var token = r.Str("gAuthToken");
                if (J.Blank(token)) return new { actionType = (string)null };
                var claims = GoogleClaims(token);
                var id = GoogleId(token);
                r.Db.SocialPending[r.Device] = "google:" + id;
                var user = r.Db.Users.FirstOrDefault(u => u.Google == id);
                var action = user != null ? "DirectLogin" : r.Db.UserByEmail(claims.S("email")) != null ? "ConnectAccount" : "CreateAccount";
                return new { actionType = action, email = user?.Email ?? claims.S("email"), givenName = claims.S("given_name") ?? user?.First, familyName = claims.S("family_name") ?? user?.Last, isGoogleOneTap = false, storeId = 10151, languageId = -1 };
            });
            app.Api("POST", "/petcocheckappleuser", r =>
            {
                var token = r.Str("token");
                string identity = null;
                if (!J.Blank(r.Str("appleAuthToken")))
                    identity = r.Str("email") ?? r.Str("appleAuthToken");
                else if (token != null && token.StartsWith("APL-"))
                    identity = r.Db.Users.FirstOrDefault(u => u.Apple != null && "APL-" + Hash(u.Apple) == token)?.Apple ?? r.Db.SocialPending.Values.Where(v => v.StartsWith("apple:")).Select(v => v.Substring(6)).FirstOrDefault(v => "APL-" + Hash(v) == token);
                if (identity == null) return new { isAppleAuthTokenValid = false, actionType = (string)null, token = (string)null };
                r.Db.SocialPending[r.Device] = "apple:" + identity;
                var user = r.Db.Users.FirstOrDefault(u => u.Apple == identity);
                var action = user != null ? "DirectLogin" : r.Db.UserByEmail(identity) != null ? "ConnectAccount" : "CreateAccount";
                return new { isAppleAuthTokenValid = true, actionType = action, token = "APL-" + Hash(identity), email = user?.Email ?? r.Str("email"), givenName = r.Str("firstName"), familyName = r.Str("lastName"), storeId = 10151, languageId = -1 };
            });
            app.Api("POST", "/loginidentity/petcogooglesignon", r => SocialSignOn(r, "google"));
            app.Api("POST", "/loginidentity/petcoapplesignon", r => SocialSignOn(r, "apple"));
            app.Api("POST", "/person", r =>
            {
                var pending = Pending(r);
                var email = r.Str("logonId");
                if (J.Blank(email) || J.Blank(r.Str("firstName")))
                    throw Http.Bad("Missing information", "Please enter your name and email.");
                if (r.Db.UserByEmail(email) != null)
                    throw new ApiError(409, "Account exists", "An account with this email already exists. Sign in to connect it.");
                var user = AccessManagement.CreateUser(r.Db, email, null, r.Str("firstName"), r.Str("lastName"), r.Str("phone1"), r.Str("xppro_palsId"));
                Link(user, pending);
                return new { userID = user.Id, palsID = user.Pals, addressID = user.Addresses.FirstOrDefault().S("addressId") };
            });
        }

        /// <summary>A Google ID token is a JWT: its payload names the Google account (sub) and its e-mail.</summary>
        static System.Text.Json.Nodes.JsonNode GoogleClaims(string token)
        {
            var part = token?.Split('.') is { Length: 3 } p ? p[1].Replace('-', '+').Replace('_', '/') : null;
            // The payload is read without checking the token's signature, issuer, audience or
            // expiry, all of which a server must verify before it relies on a Google ID token's
            // claims.
            try { return part == null ? null : System.Text.Json.Nodes.JsonNode.Parse(Convert.FromBase64String(part.PadRight((part.Length + 3) / 4 * 4, '='))); }
            catch (Exception e) when (e is FormatException || e is System.Text.Json.JsonException) { return null; }
        }

        static string GoogleId(string token) => GoogleClaims(token).S("sub") ?? token;

        static string Pending(Req r) => r.Db.SocialPending.TryGetValue(r.Device, out var p) ? p : throw Http.Bad("Sign-in expired", "Please sign in with Google or Apple again.");

        public static void Link(Account user, string pending)
        {
            if (pending.StartsWith("google:")) user.Google = pending.Substring(7); else user.Apple = pending.Substring(6);
        }

        /// <summary>Sign-on with the linked token, or (a password in the body) connect the pending identity to that account first.</summary>
        static object SocialSignOn(Req r, string kind)
        {
            var user = r.Db.UserByEmail(r.Str("logonId"));
            if (!J.Blank(r.Str("logonPassword")))
            {
                var pending = Pending(r);
                if (user == null || user.Password != r.Str("logonPassword"))
                    throw Http.Bad("Sign In Failed", "The email or password you entered is incorrect.");
                Link(user, pending);
            }
            else
            {
                var linked = kind == "google" ? user?.Google != null && user.Google == GoogleId(r.Str("gAuthToken")) : user?.Apple != null && "APL-" + Hash(user.Apple) == r.Str("token");
                if (!linked)
                    throw Http.Bad("Sign In Failed", "This account is not connected to your " + (kind == "google" ? "Google" : "Apple") + " sign-in.");
            }
            var s = NewSession(r.Db, user, r.Device);
            if (r.Str("mergeCart") == "true")
                Checkout.MergeGuestCart(r.Db, "guest:" + r.Device, user);
            r.Http.Response.Headers["wctoken"] = s.Token;
            r.Http.Response.Headers["wctrustedtoken"] = s.Trusted;
            return new
            {
                wcToken = s.Token, wcTrustedToken = s.Trusted, userID = user.Id, personalizationID = user.MasterId, wc_useractivity = s.Activity, wc_authentication = s.Auth,
                expires_in = ExpiresIn, client_analytics_id = s.Analytics, fenviviaUrl = WebEps.Url(r.Db), completeCareStatus = true, socialSignInConfig = SocialConfig
            };
        }

        public static readonly object SocialConfig = new System.Collections.Generic.Dictionary<string, string> { ["GOOGLE_SIGNIN_ENABLED"] = "ON", ["APPLE_SIGNIN_ENABLED"] = "ON" };

        public static Session NewSession(Db db, Account user, string device)
        {
            var s = new Session
            {
                Token = Random(), Trusted = Random(), Refresh = Random(), Activity = Random(), Auth = Random(), Device = device, User = user,
                Analytics = "ANL-" + Hash(user?.Id ?? device), Expires = DateTime.UtcNow.AddSeconds(ExpiresIn + 120)
            };
            db.Sessions[s.Token] = s;
            return s;
        }

        static object TokenAnswer(Req r, Session s)
        {
            r.Http.Response.Headers["wctoken"] = s.Token;
            r.Http.Response.Headers["wctrustedtoken"] = s.Trusted;
            return new
            {
                access_token = s.Token + ":" + s.Trusted, refresh_token = s.Refresh, token_type = "Bearer", expires_in = ExpiresIn, scope = s.User == null ? "guest" : "user",
                username = s.User?.Email, wc_useractivity = s.Activity, wc_authentication = s.Auth, client_analytics_id = s.Analytics,
                fenviviaUrl = WebEps.Url(r.Db), completeCareStatus = true, socialSignInConfig = SocialConfig, enableXamarinForms = false
            };
        }

        static string Random() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
        public static string Hash(string s) => Convert.ToHexString(SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(s ?? ""))).Substring(0, 16);
    }
}
