/*
 * Names the flows that can request location suggestions.
 */
namespace Solvonix.Core
{
    public enum LocationSuggestionSource
    {
        StoreLocator,
        Checkout,
        ReapeatDelivery,
        AddressDetail,
        Services,
    }
}
