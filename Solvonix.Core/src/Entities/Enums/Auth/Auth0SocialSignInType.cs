/*
 * Lists sign-in methods; Password is the first member, so it is the zero default.
 */
namespace Solvonix.Core.Entities.Enums.Auth
{
    public enum Auth0SocialSignInType
    {
        Password,
        Google,
        Apple
    }
}
