namespace Solvonix.Core.Entities.Models.Http
{
    /// <summary>
    /// The Auth0 tenant settings read from the settings file by AppSettings.
    /// </summary>
    public class Auth0Config
    {
        public string Auth0AccountLinkUrl { get; set; }

        public string Auth0Audience { get; set; }

        public string Auth0ClientId { get; set; }

        public string Auth0Domain { get; set; }

        public string Auth0EmailEncryptKey { get; set; }

        public string Auth0Scopes { get; set; }

        public string Auth0ClientSecret { get; set; }
    }
}
