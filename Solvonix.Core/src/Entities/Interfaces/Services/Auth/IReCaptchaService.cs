/*
 * Declares a reCAPTCHA contract: a Verify call that takes a site key and a domain URL, plus
 * accessors for keys and URLs.
 */
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Services.Auth
{
    public interface IReCaptchaService
    {
        Task<string> Verify(string siteKey, string domainUrl);
        string ReCaptchaSiteKey { get; }
        string ReCaptchaBaseApiUrl { get; }
        string ReCaptchaSiteSecretKey { get; }
        string ReCaptchaVerificationUrl(string token);
    }
}
