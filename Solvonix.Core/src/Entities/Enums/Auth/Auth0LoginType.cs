/*
 * Lists Auth0 flow kinds, with None set to zero explicitly as the default.
 */
namespace Solvonix.Core.Entities.Enums.Auth
{
    public enum Auth0LoginType
    {
        None = 0,
        Login,
        Signup
    }
}
