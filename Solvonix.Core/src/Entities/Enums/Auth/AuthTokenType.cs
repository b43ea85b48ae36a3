/*
 * Lists kinds of auth token; Password is the first member and therefore the zero default.
 */
namespace Solvonix.Core.Entities.Enums.Auth
{
    public enum AuthTokenType
    {
        Password,
        Google,
        Apple,
        Guest,
        Auth0
    }
}
