/*
 * Five network state names as plain strings; ordinary string equality is case-sensitive, so casing
 * such as "LocalOnly" matters.
 */
namespace Solvonix.Core.Entities.Constants.Http
{
    public class NetworkStatusConstants
    {
        public const string RestrictedInternet = "RestrictedInternet";
        public const string LocalOnly = "LocalOnly";
        public const string Offline = "Offline";
        public const string Online = "Online";
        public const string SiteUnderMaintenance = "SiteUnderMaintenance";
    }
}
