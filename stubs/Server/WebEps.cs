// Stand-in for the shop's HTTP API (not reachable here): the WebEPS card payment gateway it names
// (content/fenvivia-url answers this server + /WebEPS/v1.2; content/fenvivia-error keeps client reports).
// Plain: signatures are required but not verified and nothing is decrypted; the keys it hands out are real
// key formats so the app's key exchange runs, and card tokens are derived from what was sent and
// remembered, so only they pass as cards later.
using System;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class WebEps
    {
        const string Prefix = "/WebEPS/v1.2";
        static readonly Lazy<string> ServerKey = new Lazy<string>(() => { using (var rsa = RSA.Create(2048)) return rsa.ToXmlString(false); });

        public static string Url(Db db) => db.BaseUrl + Prefix;

        public static void Map(WebApplication app)
        {
            app.Api("GET", "/content/fenvivia-url", r => new { url = Url(r.Db) });
            app.Api("POST", "/content/fenvivia-error", r =>
            {
                var e = (System.Text.Json.Nodes.JsonObject)System.Text.Json.Nodes.JsonNode.Parse(r.Raw);
                e["source"] = "webeps";
                r.Db.ClientErrors.Add(e);
                return null;
            });

            app.Api("POST", Prefix + "/EndpointAdministration/RegisterMobileApplication", r =>
            {
                Check(r, false);
                if (J.Blank(r.H("X-Key"))) throw new ApiError(401, "Not registered", "The API key is missing.");
                if (J.Blank(r.Str("clientPublicKey")) || J.Blank(r.Str("instanceId"))) throw Http.Bad("Invalid request", "The public key and instance id are required.");
                r.Db.EpsApps[r.Str("instanceId")] = r.Str("clientPublicKey");
                return new { serverPublicKeyFormat = "XML", serverPublicKey = ServerKey.Value, keyExpirationUTC = DateTime.UtcNow.AddDays(365) };
            });
            app.Api("POST", Prefix + "/EndpointAdministration/InitializeMobileSession", r =>
            {
                Check(r, true);
                return new
                {
                    isValid = true, keyExpirationUTC = DateTime.UtcNow.AddDays(365), receiptTemplateExpired = DateTime.UtcNow.AddDays(30),
                    processingConfiguration = new
                    {
                        credit = new { merchantNumber = r.H("X-CompanyNumber"), terminalId = "T1", supportedTransactions = new[] { "Sale", "Tokenize" } },
                        giftCard = new { merchantNumber = r.H("X-CompanyNumber"), terminalId = "T2", supportedTransactions = new[] { "Balance" } }
                    }
                };
            });
            app.Api("POST", Prefix + "/EndpointAdministration/InitializeSessionKey", r =>
            {
                Check(r, true);
                if (J.Blank(r.Str("clientPublicKey"))) throw Http.Bad("Invalid request", "The client session key is missing.");
                var id = "SK-" + Guid.NewGuid().ToString("N");
                r.Db.EpsKeys[id] = DateTime.UtcNow.AddHours(1);
                return new { keyId = id, serverPublicKeyFormat = "ECDHKeyValue", serverPublicKey = EcdhKeyXml(), keyExpirationUTC = r.Db.EpsKeys[id] };
            });
            app.Api("POST", Prefix + "/AccountAdministration/ValidateEncryptedAccount", r => Tokenize(r, true));
            app.Api("POST", Prefix + "/EncryptedTokenAdministration/GetTokensForAccountNumber", r => Tokenize(r, false));
            app.Api("POST", Prefix + "/EncryptedTokenAdministration/GetTokensForAuthenticatedPaymentData", r =>
            {
                Check(r, true);
                var blob = r["authenticatedPaymentDetails"].S("authenticatedPaymentBlob");
                if (J.Blank(blob)) throw Http.Bad("Invalid request", "The payment data is missing.");
                var token = Remember(r.Db, "TKN-" + Auth.Hash(blob), "VISA", "400000", 16, DateTime.UtcNow.AddYears(3), null);
                return new
                {
                    cardType = new { type = "CREDIT", name = "VISA" }, tokens = new[] { new { tokenType = "CREDIT", tokenValue = token.Value } }, accountNumberLastFour = token.Value.Substring(token.Value.Length - 4),
                    expirationDate = token.Expiration.ToString("MMyy"), isApproved = true, responseCode = "00", responseMessage = "APPROVED"
                };
            });
        }

        /// <summary>Every call needs its signature header and an unexpired request; all but registration need a registered instance.</summary>
        static void Check(Req r, bool registered)
        {
            if (J.Blank(r.H("X-Signature"))) throw new ApiError(401, "Not signed", "The request signature is missing.");
            if (DateTime.TryParse(r.Str("requestExpirationUTC"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var until) && until < DateTime.UtcNow.AddMinutes(-5))
                throw Http.Bad("Request expired", "The request has expired.");
            if (registered && !r.Db.EpsApps.ContainsKey(r.H("X-InstanceId") ?? ""))
                throw new ApiError(401, "Not registered", "This device is not registered.");
        }

        static object Tokenize(Req r, bool validate)
        {
            Check(r, true);
            var account = r["accountNumber"];
            var keyId = account.S("encryptionKeyId");
            if (J.Blank(account.S("encryptedValue")) || keyId == null || !r.Db.EpsKeys.TryGetValue(keyId, out var keyUntil) || keyUntil < DateTime.UtcNow)
                throw Http.Bad("Session key expired", "Please enter the card again.");
            var prefix = r.Str("accountNumberPrefix") ?? "";
            var length = int.TryParse(r.Str("accountNumberLength"), out var l) ? l : 16;
            var type = prefix.StartsWith("4") ? "VISA" : prefix.StartsWith("34") || prefix.StartsWith("37") ? "AmericanExpress"
                : prefix.StartsWith("6011") || prefix.StartsWith("65") ? "Discover" : prefix.Length >= 2 && int.TryParse(prefix.Substring(0, 2), out var two) && two >= 51 && two <= 55 ? "MasterCard" : null;
            var expires = DateTime.TryParseExact(r.Str("expirationDate"), "MMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var e) ? e.AddMonths(1) : DateTime.MinValue;
            var cvv = r["accountSecurityCode"].S("encryptedValue");
            var valid = type != null && length >= 13 && length <= 19 && expires > DateTime.UtcNow && (!validate || !J.Blank(cvv));
            var token = valid ? Remember(r.Db, "TKN-" + Auth.Hash(account.S("encryptedValue") + keyId), type, prefix, length, expires.AddDays(-1), keyId) : null;
            var billing = r["customerAccount"]?["billingAddress"];
            return new
            {
                cardType = type == null ? null : new { type = "CREDIT", name = type }, tokens = token == null ? new object[0] : new object[] { new { tokenType = "CREDIT", tokenValue = token.Value } },
                accountValid = valid, accountSecurityCodeValid = valid && !J.Blank(cvv), accountSecurityCodeValidationResult = J.Blank(cvv) ? "P" : "M",
                accountBillingAddressVerificationResult = J.Blank(billing.S("postalCode")) ? "N" : "Y", authorizationCode = valid ? Auth.Hash(token.Value).Substring(0, 6) : null,
                auditId = r.Db.CardTokens.Count, isApproved = valid, responseCode = valid ? "00" : "05", responseMessage = valid ? "APPROVED" : expires <= DateTime.UtcNow ? "EXPIRED CARD" : "INVALID CARD",
                hostType = 1, hostResponseCode = valid ? "00" : "05", requestExpirationUTC = DateTime.UtcNow.AddSeconds(45)
            };
        }

        static CardToken Remember(Db db, string value, string type, string prefix, int length, DateTime expires, string keyId) =>
            db.CardTokens[value] = new CardToken { Value = value, Type = "CREDIT", CardType = type, Prefix = prefix, Length = length, Expiration = expires, KeyId = keyId };

        /// <summary>A fresh P-521 public key in the ECDHKeyValue XML the app writes its own key in (decimal coordinates).</summary>
        static string EcdhKeyXml()
        {
            using (var ecdh = ECDiffieHellman.Create(ECCurve.NamedCurves.nistP521))
            {
                var q = ecdh.ExportParameters(false).Q;
                string Dec(byte[] b) => new BigInteger(b, true, true).ToString();
                const string xsi = "xsi:type=\"PrimeFieldElemType\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"";
                return "<ECDHKeyValue xmlns=\"http://www.w3.org/2001/04/xmldsig-more#\"><DomainParameters><NamedCurve URN=\"urn:oid:1.3.132.0.35\" /></DomainParameters>" +
                       $"<PublicKey><X Value=\"{Dec(q.X)}\" {xsi} /><Y Value=\"{Dec(q.Y)}\" {xsi} /></PublicKey></ECDHKeyValue>";
            }
        }
    }
}
