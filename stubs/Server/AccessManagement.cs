// Stand-in for the shop's HTTP API (not reachable here): accessmanagement/ — account look-up by e-mail,
// registration, password and e-mail change, password reset, partner sign-in.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Solvonix.StubServer
{
    public static class AccessManagement
    {
        public static void Map(WebApplication app)
        {
            // 200 when the e-mail has an account, 204 when not.
            app.Api("GET", "/accessmanagement/accounts", r =>
            {
                var email = r.Q("uid");
                if (J.Blank(email)) throw Http.Bad("Missing e-mail", "Please enter your email address.");
                return r.Db.UserByEmail(email) != null ? Results.Ok() : null;
            });
            // Registration: 409 when the e-mail is taken; 201 with the address when one was given, else 204.
            app.Api("POST", "/accessmanagement/accounts", r =>
            {
                var email = r.Str("email");
                if (J.Blank(email) || !Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                    throw Http.Bad("Invalid email", "Please enter a valid email address.");
                // A third-party (Google/Apple) account has no password of its own: the sign-in checked on this device is linked to it.
                var social = r.Body.B("isSocialSignOnConnected");
                if (!social) CheckPassword(r.Str("password"));
                if (r.Db.UserByEmail(email) != null)
                    throw new ApiError(409, "Email already registered", $"An account already exists for {email}. Sign in or use another email.");
                var address = r["address"] as JsonObject;
                var user = CreateUser(r.Db, email, social ? null : r.Str("password"), r["name"].S("firstName") ?? address?["name"].S("firstName"),
                    r["name"].S("lastName") ?? address?["name"].S("lastName"), address?["phoneNumber"].S("number"), r.Str("loyaltyCardId"));
                if (social && r.Db.SocialPending.TryGetValue(r.Device, out var pending))
                    Auth.Link(user, pending);
                user.OptInEmail = r.Body.B("optInForEmail");
                user.Comms["EMAIL_PROMOTIONS"] = user.OptInEmail;
                if (address == null || J.Blank(address.S("street1"))) return null;
                var saved = AccountManagement.SaveAddress(user, address, null);
                return Http.Created(saved);
            });
            app.Api("PUT", "/accessmanagement/accounts/self/password", r =>
            {
                var pw = r.Body?.GetValueKind() == System.Text.Json.JsonValueKind.String ? r.Body.GetValue<string>() : null;
                CheckPassword(pw);
                r.User.Password = pw;
                return null;
            });
            app.Api("PUT", "/accessmanagement/accounts/self/uid", r =>
            {
                var email = r.Body?.GetValueKind() == System.Text.Json.JsonValueKind.String ? r.Body.GetValue<string>() : null;
                if (J.Blank(email) || !email.Contains('@')) throw Http.Bad("Invalid email", "Please enter a valid email address.");
                var other = r.Db.UserByEmail(email);
                if (other != null && other != r.User) throw new ApiError(409, "Email already registered", "Another account uses this email.");
                r.User.Email = email.Trim();
                return null;
            });
            // Reset: known or not, the answer is the same (no account enumeration); a known account gets a reset token.
            app.Api("PUT", "/accessmanagement/accounts/password", r =>
            {
                var email = r.Body?.GetValueKind() == System.Text.Json.JsonValueKind.String ? r.Body.GetValue<string>() : null;
                if (J.Blank(email)) throw Http.Bad("Missing e-mail", "Please enter your email address.");
                var user = r.Db.UserByEmail(email);
                if (user != null) r.Db.Events.Add(J.Obj(new { name = "password-reset-sent", email = user.Email, at = DateTime.UtcNow }));
                return null;
            });
            // Partner (associate) sign-in: 204 when the partner id is the signed-in user's Pals number and the password matches.
            app.Api("POST", "/accessmanagement/users/self/partner-sign-in", r =>
            {
                var u = r.User;
                if (r.Str("partnerId") != u.Pals || r.Str("password") != u.Password)
                    throw Http.Bad("Partner sign-in failed", "The partner ID or password is incorrect.");
                return null;
            });
        }

        static void CheckPassword(string pw)
        {
            if (pw == null || pw.Length < 8 || !pw.Any(char.IsDigit) || !pw.Any(char.IsLetter))
                throw Http.Bad("Invalid password", "Passwords must be at least 8 characters and contain a letter and a number.");
        }

        public static Account CreateUser(Db db, string email, string password, string first, string last, string phone, string pals)
        {
            var id = db.NewId();
            var user = new Account
            {
                Id = id, MasterId = "M" + id, Email = email.Trim(), Password = password, First = first ?? "", Last = last ?? "", Phone = phone,
                Pals = J.Blank(pals) ? "70123456" + id : pals, MemberSince = DateTime.UtcNow.Date
            };
            user.Comms = new System.Collections.Generic.Dictionary<string, bool> { ["EMAIL_PROMOTIONS"] = true, ["PUSH_ORDER_UPDATES"] = true, ["SMS_ORDER_UPDATES"] = false };
            db.Users.Add(user);
            return user;
        }
    }
}
