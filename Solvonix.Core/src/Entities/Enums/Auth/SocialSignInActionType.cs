/*
 * Lists actions taken after a social sign-in, with None as the zero default.
 */
namespace Solvonix.Core.Entities.Enums.Auth
{
    public enum SocialSignInActionType
    {
        None,
        CreateAccount,
        ConnectAccount,
        DirectLogin
    }
}
