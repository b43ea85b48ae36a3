/*
 * Provides a default config for the user-generated image endpoint, with empty credentials and
 * other settings null.
 */
namespace Solvonix.SAL
{
    internal class UserGeneratedContentApi
    {
        private const string Url = "https://s7ugc1.scene7.com/ugc/image";

        public static readonly IApiConfig Default = new ApiConfig("https://s7ugc1.scene7.com/ugc/image", null, null, null, AuthCredentials.Empty, false, null);
    }
}
