/*
 * What a Google sign-in does: create, connect, or log in directly.
 */
namespace Solvonix.DataObjects
{
    public enum GoogleActionType
    {
        CreateAccount,
        ConnectAccount,
        DirectLogin
    }
}
