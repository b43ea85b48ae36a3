/*
 * What an Apple sign-in does: create, connect, or log in directly.
 */
namespace Solvonix.DataObjects
{
    public enum SignInWithAppleActionType
    {
        CreateAccount,
        ConnectAccount,
        DirectLogin
    }
}
