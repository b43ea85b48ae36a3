/*
 * Two choices: sign in to an existing account or create a new one.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum CheckoutRDSignInType
    {
        SignIn,
        CreateAccount
    }
}
