namespace Solvonix.Core.Entities.Models.Auth
{
    /// <summary>
    /// The shop's reply to an Apple or Google sign-in: the two shop tokens, which the session
    /// joins as "WCToken:WCTrustedToken", and the session's other fields.
    /// </summary>
    public class SocialSignInResponse
    {
        public string WCToken { get; set; }
        public string WCTrustedToken { get; set; }
        public double ExpiresIn { get; set; }
        public string UserActivityCookie { get; set; }
        public string AuthenticationCookie { get; set; }
        public string ClientAnalyticsId { get; set; }
        public string FenviviaUrl { get; set; }
        public bool CompleteCareStatus { get; set; }
        public SocialSignInConfiguration SocialSignInConfig { get; set; }
    }
}
