/*
 * Names the actions a membership screen can raise: login and grooming redirects, opening URLs,
 * email, calling a store, tracking, the store locator, a loaded web view, and adding a card to the
 * wallet.
 */
namespace Solvonix.Core
{
    public enum VitalCareMembershipAction
    {
        UserLoginRedirect,
        OpenUrl,
        GroomingRedirect,
        AccountTabRedirect,
        SendEmail,
        CallStore,
        TrackingService,
        StoreLocatorRedirect,
        WebViewLoaded,
        AddCardToWallet
    }
}
