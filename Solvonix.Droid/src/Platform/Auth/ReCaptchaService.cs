/*
 * Obtains a reCAPTCHA response token from the device's SafetyNet client for a given site key. It
 * also exposes the key values and a siteverify URL builder for checking that token.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.SafetyNet;
using Solvonix.Core.Entities.Interfaces.Services.Auth;
using Xamarin.Essentials;

namespace Solvonix.Droid.Platform.Auth
{
    public class ReCaptchaService : IReCaptchaService
    {
        public string ReCaptchaSiteKey => "YOUR_RECAPTCHA_SITE_KEY";

        public string ReCaptchaBaseApiUrl => string.Empty;

        public string ReCaptchaSiteSecretKey => string.Empty;

        /// <summary>
        /// The secret and the token are inserted into the query as they are.
        /// </summary>
        public string ReCaptchaVerificationUrl(string token) => $"https://www.google.com/recaptcha/api/siteverify?secret={ReCaptchaSiteSecretKey}&response={token}";

        public async Task<string> Verify(string siteKey, string domainUrl)
        {
            try
            {
                var context = Xamarin.Essentials.Platform.AppContext;
                // Without an application context no request is made and the result is null.
                if (context is null) return null;
                var token = await SafetyNetClass.GetClient(context).VerifyWithRecaptchaAsync(siteKey);

                // This is the user's response token. It still has to be checked against the
                // siteverify endpoint.
                return token?.TokenResult;
            }
            catch (System.Exception ex)
            {
                // Any failure is written to debug output and reported as null, the same result as
                // a missing context.
                System.Diagnostics.Debug.WriteLine($"****** {ex} ******");
                return null;
            }
        }
    }
}
