/*
 * Names where the wallet was opened from; NotSet is the zero default.
 */
namespace Solvonix.Core
{
    public enum WalletEntryPoint
    {
        NotSet,
        UserProfile,
        Checkout,
        RepeatDelivery,
        Membership
    }
}
